/*
 * Base for drill modes: it holds a mode's settings, its hit tally during a run and its result, and
 * saves or loads the settings as an encrypted file. The drill manager calls ResetDrill at the
 * start, Update on each hit and UpdateResult on a normal stop. Subclasses override Update to
 * signal when the drill is complete. CreateEmptyDrill maps a mode enum to its subclass with a
 * fresh id, and GetDrillFromFile uses it before filling in the saved settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AlraDor.Security;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    public abstract class ShootingMode
    {
        public Guid DrillId { get; set; }
        public string DrillName { get; set; }
        private ShootingModeEnum mShootingModeType;
        public ShootingModeEnum ShootingModeType
        {
            get { return mShootingModeType; }
            // Derived constructors set the type after the base constructor, so the result is made
            // again here to record it.
            set { mShootingModeType = value; DrillResult = new ShootingDrillResult(value); }
        }

        /// <summary>
        /// Only TimeLimit and TimeOrScoreLimit make the manager arm its timer.
        /// </summary>
        public bool HasTimeLimit
        {
            get
            {
                return (ShootingModeType == ShootingModeEnum.TimeLimit) ||
                    (ShootingModeType == ShootingModeEnum.TimeOrScoreLimit);
            }
        }

        protected int HitCounter { get; set; }
        protected int TotalScore { get; set; }

        public int ScoreToReach { get; set; }

        protected int DrillTime { get; set; }
        public int ShotLimit { get; set; }

        /// <summary>
        /// In seconds; the manager multiplies it by 1000 for its timer.
        /// </summary>
        public int DrillTimeLimit { get; set; }

        #region Shooting

        /// <summary>
        /// The same list is cleared and refilled on each run.
        /// </summary>
        public List<DrillHitInfo> DrillHits { get; set; } = new List<DrillHitInfo>();

        protected int TargetCount { get; set; }

        public ShootingDrillResult DrillResult { get; set; }

        public ShootingMode()
        {
            DrillHits = new List<DrillHitInfo>();
            DrillResult = new ShootingDrillResult(ShootingModeType);
        }

        /// <summary>
        /// Settings and DrillResult are kept; only the run tally and the hit list are reset.
        /// </summary>
        public void ResetDrill(int targetCount)
        {
            HitCounter = 0;
            TotalScore = 0;
            TargetCount = targetCount;
            DrillHits.Clear();
        }
        public virtual bool Update(DrillHitInfo hitInfo)
        {
            // Ids count from 1 within a run, so the first hit gets Id 1.
            HitCounter++;
            hitInfo.Id = HitCounter;
            TotalScore += hitInfo.HitValue;

            DrillHits.Add(hitInfo);

            // The base never ends a drill; overrides return true to stop it.
            return false;
        }

        public virtual bool NeedTargets()
        {
            return true;
        }

        public void UpdateResult()
        {
            DrillResult.UpdateResults(DrillHits, HitCounter, TotalScore);
        }

        #endregion

        #region Configuration

        public override string ToString()
        {
            return DrillName;
        }

        public void SaveDrill(string filePath)
        {
            var drillData = GetDrillMetadata();

            // The encrypted text is stored as ASCII bytes, the form GetDrillFromFile reads back.
            var byteDrill = System.Text.Encoding.ASCII.GetBytes(drillData);

            File.WriteAllBytes(filePath, byteDrill);
        }


        public static ShootingMode GetDrillFromFile(string filePath)
        {
            var fileData = File.ReadAllBytes(filePath);

            var metaData =
                HiSecurity.DecryptStringCryptoKey(Encoding.ASCII.GetString(fileData)).Split(new[] { "|*|" },
                    StringSplitOptions.None);

            // A name that does not parse leaves shMode at the enum's default value.
            Enum.TryParse(metaData[1], out ShootingModeEnum shMode);

            // CreateEmptyDrill assigns a new id, which the saved id then replaces.
            var newDrill = CreateEmptyDrill(shMode);

            newDrill.DrillId = new Guid(metaData[2]);
            newDrill.DrillName = metaData[3];
            newDrill.DrillTimeLimit = int.Parse(metaData[4]);
            newDrill.ScoreToReach = int.Parse(metaData[5]);
            newDrill.ShotLimit = int.Parse(metaData[6]);

            return newDrill;
        }

        public static ShootingMode CreateEmptyDrill(ShootingModeEnum drillMode)
        {
            ShootingMode emptyDrill = null;
            switch (drillMode)
            {
                case ShootingModeEnum.Free:
                    emptyDrill = new FreeShootingMode();
                    break;

                case ShootingModeEnum.ShotLimit:
                    emptyDrill = new ShotLimitShootingMode();
                    break;

                case ShootingModeEnum.Timed:
                    emptyDrill = new TimedShootingMode();
                    break;

                case ShootingModeEnum.TimeLimit:
                    emptyDrill = new TimeLimitShootingMode();
                    break;

                case ShootingModeEnum.ScoreLimit:
                    emptyDrill = new ScoreLimitShootingMode();
                    break;

                case ShootingModeEnum.TimeOrScoreLimit:
                    emptyDrill = new TimeOrScoreLimitShootingMode();
                    break;
            }
            // Every drill made here gets a fresh Guid.
            emptyDrill.DrillId = Guid.NewGuid();
            return emptyDrill;
        }

        private string GetDrillMetadata()
        {
            var endString = "|*|";
            // The builder starts with the separator; for example, a Free drill named X gives
            // "|*|Free|*|id|*|X|*|...|*|".
            var sb = new StringBuilder(endString);
            sb.Append(this.ShootingModeType.ToString() + endString);
            sb.Append(this.DrillId.ToString() + endString);
            sb.Append(this.DrillName + endString);
            sb.Append(this.DrillTimeLimit.ToString() + endString);
            sb.Append(this.ScoreToReach.ToString() + endString);
            sb.Append(this.ShotLimit.ToString() + endString);

            return HiSecurity.EncryptStringCryptoKey(sb.ToString());
        }
        #endregion
    }
}
