/*
 * Drives the main window's private debug console, hit handler and hit-image store through
 * MainWindow's reflection helpers. Each test runs inside its own MainWindow and disposes it at the
 * end. The console test checks the reply strings and side effects of the HI and GH commands. The
 * other two check the hit counter in timing mode and the cap on stored images.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LaserTrainingSystem;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// The main window's debug console and its stored hit images.
    /// </summary>
    public class DebugTests
    {
        [Fact]
        public void ConsoleCommands()
        {
            using (MainWindow window = new MainWindow())
            {
                frmMain main = window.Main;
                // The dictionary comes back by reference, so the entry added next is the one the
                // console command sees and clears.
                Dictionary<long, Bitmap> images = MainWindow.Field<Dictionary<long, Bitmap>>(main, "HitImages");
                // Seeds an entry under key -1 so the later Assert.Empty proves HI:0 removed stored
                // images instead of finding the store already empty.
                images.Add(-1, new Bitmap(4, 4));
                string Run(string command) => (string)MainWindow.Call(main, "ExecuteConsoleCommand", command);

                // HI:0 must report success, empty the store and turn storing off; HI:1 turns it
                // back on, and a non-numeric argument gets the failure reply.
                Assert.Equal("Command succesfully executed...", Run("HI:0"));
                Assert.Empty(images);
                Assert.False(TelmelinGlobal.StoreHitImages);
                Run("HI:1");
                Assert.True(TelmelinGlobal.StoreHitImages);
                Assert.Equal("Command Failed !!", Run("HI:x"));

                // The camera is only used for its detection event, which captures the hit point
                // that the GH command raises.
                LtsCamera camera = new LtsCamera(null, null);
                LaserHitPoint hit = null;
                camera.OnLaserDetectedEvent += (s, e) => hit = e.HitPoint;
                MainWindow.SetField(main, "Camera", camera);
                Run("GH:100;100");
                // The camera field is set only around the command, so the window is back to having
                // no camera before it is disposed.
                MainWindow.SetField(main, "Camera", null);
                Assert.Equal(100, hit.X);
                Assert.Equal(100, hit.Y);
            }
        }

        [Fact]
        public void TestHitWithoutCameraIsCountedInTimingMode()
        {
            using (MainWindow window = new MainWindow())
            {
                // The finally block resets the static frame-time table and FrameTimeTest flag,
                // which would otherwise carry over into other tests.
                MainWindow.Call(window.Main, "SetDebugMode", true);
                // The timestamp is registered under 5, the same value passed as the hit point's
                // first argument.
                LtsGlobal.FrameTimeStamp[5] = new LtsFrameTimeStamp(5);
                try
                {
                    // The handler is called with a null sender and no camera set; a count of one
                    // shows the hit is still counted.
                    MainWindow.Call(window.Main, "Camera_OnLaserDetected", null, new LtsLaserDetectedEventArgs(new LaserHitPoint(5, 100, 100, 255, 0, 0)));
                    Assert.Equal(1, MainWindow.Field<int>(window.Main, "_HitCounter"));
                }
                finally
                {
                    LtsGlobal.FrameTimeStamp.Clear();
                    LtsGlobal.FrameTimeTest = false;
                }
            }
        }

        [Fact]
        public void StoredHitImagesAreCappedAtTen()
        {
            using (MainWindow window = new MainWindow())
            {
                Dictionary<long, Bitmap> images = MainWindow.Field<Dictionary<long, Bitmap>>(window.Main, "HitImages");
                // Cleared first so the only keys present are the twelve the loop adds.
                images.Clear();
                for (long id = 1; id <= 12; id++)
                {
                    MainWindow.Call(window.Main, "AddHitImage", id, new Bitmap(4, 4));
                }
                // Ids 1 to 12 leave ids 3 to 12 (Enumerable.Range(3, 10)), so the two lowest were
                // dropped; keys are sorted because dictionary order is not what is checked.
                Assert.Equal(Enumerable.Range(3, 10).Select(i => (long)i), images.Keys.OrderBy(k => k));
            }
        }
    }
}
