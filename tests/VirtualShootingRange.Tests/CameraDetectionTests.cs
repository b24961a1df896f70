/*
 * Exercises the main window's camera and hit handling by calling its private handlers through
 * MainWindow.Call and reading its private fields. The camera is a file-backed webcam that plays
 * ten PNG frames written by StartCamera. Tests either start that camera and pump messages until
 * detection reacts, or feed hits straight into the laser-detected handler with Hit and use Drag on
 * the target area. Every wait goes through WaitFor, which keeps the message loop running so that
 * work queued to the UI thread and form timers can run. Dispose resets the camera, service mode,
 * false detection points and frames variable, because they are global and would otherwise reach
 * later tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LaserTrainingSystem;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// The main window's camera group and hit handling, driven through its own handlers in
    /// service mode, with the stand-in webcam playing frames made here (dark, with a bright spot at
    /// SpotX, SpotY).
    /// </summary>
    public class CameraDetectionTests : IDisposable
    {
        private const int SpotX = 640;
        private const int SpotY = 360;
        /// <summary>
        /// Created only by StartCamera, which is why Dispose checks that it exists before deleting
        /// it.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-cam-" + Guid.NewGuid().ToString("N"));
        private readonly MainWindow mWindow = new MainWindow();
        private frmMain Main => mWindow.Main;

        public void Dispose()
        {
            // Tests that never started a camera, or that put the field back to null, skip
            // CloseCamera.
            if (Camera != null)
            {
                Call("CloseCamera");
            }
            TelmelinGlobal.ServiseModeOn = false;
            LtsDetection.RemoveAllFalseDetectionPoints();
            Environment.SetEnvironmentVariable("WEBCAM_STANDIN_FOLDERS", null);
            mWindow.Dispose();
            if (Directory.Exists(mFolder))
            {
                Directory.Delete(mFolder, true);
            }
        }

        [Fact]
        public void CameraHitIsCountedAndDrawnOnlyWithDetectionOn()
        {
            StartCamera(10);
            // A second of frames with detection still off must leave the counter at zero.
            Pump(1000);
            Assert.Equal(0, HitCounter);

            Call("btnLaserDetection_Click", null, EventArgs.Empty);

            // The test waits on the label rather than the field, so the wait covers the whole path
            // from frame to displayed count.
            Assert.True(WaitFor(() => MainWindow.Field<Label>(Main, "lblHitCounter").Text != "0", 5000));
            LaserHitPoint hit = LaserHits.First();
            // The spot is a 14-pixel disc centred on (640,360), so a hit centre within 8 pixels
            // lies on it or just beside it.
            Assert.InRange(hit.XC, SpotX - 8, SpotX + 8);
            Assert.InRange(hit.YC, SpotY - 8, SpotY + 8);
        }

        [Fact]
        public void DraggedDetectionAreaLimitsDetectionAndTooSmallDragKeepsIt()
        {
            StartCamera(10);
            Call("btnDetectionArea_Click", null, EventArgs.Empty);
            // Drag scales frame pixels by ZoomXY and truncates, which is why X and Right are
            // checked only to within a few pixels of 100 and 400.
            Drag(100, 100, 400, 300);
            Rectangle area = LtsDetection.DetectionArea.AreaRec;
            Call("menuOtcRectangle_Click", null, EventArgs.Empty);
            // After menuOtcRectangle_Click, a zero-size drag and a 5x5 drag follow. Neither may
            // change the area recorded above.
            Drag(500, 500, 500, 500);
            Drag(500, 500, 505, 505);
            Call("btnLaserDetection_Click", null, EventArgs.Empty);
            // The spot at x 640 lies outside the 100-to-400 area, so the counter must stay at zero
            // even with detection on for 1.5 s.
            Pump(1500);

            Assert.InRange(area.X, 99, 102);
            Assert.InRange(area.Right, 398, 402);
            Assert.Equal(area, LtsDetection.DetectionArea.AreaRec);
            Assert.Equal(0, HitCounter);
        }

        [Fact]
        public void CameraThreadFrameReachesTheLiveView()
        {
            bool checkThreads = Control.CheckForIllegalCrossThreadCalls;
            // The Camera field gets an LtsCamera built from nulls, with no device started. It is
            // set back to null in finally, so Dispose skips CloseCamera.
            MainWindow.SetField(Main, "Camera", new LtsCamera(null, null));
            // With this check on, touching a control from a non-UI thread throws. The handler must
            // therefore pass the frame to the UI thread.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                // The handler runs on a pool thread while the test thread blocks in Wait. A
                // handler that waited for the UI thread would hang here, and any exception comes
                // back through Wait.
                Task.Run(() => Call("Camera_OnNewFrame", null, new LtsCamNewFrameEventArgs(1, new Bitmap(64, 36), false))).Wait();
                // The image appears only once the message loop runs the queued update, hence the
                // pumped wait.
                Assert.True(WaitFor(() => MainWindow.Field<PictureBox>(Main, "picLiveView").Image != null, 2000));
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = checkThreads;
                MainWindow.SetField(Main, "Camera", null);
            }
        }

        [Fact]
        public void CameraThreadHitsLeaveTheHitDrawingIntact()
        {
            MainWindow.SetField(Main, "Camera", new LtsCamera(null, null));
            // 2000 existing hits make each DrawAll pass long enough to overlap with hits added
            // from the other thread.
            LaserHits.AddRange(Enumerable.Range(0, 2000).Select(i => new LaserHitPoint(1, i % 1280, i % 720, 255, 255, 255)));
            System.Threading.Thread camera = new System.Threading.Thread(() =>
            {
                for (int i = 0; i < 20; i++)
                {
                    Hit(100, 100);
                    System.Threading.Thread.Sleep(5);
                }
            });
            try
            {
                using (Bitmap b = new Bitmap(1280, 720))
                using (Graphics g = Graphics.FromImage(b))
                {
                    camera.Start();
                    // The test thread keeps drawing for as long as the other thread adds hits. Any
                    // drawing that enumerates the hit list while it grows would throw here.
                    while (camera.IsAlive)
                    {
                        Call("DrawAll", g);
                    }
                }
                // Hits queued to the UI thread only arrive while WaitFor pumps messages. All 20
                // new hits must land on top of the 2000.
                Assert.True(WaitFor(() => LaserHits.Count == 2020, 5000));
            }
            finally
            {
                camera.Join();
                MainWindow.SetField(Main, "Camera", null);
            }
        }

        [Fact]
        public void CalibrationArrowsMoveTheHitsAndClearRestoresThem()
        {
            // One press each gives X +5 and Y -5, so the hit at (100,100) is stored as (105,95).
            Call("btnMoveOffsetPlus_Click", null, EventArgs.Empty);
            Call("btnMoveUp_Click", null, EventArgs.Empty);
            Hit(100, 100);
            LaserHitPoint hit = LaserHits.Single();

            Assert.Equal(new Point(105, 95), new Point(hit.XC, hit.YC));
            Assert.Equal(5, LtsParameters.GetParam(AppParametersEnum.CalibrationOffsetX).ValueInt());

            Call("btnClearCalibration_Click", null, EventArgs.Empty);

            // The same hit object returns to (100,100), so clearing the calibration recalculates
            // hits already taken, not only new ones.
            Assert.Equal(new Point(100, 100), new Point(hit.XC, hit.YC));
        }

        [Fact]
        public void HitInFalseDetectionZoneIsIgnoredUntilTargetsAreCleared()
        {
            Call("falseDetectionTargetToolStripMenuItem_Click", null, EventArgs.Empty);
            Drag(50, 50, 150, 150);
            Hit(100, 100);
            // (100,100) falls inside the 50-to-150 zone and is dropped. (300,300) is outside it
            // and counted, so there is one zone and a count of 1.
            Hit(300, 300);

            Assert.Single(LtsDetection.FalseDetectionTargets);
            Assert.Equal(1, HitCounter);

            Call("menuDeleteAllOTC_Click", null, EventArgs.Empty);
            // With the zones deleted, the same point counts, which raises the counter to 2.
            Hit(100, 100);

            Assert.Empty(Main.FalseDetectionTargets);
            Assert.Equal(2, HitCounter);
        }

        [Fact]
        public void RapidFireStopsDetectionWithTheWarning()
        {
            List<string> dialogs = new List<string>();
            bool detectingAtTheEvent = true;
            // The timer closes every modal form it finds and records its caption, so the warning
            // cannot block the test. It ticks while WaitFor pumps messages.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        dialogs.Add(f.Text);
                        f.Close();
                    }
                };
                timer.Start();
                // Every frame carries the spot, and the test expects this to raise the rapid
                // detection warning once detection is on.
                StartCamera(1);
                LtsCamera camera = Camera;
                // Records the detection status at the moment the event is raised. The test expects
                // it to be false already, so detection stops before listeners run.
                camera.OnRapidDetectionEvent += (s, e) => detectingAtTheEvent = camera.LaserDetectionStatus;
                Call("btnLaserDetection_Click", null, EventArgs.Empty);

                Assert.True(WaitFor(() => dialogs.Count > 0, 5000));
            }

            Assert.Equal(new[] { "Rapid Detection" }, dialogs);
            Assert.False(detectingAtTheEvent);
            Assert.False(Camera.LaserDetectionStatus);
            Assert.Null(MainWindow.Field<ToolStripButton>(Main, "btnLaserDetection").BackgroundImage);
        }

        /// <summary>
        /// Lists the stand-in webcam alone (no industrial camera driver; as the start-up lists, without
        /// the driver question) playing 10 frames, one in every spotEvery with the spot, and starts it
        /// at 1280x720 as the camera group does.
        /// </summary>
        private void StartCamera(int spotEvery)
        {
            string frames = Path.Combine(mFolder, "frames");
            Directory.CreateDirectory(frames);
            for (int i = 0; i < 10; i++)
            {
                using (Bitmap b = new Bitmap(1280, 720))
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.FromArgb(25, 25, 30));
                    // Frame i gets the spot when i is a multiple of spotEvery: with 10 only frame
                    // 0, with 1 every frame.
                    if (i % spotEvery == 0)
                    {
                        g.FillEllipse(Brushes.White, SpotX - 7, SpotY - 7, 14, 14);
                    }
                    b.Save(Path.Combine(frames, $"f{i}.png"), ImageFormat.Png);
                }
            }
            // The frames folder is set as the only webcam source and the other camera folder
            // variable is cleared, so the refresh lists just this webcam.
            Environment.SetEnvironmentVariable("WEBCAM_STANDIN_FOLDERS", frames);
            Environment.SetEnvironmentVariable("PYLON_STANDIN_FOLDERS", null);
            TelmelinGlobal.ServiseModeOn = true;
            // Resolution parameter 1 is the setting that the final assertion expects to give a
            // camera 1280 pixels wide.
            LtsParameters.SetParam(AppParametersEnum.CameraResolution, 1);
            Call("RefreshCameraDevice", false);
            Call("btnStartCamera_Click", null, EventArgs.Empty);
            Assert.Equal(1280, Camera.Resolution.Width);
        }

        /// <summary>
        /// A left-button drag over the target area between two frame points.
        /// </summary>
        private void Drag(int x1, int y1, int x2, int y2)
        {
            // Frame coordinates are multiplied by the window's ZoomXY to get picture-box pixels,
            // and the int cast truncates. For example, 100 at a zoom of 0.5 gives 50.
            MouseEventArgs At(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, (int)(x * Main.ZoomXY), (int)(y * Main.ZoomXY), 0);
            // A single move between press and release, so the handlers see one straight drag.
            Call("picBoxTargetArea_MouseDown", null, At(x1, y1));
            Call("picBoxTargetArea_MouseMove", null, At(x2, y2));
            Call("picBoxTargetArea_MouseUp", null, At(x2, y2));
        }

        private void Hit(int x, int y)
        {
            // Sends the hit straight into the laser-detected handler on the calling thread,
            // bypassing frames and detection.
            Call("Camera_OnLaserDetected", null, new LtsLaserDetectedEventArgs(new LaserHitPoint(1, x, y, 255, 255, 255)));
        }

        private LtsCamera Camera => MainWindow.Field<LtsCamera>(Main, "Camera");
        /// <summary>
        /// The int field is read on each access, so every use is a fresh snapshot.
        /// </summary>
        private int HitCounter => MainWindow.Field<int>(Main, "_HitCounter");
        private List<LaserHitPoint> LaserHits => MainWindow.Field<List<LaserHitPoint>>(Main, "_LaserHits");

        private void Call(string method, params object[] args)
        {
            MainWindow.Call(Main, method, args);
        }

        private static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            Stopwatch w = Stopwatch.StartNew();
            // Polls every 20 ms and pumps pending messages each time. The condition is checked
            // once more at the end, so a result that arrives at the deadline still counts.
            while (!condition() && w.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        private static void Pump(int milliseconds)
        {
            // A condition that is never true makes WaitFor pump for the full time.
            WaitFor(() => false, milliseconds);
        }
    }
}
