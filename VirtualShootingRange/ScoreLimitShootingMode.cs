/*
 * Sets up a drill with a score target of 20; Update passes each hit to the base class, discards
 * its result, and compares TotalScore with ScoreToReach.
 */
using LaserTrainingSystem;
using System;


namespace VirtualShootingRange
{
    public class ScoreLimitShootingMode : ShootingMode
    {
        public ScoreLimitShootingMode()
        {
            DrillId = new Guid("{E704B631-F5F1-4C0A-BC3C-4CCB11704B11}");
            DrillName = "Fast 20 Points";
            ScoreToReach = 20;
            ShootingModeType = ShootingModeEnum.ScoreLimit;
        }

        public override bool Update(DrillHitInfo hitInfo)
        {
            base.Update(hitInfo);

            // Example: with ScoreToReach 20, a TotalScore of 18 gives false, and 20 or 23 gives
            // true.
            return ScoreToReach <= TotalScore;
        }
    }
}
