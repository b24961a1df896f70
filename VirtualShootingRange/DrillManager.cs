/*
 * Runs one shooting drill at a time over a catalog of drill modes keyed by id. ReloadDrills fills
 * the catalog with the six built-in modes and any .SMD files in the modes folder. StartDrill
 * resets the chosen mode, restarts a stopwatch and, for time-limited modes, arms a one-shot timer.
 * Each hit passes through Update, which stamps it with the stopwatch time and hands it to the
 * mode; the drill ends when the mode reports it is done, when the timer fires, or when it is
 * cancelled. A normal stop fills the mode's result and raises DrillFinished with it, while a
 * cancel raises nothing.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    public class ShootingDrillManager
    {
        /// <summary>
        /// Keyed by each mode's DrillId and rebuilt from scratch by ReloadDrills.
        /// </summary>
        public Dictionary<Guid, ShootingMode> Drills;
        ShootingMode RunningDrill;

        private Stopwatch DrillStopWatch { get; set; }

        /// <summary>
        /// Set true when a drill stops and false when one starts.
        /// </summary>
        public bool DrillNoShootFlag;
        public bool DrillRunning;
        /// <summary>
        /// One-shot timer, since AutoReset is false, that ends a time-limited drill; its Elapsed
        /// handler runs on a thread-pool thread, so it can reach StopDrill at the same moment as a
        /// hit.
        /// </summary>
        System.Timers.Timer DrillTimer;
        LtsSound mAreYouReadySound;

        public event EventHandler<DrillFinishedEventArgs> DrillFinished;

        protected virtual void OnDrillFinished(DrillFinishedEventArgs e)
        {
            DrillFinished?.Invoke(this, e);
        }

        #region Constructor

        public ShootingDrillManager()
        {
            ReloadDrills();
            DrillStopWatch = new Stopwatch();
            DrillTimer = new System.Timers.Timer();
            DrillTimer.Elapsed += DrillTimer_Elapsed;
            DrillTimer.AutoReset = false;
            mAreYouReadySound = LtsAudioManager.GetSoundByAlias("AREYOUREADY");
            mAreYouReadySound.VolumeRelative = 4;
        }

        public void PlayStartSound()
        {
            TelmelinGlobal.AudioManager.PlayAudioAsync(mAreYouReadySound, 0);
        }
        #endregion

        // REad all SMD data files
        public void ReloadDrills()
        {
            if (Drills != null)
            {
                Drills.Clear();
                Drills = null;
            }

            Drills = new Dictionary<Guid, ShootingMode>();

            // Built-in modes go in first, so a file whose DrillId matches one already present is
            // skipped rather than replacing it.
            AddNewDrill(new FreeShootingMode());
            AddNewDrill(new ShotLimitShootingMode());
            AddNewDrill(new TimedShootingMode());
            AddNewDrill(new TimeLimitShootingMode());
            AddNewDrill(new ScoreLimitShootingMode());
            AddNewDrill(new TimeOrScoreLimitShootingMode());

            var dataFolder = TelmelinGlobal.ShootingModesFolder;

            if (System.IO.Directory.Exists(dataFolder))
            {
                var directory = new System.IO.DirectoryInfo(dataFolder);

                var files = directory.GetFiles();

                foreach (var item in files)
                {
                    // The extension check ignores case, so both .smd and .SMD files load.
                    if (item.Extension.ToUpper() != ".SMD")
                        continue;

                    var shDrill = ShootingMode.GetDrillFromFile(item.FullName);

                    if (Drills.ContainsKey(shDrill.DrillId))
                        continue;

                    AddNewDrill(shDrill);

                }
                return;
            }
            // When the folder is missing it is created, and only the built-in modes are available.
            System.IO.Directory.CreateDirectory(dataFolder);
        }

        private void AddNewDrill(ShootingMode sd)
        {
            Drills.Add(sd.DrillId, sd);
        }

        public ShootingMode GetDrillById(Guid id)
        {
            ShootingMode sh = null;
            // When no key matches, SingleOrDefault returns the default pair (empty Guid, null
            // value), which the next check detects.
            var searchResult = Drills.SingleOrDefault(s => s.Key == id);

            if (searchResult.Equals(default(KeyValuePair<Guid, ShootingMode>)))
            {
                // An unknown id falls back to the first mode in the dictionary rather than
                // returning null.
                sh = Drills.Values.First<ShootingMode>();
            }
            else
            {
                sh = searchResult.Value;
            }

            return sh;
        }

        public void StartDrill(ShootingMode drillToStart, int numberOfTargets)
        {
            // Starting over a running drill cancels it, so the earlier drill raises no
            // DrillFinished.
            if ((RunningDrill != null) && DrillRunning)
                CancelDrill();

            this.DrillNoShootFlag = false;

            RunningDrill = drillToStart;
            RunningDrill.ResetDrill(numberOfTargets);

            if (RunningDrill.HasTimeLimit)
            {
                // DrillTimeLimit is in seconds, so a limit of 30 gives a 30000 ms interval.
                DrillTimer.Interval = this.RunningDrill.DrillTimeLimit * 1000;
                DrillTimer.Start();
            }

            // The stopwatch restarts after the timer is armed; hit times and the recorded drill
            // time are measured from here.
            DrillStopWatch.Restart();

            DrillRunning = true;
        }

        // The limit timer and a last hit may stop the drill at once: one stop at a time, and a
        // drill that has already stopped is not finished again.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void StopDrill(bool drillCanceled = false)
        {
            // A cancel passes this guard even when no drill is running, so it always stops the
            // timer and stopwatch.
            if (!DrillRunning && !drillCanceled) return;
            this.DrillNoShootFlag = true;
            DrillTimer.Stop();
            DrillStopWatch.Stop();
            DrillRunning = false;

            if (!drillCanceled)
            {

                if (RunningDrill.HasTimeLimit)
                {
                    // A drill that ended early keeps the stopwatch time; otherwise the time is
                    // capped at the limit. For example, a 30000 ms timer firing while the
                    // stopwatch reads 30012 records 30000.
                    if (DrillTimer.Interval > DrillStopWatch.ElapsedMilliseconds)
                        RunningDrill.DrillResult.DrillTimeMs = DrillStopWatch.ElapsedMilliseconds;
                    else
                        RunningDrill.DrillResult.DrillTimeMs = (long)DrillTimer.Interval;
                }
                else
                    RunningDrill.DrillResult.DrillTimeMs = DrillStopWatch.ElapsedMilliseconds;
            }
            else
                return;



            // Results are copied into DrillResult only on a normal stop, because a cancel has
            // already returned above.
            RunningDrill.UpdateResult();

            DrillFinished?.Invoke(this, new DrillFinishedEventArgs(RunningDrill.DrillResult));
        }

        public void CancelDrill()
        {
            this.StopDrill(true);
        }

        private void DrillTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            StopDrill();
        }

        public void Update(DrillHitInfo hitInfo)
        {
            // HitTime is the number of milliseconds since StartDrill restarted the stopwatch.
            hitInfo.HitTime = DrillStopWatch.ElapsedMilliseconds;
            // The mode returns true when this hit completes the drill; the base
            // ShootingMode.Update always returns false.
            if (RunningDrill.Update(hitInfo))
            {
                StopDrill();
            }
        }

    }

    /// <summary>
    /// Carries the finished drill's result to DrillFinished handlers.
    /// </summary>
    public class DrillFinishedEventArgs : EventArgs
    {
        public ShootingDrillResult DrillResult
        {
            get;
        }

        public DrillFinishedEventArgs(ShootingDrillResult drillResult)
        {
            DrillResult = drillResult;
        }
    }


}
