/*
 * Holds the per-hit records and the summary of one drill. Each DrillHitInfo gets its HitTime from
 * the drill manager and its Id from the shooting mode. When a drill stops normally, the mode
 * passes its hit list, hit count and score to ShootingDrillResult.UpdateResults, which also counts
 * the misses.
 */
using System;
using System.Collections.Generic;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    public class DrillHitInfo
    {
        public int Id { get; set; }
        public string TgName { get; set; }
        public TargetHitStatusEnum HitStatus { get; set; }
        public int HitValue { get; set; }
        public long HitTime { get; set; }

        /// <summary>
        /// A default hit is a miss worth 0 with an empty target name.
        /// </summary>
        public DrillHitInfo()
        {
            this.TgName = string.Empty;
            this.HitStatus = TargetHitStatusEnum.NoHit;
            this.HitValue = 0;
        }

        public DrillHitInfo(string tgName, TargetHitStatusEnum hitStatus, int hitValue)
        {
            this.TgName = tgName;
            this.HitStatus = hitStatus;
            this.HitValue = hitValue;
        }
    }

    public class ShootingDrillResult
    {
        /// <summary>
        /// Fixed at construction; ShootingMode builds a new result whenever its mode type is set.
        /// </summary>
        public readonly ShootingModeEnum ShootingMode;
        
        public List<DrillHitInfo> HitList { get; set; }

        public int HitCounter { get; set; }
        public int HitMissed { get; set; }
        public int TotalScore { get; set; }
        /// <summary>
        /// Derived from DrillTimeMs on each read.
        /// </summary>
        public TimeSpan DrillTime { get { return TimeSpan.FromMilliseconds(this.DrillTimeMs); } }
        public long DrillTimeMs { get; set; }

        public ShootingDrillResult(ShootingModeEnum shMode)
        {
            this.ShootingMode = shMode;
        }

        public void UpdateResults(List<DrillHitInfo> hitList, int hitCounter, int totalScore)
        {
            this.HitList = hitList;
            this.HitCounter = hitCounter;
            this.TotalScore = totalScore;
            // Misses are recounted from the list on each call, so repeated calls do not add up;
            // for example, three NoHit entries among ten give 3, while HitCounter still counts all
            // ten.
            this.HitMissed = 0;

            foreach (var item in HitList)
            {
                if (item.HitStatus == TargetHitStatusEnum.NoHit)
                {
                    this.HitMissed++;
                }
            }
        }

        public virtual string DrillTimeString()
        { 
            var s = this.DrillTime;
            
            // Only the Minutes part is used, so hours are dropped. The last field is the
            // milliseconds, e.g. 1234 ms gives 00:01:234.
            return string.Format("{0:00}:{1:00}:{2:000}", s.Minutes, s.Seconds, s.Milliseconds);
        }
    }
}
