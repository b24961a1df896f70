/*
 * Sets up a drill with a DrillTimeLimit of 10 whose NeedTargets answers false; Update adds no
 * check of its own and returns whatever the base class returns for each hit.
 */
using LaserTrainingSystem;
using System;


namespace VirtualShootingRange
{
    public class TimeLimitShootingMode : ShootingMode
    {
        public TimeLimitShootingMode()
        {
            DrillId = new Guid("{3425193E-8147-44A5-A5DD-A87487763BE6}");
            DrillName = "10sec High Score";
            ShootingModeType = ShootingModeEnum.TimeLimit;
            DrillTimeLimit = 10; //10sec
        }

        public override bool Update(DrillHitInfo hitInfo)
        {
            return base.Update(hitInfo);
        }

        public override bool NeedTargets()
        {
            return false;
        }
    }
}
