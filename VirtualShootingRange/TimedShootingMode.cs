using LaserTrainingSystem;
using System;


namespace VirtualShootingRange
{
    /// <summary>
    /// All-targets-down drill; it ends when TargetCount reaches zero.
    /// </summary>
    public class TimedShootingMode : ShootingMode
    {
        public TimedShootingMode()
        {
            DrillId = new Guid("{CADDECEC-104E-435F-A23A-D536800DE95C}");
            DrillName = "All Targets Down";
            ShootingModeType = ShootingModeEnum.Timed;
        }

        public override bool Update(DrillHitInfo hitInfo)
        {
            base.Update(hitInfo);
            // Only the shot that destroys a target (HitAndDestroyed) lowers TargetCount; every other
            // hit status leaves the count as it is.
            if (hitInfo.HitStatus == TargetHitStatusEnum.HitAndDestroyed)
                TargetCount--;

            // The drill ends exactly at zero. If TargetCount started at zero it would go negative
            // and this would never be true.
            return TargetCount == 0;
        }
    }
}
