/*
 * Sets up a drill with a fixed id and name; Update passes each hit to the base class and returns
 * its result unchanged, adding no limit.
 */
using LaserTrainingSystem;
using System;


namespace VirtualShootingRange
{
    public class FreeShootingMode : ShootingMode
    {
        public FreeShootingMode()
        {
            DrillId = new Guid("{C6701C42-9C01-432F-A27E-A24B3334E96F}");
            DrillName = "Free Shooting";
            ShootingModeType = ShootingModeEnum.Free;
        }

        public override bool Update(DrillHitInfo hitInfo)
        {

            return base.Update(hitInfo);
        }
    }
}
