/*
 * Exercises ShootingDrillManager against drill files in a per-test temporary folder. That folder
 * replaces TelmelinGlobal.ShootingModesFolder for the test's lifetime, and Dispose restores the
 * old value and deletes the folder. Each test starts a drill, feeds DrillHitInfo shots through
 * Update and reads the result captured by the DrillFinished handler. xUnit builds a fresh instance
 * per test, so the manager, the result and the finish counter never carry over between tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AlraDor.Security;
using LaserTrainingSystem;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// Shooting drills run by ShootingDrillManager: each end rule, cancel, the result, drill files.
    /// </summary>
    public class DrillTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix keeps repeated or parallel runs from sharing a folder.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-drill-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor overwrites the global, so Dispose can put it back.
        /// </summary>
        private readonly string mShootingModesFolder = TelmelinGlobal.ShootingModesFolder;
        private readonly ShootingDrillManager mManager;
        private ShootingDrillResult mResult;
        private int mFinished;

        public DrillTests()
        {
            Directory.CreateDirectory(mFolder);
            LtsParameters.InitParameters(Path.Combine(mFolder, "hiprm.hpf"));
            TelmelinGlobal.AudioManager = new LtsAudioManager(Path.Combine(Path.GetDirectoryName(typeof(DrillTests).Assembly.Location), "Assets", "FX"));
            // The folder is switched before the manager is built, so the drills it holds come from
            // this empty folder plus whatever it has without files.
            TelmelinGlobal.ShootingModesFolder = mFolder;
            mManager = new ShootingDrillManager();
            // Keeps the last result and counts every finish; CancelRaisesNoResult relies on the
            // count staying 0.
            mManager.DrillFinished += (s, e) =>
            {
                mResult = e.DrillResult;
                mFinished++;
            };
        }

        public void Dispose()
        {
            TelmelinGlobal.ShootingModesFolder = mShootingModesFolder;
            Directory.Delete(mFolder, true);
        }

        /// <summary>
        /// Single throws when no drill, or more than one, has the name, so a missing or duplicated
        /// drill fails here.
        /// </summary>
        private ShootingMode Drill(string name)
        {
            return mManager.Drills.Values.Single(d => d.DrillName == name);
        }

        private static DrillHitInfo Shot(TargetHitStatusEnum status, int value)
        {
            // A miss carries an empty target name; every other status is attributed to target "T".
            return new DrillHitInfo(status == TargetHitStatusEnum.NoHit ? string.Empty : "T", status, value);
        }

        [Fact]
        public void ShotLimitEndsAtTenShotsWithHitsAndMisses()
        {
            mManager.StartDrill(Drill("10 Shots"), 0);
            for (int i = 1; i <= 10; i++)
            {
                // The result stays null until the tenth shot ends the drill.
                Assert.Null(mResult);
                // Every third shot (i = 3, 6, 9) is a miss worth 0 and the other seven are hits
                // worth 2. HitCounter counts all 10 shots, HitMissed is 3 and TotalScore is 7 × 2
                // = 14.
                mManager.Update(i % 3 == 0 ? Shot(TargetHitStatusEnum.NoHit, 0) : Shot(TargetHitStatusEnum.Hit, 2));
            }

            Assert.False(mManager.DrillRunning);
            Assert.Equal(ShootingModeEnum.ShotLimit, mResult.ShootingMode);
            Assert.Equal(10, mResult.HitCounter);
            Assert.Equal(3, mResult.HitMissed);
            Assert.Equal(14, mResult.TotalScore);
            // Hit ids are numbered from 1 in shot order.
            Assert.Equal(Enumerable.Range(1, 10), mResult.HitList.Select(h => h.Id));
        }

        [Fact]
        public void ScoreLimitEndsAtTwentyPoints()
        {
            mManager.StartDrill(Drill("Fast 20 Points"), 0);
            mManager.Update(Shot(TargetHitStatusEnum.Hit, 10));
            mManager.Update(Shot(TargetHitStatusEnum.Hit, 9));
            Assert.Null(mResult);

            // After 10 + 9 = 19 the drill is still running; this shot brings the total to exactly
            // 20 and ends it.
            mManager.Update(Shot(TargetHitStatusEnum.Hit, 1));
            Assert.Equal(20, mResult.TotalScore);
        }

        [Fact]
        public void AllTargetsDownEndsWhenTheLastTargetIsDestroyed()
        {
            // With 2 targets the drill ends on the second HitAndDestroyed, and all four shots, the
            // miss included, count in HitCounter.
            mManager.StartDrill(Drill("All Targets Down"), 2);
            mManager.Update(Shot(TargetHitStatusEnum.HitAndDestroyed, 1));
            mManager.Update(Shot(TargetHitStatusEnum.Hit, 1));
            mManager.Update(Shot(TargetHitStatusEnum.NoHit, 0));
            Assert.Null(mResult);

            mManager.Update(Shot(TargetHitStatusEnum.HitAndDestroyed, 1));
            Assert.Equal(4, mResult.HitCounter);
        }

        [Fact]
        public void TimeLimitEndsTheDrillByItsTimer()
        {
            mManager.StartDrill(new TimeLimitShootingMode { DrillTimeLimit = 1 }, 0);
            mManager.Update(Shot(TargetHitStatusEnum.Hit, 1));
            // The drill is ended by its timer rather than by a shot, so the loop polls every 100
            // ms for up to 5 s for the result.
            for (int i = 0; i < 50 && mResult == null; i++)
            {
                Thread.Sleep(100);
            }

            Assert.False(mManager.DrillRunning);
            Assert.Equal(1, mResult.HitCounter);
            Assert.InRange(mResult.DrillTimeMs, 900, 1000);
            // 62804 ms is 1 minute, 2 seconds and 804 ms, formatted as 01:02:804.
            mResult.DrillTimeMs = 62804;
            Assert.Equal("01:02:804", mResult.DrillTimeString());
        }

        [Fact]
        public void CancelRaisesNoResult()
        {
            mManager.StartDrill(new TimeLimitShootingMode { DrillTimeLimit = 1 }, 0);
            mManager.Update(Shot(TargetHitStatusEnum.Hit, 1));
            // The 1.5 s sleep outlasts the limit used above. No DrillFinished event may arrive,
            // which shows the cancel also stopped the timer.
            mManager.CancelDrill();
            Thread.Sleep(1500);

            Assert.False(mManager.DrillRunning);
            Assert.True(mManager.DrillNoShootFlag);
            Assert.Equal(0, mFinished);
        }

        [Fact]
        public void SavedDrillFilesAreReadBackWithTheirType()
        {
            HiSecurity.SetCryptoKey("TestCryptoKey-0123456789abcdefgh");
            ShootingMode drill = ShootingMode.CreateEmptyDrill(ShootingModeEnum.ScoreLimit);
            drill.DrillName = "Five Points";
            drill.ScoreToReach = 5;
            drill.SaveDrill(Path.Combine(mFolder, "five.smd"));
            ShootingMode free = ShootingMode.CreateEmptyDrill(ShootingModeEnum.Free);
            free.SaveDrill(Path.Combine(mFolder, "free.smd"));

            // ReloadDrills picks up the two files just saved.
            mManager.ReloadDrills();
            // Drills are keyed by DrillId, and the score-limit drill must come back as its own
            // subclass, not as a plain ShootingMode.
            ShootingMode read = mManager.Drills[drill.DrillId];
            Assert.IsType<ScoreLimitShootingMode>(read);
            Assert.Equal("Five Points", read.DrillName);
            Assert.Equal(5, read.ScoreToReach);
            Assert.Equal(ShootingModeEnum.Free, mManager.Drills[free.DrillId].ShootingModeType);
            // The folder had no drill files before this test, so eight means the two saved files
            // plus six the manager holds without any file.
            Assert.Equal(8, mManager.Drills.Count);
        }

        [Fact]
        public void TheMainWindowsDrillList_FallsBackToTheFirstDrill_WhenTheChosenOneIsGone()
        {
            HiSecurity.SetCryptoKey("TestCryptoKey-0123456789abcdefgh");
            using (MainWindow window = new MainWindow())
            {
                string file = Path.Combine(TelmelinGlobal.ShootingModesFolder, "extra.smd");
                ShootingMode.CreateEmptyDrill(ShootingModeEnum.ShotLimit).SaveDrill(file);
                window.Main.ReloadShootingDrills();
                ComboBox drills = MainWindow.Field<ComboBox>(window.Main, "cmbShootingDrills");
                // Selects the last entry, the drill just added.
                drills.SelectedIndex = drills.Items.Count - 1;

                File.Delete(file);
                // The selected drill's file is gone, so after the reload the list falls back to
                // index 0.
                window.Main.ReloadShootingDrills();
                Assert.Equal(0, drills.SelectedIndex);
            }
        }
    }
}
