/*
 * Tests camera listing and laser detection through LtsCameraInfo, LtsBaslerCamera and
 * LtsUsbWebCamera. The device libraries read their frames from the folder named in
 * PYLON_STANDIN_FOLDERS or WEBCAM_STANDIN_FOLDERS. Each test writes one dark PNG with a white
 * spot, sets the variable, lists the cameras and then starts one camera with detection on. It
 * expects the reported hit within 3 pixels of the spot's centre. With no variable set, the Basler
 * search must report missing drivers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using LaserTrainingSystem;
using Xunit;

namespace LaserTrainingSystem.Tests
{
    /// <summary>
    /// Camera search and laser detection through the program's camera classes on the device
    /// stand-ins (stubs/BaslerPylon, stubs/AccordVideo), which play the frames written here.
    /// One class, so the camera settings (environment variables) are not changed in parallel.
    /// </summary>
    [Collection("LtsParameters")]
    public class CameraStandInTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, so frames from different tests never mix.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "lts-cam-" + Guid.NewGuid().ToString("N"));

        public CameraStandInTests()
        {
            Directory.CreateDirectory(mFolder);
            // A fresh settings file keeps offsets stored by other tests out of this one.
            LtsParameters.InitParameters(Path.Combine(mFolder, "params.xml"));
        }

        public void Dispose()
        {
            // The variables are cleared before the folder is deleted, so later searches find no
            // device.
            Environment.SetEnvironmentVariable("PYLON_STANDIN_FOLDERS", null);
            Environment.SetEnvironmentVariable("WEBCAM_STANDIN_FOLDERS", null);
            Directory.Delete(mFolder, true);
        }

        /// <summary>
        /// A dark frame with one bright spot, the laser.
        /// </summary>
        private void WriteFrame(int width, int height, Point spot)
        {
            using (Bitmap frame = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.Clear(Color.FromArgb(30, 30, 30));
                // The 7-pixel circle starts 3 pixels before the point, so it covers the point ±3
                // and is centred exactly on it. The frame is always saved as frame1.png,
                // overwriting the previous one.
                g.FillEllipse(Brushes.White, spot.X - 3, spot.Y - 3, 7, 7);
                frame.Save(Path.Combine(mFolder, "frame1.png"), ImageFormat.Png);
            }
        }

        /// <summary>
        /// Starts the camera with detection on and returns the first hit (null if none within 10 s);
        /// checks that stopping stops the frames.
        /// </summary>
        private static LaserHitPoint DetectHit(LtsCamera camera, Func<bool> start, Func<bool> stop)
        {
            LaserHitPoint hit = null;
            int frames = 0;
            var detected = new ManualResetEventSlim();
            // The frame count is changed with Interlocked and compared from the test thread.
            camera.OnNewFrameEvent += (s, e) => Interlocked.Increment(ref frames);
            camera.OnLaserDetectedEvent += (s, e) => { hit = e.HitPoint; detected.Set(); };
            // Detection is switched on before the camera starts, so frames are checked from the
            // first one.
            camera.StartStopLaserDetection(true);
            Assert.True(start());
            // The wait result is ignored. On timeout, hit stays null, and the callers assert on
            // that.
            detected.Wait(10000);
            Assert.True(stop());
            int stoppedAt = frames;
            // The count must stay unchanged through a 300 ms pause, which shows that no frame
            // arrives after stop returns.
            Thread.Sleep(300);
            Assert.Equal(stoppedAt, frames);
            return hit;
        }

        [Fact]
        public void BaslerCamera_IsListedOpensAtTheStoredAlignmentAndDetectsTheSpot()
        {
            WriteFrame(960, 540, new Point(500, 200));
            Environment.SetEnvironmentVariable("PYLON_STANDIN_FOLDERS", mFolder);
            var info = new LtsCameraInfo();
            info.UpdateAvailableCameras();

            // Assert.Single fails unless exactly one Basler camera is listed.
            LtsCameraInfoItem item = Assert.Single(info.AvailableBaslerCameras);
            Assert.Equal(CameraSearchStatus.OK, info.BaslerCameraSearchStatus.SearchStatus);
            Assert.Equal("DAA1280 - 40000001", item.CameraName);
            // The 960-wide mode matches the frame written above.
            LtsCameraResolution resolution = item.AvailableResolutions.First(r => r.Width == 960);
            LtsParameters.SetParam(AppParametersEnum.CameraOffsetX, 2);
            LtsParameters.SetParam(AppParametersEnum.CameraOffsetY, 2);

            var camera = new LtsBaslerCamera(item, resolution);
            long[] offsets = null;
            LaserHitPoint hit = DetectHit(camera, () =>
            {
                bool started = camera.StartCamera();
                // The device's OffsetX and OffsetY are read while the camera runs, after
                // StartCamera has applied the stored alignment.
                offsets = new[] { camera.CameraDevice.Parameters[Basler.Pylon.PLCamera.OffsetX].GetValue(), camera.CameraDevice.Parameters[Basler.Pylon.PLCamera.OffsetY].GetValue() };
                return started;
            }, camera.StopCamera);
            // The device is expected to receive 320 and 180, not the stored 2 and 2.
            Assert.Equal(new long[] { 320, 180 }, offsets);
            Assert.NotNull(hit);
            Assert.InRange(hit.X, 497, 503);
            Assert.InRange(hit.Y, 197, 203);
        }

        [Fact]
        public void UsbWebCamera_IsListedAndDetectsTheSpot()
        {
            WriteFrame(640, 480, new Point(120, 400));
            Environment.SetEnvironmentVariable("WEBCAM_STANDIN_FOLDERS", mFolder);
            var info = new LtsCameraInfo();
            info.UpdateAvailableCameras();

            LtsCameraInfoItem item = Assert.Single(info.AvailableUSBCameras);
            // The USB camera offers three widths in descending order, so index 2 is the 640x480
            // mode that matches the frame.
            Assert.Equal(new[] { 1920, 1280, 640 }, item.AvailableResolutions.Select(r => r.Width));

            var camera = new LtsUsbWebCamera(item, item.AvailableResolutions[2]);
            LaserHitPoint hit = DetectHit(camera, camera.StartCamera, camera.StopCamera);
            Assert.NotNull(hit);
            Assert.InRange(hit.X, 117, 123);
            Assert.InRange(hit.Y, 397, 403);
        }

        [Fact]
        public void BaslerSearch_WithoutDriver_ReportsMissingDrivers()
        {
            Environment.SetEnvironmentVariable("PYLON_STANDIN_FOLDERS", null);
            var info = new LtsCameraInfo();
            info.UpdateAvailableCameras();

            Assert.Empty(info.AvailableBaslerCameras);
            Assert.Equal(CameraSearchStatus.MissingDrivers, info.BaslerCameraSearchStatus.SearchStatus);
        }
    }
}
