/*
 * Tests the static LtsDetection on synthetic 1280x720 24-bit frames, each a dark (20,20,20)
 * background with square spots. The constructor initialises detection with an empty frame of that
 * size. Because every test in the collection shares LtsDetection, Dispose restores the full-frame
 * area, the threshold, Precise mode, the luminosity algorithm and an empty false-detection list.
 * The tests cover area-relative coordinates, clamping and saving of the area, the sensitivity
 * threshold, the Brightness algorithm, sampling by mode and false-detection zones.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

namespace LaserTrainingSystem.Tests
{
    /// <summary>
    /// LtsDetection as LtsCamera runs it, on dark 1280x720 frames with a bright spot.
    /// </summary>
    [Collection("LtsParameters")]
    public class DetectionTests : LtsTestFolder
    {
        public DetectionTests()
        {
            using (Bitmap first = Frame())
            {
                // A frame with no spots sets up detection for the 1280x720 size.
                LtsDetection.InitDetection(first);
            }
        }

        public override void Dispose()
        {
            LtsDetection.DetectionArea.SetDetectionArea(0, 1280, 0, 720);
            // In integer arithmetic this is 24735 / 100 = 247.
            LtsDetection.DetectionArea.DetectionThreshold = 255 * 97 / 100;
            LtsDetection.SetDetectionMode(enmDetectionMode.Precise);
            LtsDetection.DetectionSettings.detectionType = LtsDetectionAlgorithmEnum.ByLuminosity;
            LtsDetection.RemoveAllFalseDetectionPoints();
            base.Dispose();
        }

        private static Bitmap Frame(params (Point At, Color Color, int Size)[] spots)
        {
            var frame = new Bitmap(1280, 720, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.Clear(Color.FromArgb(20, 20, 20));
                foreach (var spot in spots)
                {
                    using (var brush = new SolidBrush(spot.Color))
                    {
                        // Each spot is a square of side Size centred on At. For example, size 9 at
                        // x 640 covers 636 to 644, and size 1 is the single pixel itself.
                        g.FillRectangle(brush, spot.At.X - spot.Size / 2, spot.At.Y - spot.Size / 2, spot.Size, spot.Size);
                    }
                }
            }
            return frame;
        }

        private static LaserHitPoint Detect(params (Point At, Color Color, int Size)[] spots)
        {
            using (Bitmap frame = Frame(spots))
            {
                // The frame id 7 must come back in the hit, and hit is null when nothing is found.
                LtsDetection.DetectLaser(7, frame, out LaserHitPoint hit);
                return hit;
            }
        }

        [Fact]
        public void Spot_InTheArea_IsFoundWithFrameAndAreaCoordinates()
        {
            // The area is x 200 to 800 and y 100 to 500.
            LtsDetection.DetectionArea.SetDetectionArea(200, 800, 100, 500);

            LaserHitPoint hit = Detect((new Point(640, 360), Color.White, 9));
            Assert.Equal(7, hit.FrameId);
            Assert.InRange(hit.X, 636, 644);
            Assert.InRange(hit.Y, 356, 364);
            // Xr and Yr are measured from the area's corner, so a hit at x 640 gives Xr 440.
            Assert.Equal(hit.X - 200, hit.Xr);
            Assert.Equal(hit.Y - 100, hit.Yr);

            Assert.Null(Detect());
            // A spot at (1100, 650) lies outside the area and is not reported.
            Assert.Null(Detect((new Point(1100, 650), Color.White, 9)));
        }

        [Fact]
        public void DetectionArea_StaysInTheFrame_ReportsEveryChange_AndIsSavedInTheSettings()
        {
            LtsDetectionArea area = LtsDetection.DetectionArea;
            var sizes = new List<Size>();
            area.OnDetectionAreaChangedEvent += (s, e) => sizes.Add(new Size(e.Width, e.Height));

            // The end before its start on X and the negative start on Y are corrected so the area
            // stays inside the frame. The expected result is 1000 to 1280 by 0 to 250, a 280x250
            // area.
            area.SetDetectionArea(1000, 500, -50, 300);
            Assert.Equal(new[] { 1000, 1280, 0, 250 }, new[] { area.X_From, area.X_To, area.Y_From, area.Y_To });
            area.SaveDetectionArea();
            // A margin of 100 on every side gives 1280 − 200 by 720 − 200, a 1080x520 area at
            // (100, 100).
            area.SetDefaultDetectionArea(100);
            Assert.Equal(new Rectangle(100, 100, 1080, 520), area.AreaRec);
            // Loading the saved area brings back the 280x250 area.
            area.GetSavedDetectionArea();
            Assert.Equal(new Rectangle(1000, 0, 280, 250), area.AreaRec);
            // A new 640x480 resolution resets the area to the whole frame.
            area.SetDetectionArea(new LtsCameraResolution(null, "640x480", 640, 480, 40));
            area.AreaRec = new Rectangle(600, 400, 200, 200);
            // The setter cuts the rectangle at the frame edge: 640 − 600 = 40 wide and 480 − 400 =
            // 80 high.
            Assert.Equal(new Rectangle(600, 400, 40, 80), area.AreaRec);

            // Each of the five changes raised the event exactly once, in order.
            Assert.Equal(new[] { new Size(280, 250), new Size(1080, 520), new Size(280, 250), new Size(640, 480), new Size(40, 80) }, sizes);
            // Saving the area also writes its width into DetectionAreaWidth.
            Assert.Equal(280, LtsParameters.GetParam(AppParametersEnum.DetectionAreaWidth).ValueInt());
        }

        [Fact]
        public void Sensitivity_SetThroughTheCamera_IsTheLuminosityThresholdOfTheRunningDetection()
        {
            // The camera is used only to change sensitivity, so it gets no device arguments.
            var camera = new LtsCamera(null, null);
            var grey = (new Point(400, 300), Color.FromArgb(150, 150, 150), 9);
            using (Bitmap frame = Frame(grey))
            {
                // The brightest value in the frame is the spot's 150.
                Assert.Equal(150, LtsDetection.GetMaxSensitivity(frame));
            }

            // Sensitivity 70 sets the threshold above the spot's brightness of 150, and 50 sets it
            // below, so only the second detection succeeds.
            camera.ChangeDetectionSensitivity(70);
            Assert.Null(Detect(grey));
            camera.ChangeDetectionSensitivity(50);
            Assert.NotNull(Detect(grey));
        }

        [Fact]
        public void BrightnessAlgorithm_FindsOnlyNearWhiteLight()
        {
            // A threshold of 100 is low enough for the (250,250,250) spot by luminosity. Only the
            // Brightness algorithm rejects it, and it still accepts pure white.
            LtsDetection.DetectionArea.DetectionThreshold = 100;
            LtsDetection.DetectionSettings.detectionType = LtsDetectionAlgorithmEnum.Brightness;

            Assert.Equal(LtsDetectionAlgorithmEnum.Brightness, LtsDetection.DetectionSettings.DetectionAlgorithm);
            Assert.Null(Detect((new Point(400, 300), Color.FromArgb(250, 250, 250), 9)));
            Assert.NotNull(Detect((new Point(400, 300), Color.White, 9)));
        }

        [Fact]
        public void DetectionMode_SetsTheSamplingStep()
        {
            // A single pixel at odd coordinates can fall between the sampled pixels.
            var dot = (new Point(641, 361), Color.White, 1);

            // Good mode must miss the lone pixel and Precise mode must find it.
            LtsDetection.SetDetectionMode(enmDetectionMode.Good);
            Assert.Null(Detect(dot));
            LtsDetection.SetDetectionMode(enmDetectionMode.Precise);
            Assert.NotNull(Detect(dot));
        }

        [Fact]
        public void LightInAFalseDetectionZone_IsIgnored_UntilTheZonesAreRemoved()
        {
            // The zone covers x 280 to 320 and y 180 to 220, which contains the lamp at (300,
            // 200).
            LtsDetection.FalseDetectionTargets.Add(new LtsFalseDetectionTarget(280, 180, 40, 40));
            var lamp = (new Point(300, 200), Color.White, 9);
            var laser = (new Point(640, 500), Color.White, 9);

            // With the zone in place, only the laser at y 500 is reported, and the lamp alone
            // gives nothing.
            Assert.InRange(Detect(lamp, laser).Y, 496, 504);
            Assert.Null(Detect(lamp));
            LtsDetection.RemoveAllFalseDetectionPoints();
            // Once the zones are removed, the lamp at y 200 is the spot reported.
            Assert.InRange(Detect(lamp, laser).Y, 196, 204);
        }
    }
}
