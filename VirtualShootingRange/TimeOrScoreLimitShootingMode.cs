/*
 * Sets up a drill with both a score target of 10 and a ten-second DrillTimeLimit; Update passes
 * each hit to the base class and discards its result.
 */
using LaserTrainingSystem;
using System;


namespace VirtualShootingRange
{
    public class TimeOrScoreLimitShootingMode : ShootingMode
    {
        public TimeOrScoreLimitShootingMode()
        {
            DrillId = new Guid("{A1556894-E1D5-40CB-98D4-F72725ED61AD}");
            DrillName = "10 for 10sec";
            ScoreToReach = 10;
            DrillTimeLimit = 10; //10sec
            ShootingModeType = ShootingModeEnum.TimeOrScoreLimit;
        }

        public override bool Update(DrillHitInfo hitInfo)
        {
            base.Update(hitInfo);

            // Only the score is tested here: a TotalScore of 9 gives false, and 10 gives true.
            return ScoreToReach <= TotalScore;
        }
    }
}
