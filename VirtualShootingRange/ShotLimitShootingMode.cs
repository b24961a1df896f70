/*
 * Sets up a drill capped at 10 shots whose NeedTargets answers false; Update passes each hit to
 * the base class and discards its result.
 */
using LaserTrainingSystem;
using System;


namespace VirtualShootingRange
{
    public class ShotLimitShootingMode : ShootingMode
    {
        public ShotLimitShootingMode()
        {
            DrillId = new Guid("{D9F47F88-1D48-40C7-9678-EF46660DDD3E}");
            DrillName = "10 Shots";
            ShootingModeType = ShootingModeEnum.ShotLimit;
            ShotLimit = 10;
        }

        public override bool Update(DrillHitInfo hitInfo)
        {
            base.Update(hitInfo);
            // True once HitCounter reaches ShotLimit: 9 gives false, and 10 or more gives true.
            return ShotLimit <= HitCounter;
        }

        public override bool NeedTargets()
        {
            return false;
        }

    }
}
