/*
 * Checks custom targets on the main window and in the target edit form. Sounds are checked through
 * the log file named by the environment variable set in the constructor. Dispose clears the
 * variable and deletes that log and the parameters file written beside it. Hit tests call the
 * window's private CheckCustomTargetsHit with a point and read the returned DrillHitInfo; the edit
 * test calls the form's private move handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LaserTrainingSystem;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// On-camera targets: hits through the main window's hit handling (sounds from the audio
    /// stand-in's log) and the target edit form.
    /// </summary>
    public class TargetTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates the file empty, so nothing is logged before the first sound.
        /// </summary>
        private readonly string mLog = Path.GetTempFileName();

        public TargetTests()
        {
            Environment.SetEnvironmentVariable("WINMM_STANDIN_LOG", mLog);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WINMM_STANDIN_LOG", null);
            File.Delete(mLog);
            File.Delete(mLog + ".hpf");
        }

        [Fact]
        public void HitsCountUntilTheTargetIsDestroyed()
        {
            using (MainWindow window = new MainWindow())
            {
                frmMain main = window.Main;
                TelmelinGlobal.SoundEnabled = true;
                // A circle centred at (100, 100) with radius 20 and strength 2 is destroyed by its
                // second hit.
                LtsCircleTarget tg = new LtsCircleTarget(100, 100, 20) { Strength = 2 };
                main.AddCustomTarget(tg);

                DrillHitInfo Shoot(int x, int y) => (DrillHitInfo)MainWindow.Call(main, "CheckCustomTargetsHit", main.CustomTargets, new Point(x, y));

                // (300, 300) lies outside, (100, 100) is the first hit, and (110, 100), 10 px off
                // centre, is the second and destroys it. A later shot at the centre counts as no
                // hit and leaves HitCounter at 2.
                Assert.Equal(TargetHitStatusEnum.NoHit, Shoot(300, 300).HitStatus);
                DrillHitInfo first = Shoot(100, 100);
                Assert.Equal(TargetHitStatusEnum.Hit, first.HitStatus);
                Assert.Equal(tg.Name, first.TgName);
                Assert.Equal(TargetHitStatusEnum.HitAndDestroyed, Shoot(110, 100).HitStatus);
                Assert.True(tg.Destroyed);
                Assert.Equal(TargetHitStatusEnum.NoHit, Shoot(100, 100).HitStatus);
                Assert.Equal(2, tg.HitCounter);

                string[] expected = { "Play " + tg.ImpactSound.MediaAliasName, "Play " + tg.DestroyedSound.MediaAliasName };
                List<string> plays = new List<string>();
                // Sounds reach the log later, so the loop polls every 100 ms for up to 5 s until
                // two Play lines appear. The impact sound must come before the destroyed sound.
                for (int i = 0; i < 50 && plays.Count < 2; i++)
                {
                    Thread.Sleep(100);
                    plays = File.ReadAllLines(mLog).Where(l => l.StartsWith("Play ")).ToList();
                }
                Assert.Equal(expected, plays);
            }
        }

        [Fact]
        public void AddRefusesAnOverlappingTargetAndDeleteAllEmptiesTheMenu()
        {
            using (MainWindow window = new MainWindow())
            {
                frmMain main = window.Main;
                ToolStripMenuItem menu = MainWindow.Field<ToolStripMenuItem>(main, "menuEditOTC");
                main.AddCustomTarget(new LtsCircleTarget(100, 100, 20));
                // The 40 × 40 square at (90, 90) overlaps the circle, so it is refused with one
                // dialog. The square at (200, 200) is clear and added.
                List<string> dialogs = AccountTests.CloseDialogs(() => main.AddCustomTarget(new LtsRectangleTarget(90, 90, 40, 40)));
                main.AddCustomTarget(new LtsRectangleTarget(200, 200, 40, 40));

                Assert.Equal(new[] { "Add Target" }, dialogs);
                Assert.Equal(2, main.CustomTargets.Count);
                // The menu holds one entry per target.
                Assert.Equal(2, menu.DropDownItems.Count);

                MainWindow.Call(main, "menuDeleteAllOTC_Click", null, EventArgs.Empty);
                Assert.Empty(main.CustomTargets);
                Assert.Empty(menu.DropDownItems);
            }
        }

        [Fact]
        public void RightClickBeforeAnyPolygonPointAddsNoTarget()
        {
            using (MainWindow window = new MainWindow())
            {
                MainWindow.Call(window.Main, "menuOtcPolygon_Click", null, EventArgs.Empty);
                // Polygon mode is on, but a right click with no point placed yet adds nothing.
                MainWindow.Call(window.Main, "picBoxTargetArea_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 50, 50, 0));
                Assert.Empty(window.Main.CustomTargets);
            }
        }

        [Fact]
        public void TargetEditAppliesChangesAndRefusesACollision()
        {
            // The parameters file sits beside the log so Dispose removes it.
            LtsParameters.InitParameters(mLog + ".hpf");
            TelmelinGlobal.AudioManager = new LtsAudioManager(Path.Combine(Path.GetDirectoryName(typeof(TargetTests).Assembly.Location), "Assets", "FX"));
            LtsRectangleTarget moved = new LtsRectangleTarget(0, 0, 50, 50);
            // moved spans x 0 to 50 and other spans x 100 to 150.
            LtsRectangleTarget other = new LtsRectangleTarget(100, 0, 50, 50);
            using (frmTargetEdit frm = new frmTargetEdit(moved) { CustomTargets = new List<LtsCustomTarget> { moved, other } })
            {
                int refreshed = 0;
                frm.OnRefreshTargetsEvent += (s, e) => refreshed++;
                Button right = MainWindow.Field<Button>(frm, "btnMoveRight");
                // The strength change is applied together with the first move.
                MainWindow.Field<NumericUpDown>(frm, "nudStrength").Value = 2;
                MainWindow.Field<NumericUpDown>(frm, "nudStep").Value = 30;

                // A step of 30 moves the target to x 30 to 80, still clear of other.
                MainWindow.Call(frm, "MoveResizeButton_Click", right, EventArgs.Empty);
                Assert.Equal(2, moved.Strength);
                Assert.Equal(new Rectangle(30, 0, 50, 50), moved.TargetRectangle);

                // A second step would put it at x 60 to 110, overlapping other from 100. The move
                // is refused with one dialog and the rectangle stays at 30.
                List<string> dialogs = AccountTests.CloseDialogs(() => MainWindow.Call(frm, "MoveResizeButton_Click", right, EventArgs.Empty));
                Assert.Equal(new[] { "Edit Target" }, dialogs);
                Assert.Equal(new Rectangle(30, 0, 50, 50), moved.TargetRectangle);
                Assert.Equal(3, refreshed);
            }
        }
    }
}
