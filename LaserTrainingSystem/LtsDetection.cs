using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace LaserTrainingSystem
{
    /// <summary>
    /// Laser detection used by the cameras and the program: one detection area, one set of
    /// settings and one detection system shared by all callers.
    /// </summary>
    public static class LtsDetection
    {
        public static LtsDetectionArea DetectionArea { get; } = new LtsDetectionArea();

        /// <summary>
        /// The settings the running detection uses (algorithm, sensitivity, DetectionSettingsFrm).
        /// </summary>
        public static LtsDetectionSettings DetectionSettings { get; } = new LtsDetectionSettings(DetectionArea, LtsDetectionAlgorithmEnum.ByLuminosity);

        /// <summary>
        /// Zones of the frame whose light is never taken for the laser.
        /// </summary>
        public static List<LtsFalseDetectionTarget> FalseDetectionTargets { get; } = new List<LtsFalseDetectionTarget>();

        private static LtsDetectionSystem mDetectionSystem = new LtsDetectionSystem(DetectionSettings);

        /// <summary>
        /// Called with the first frame of a camera: the area becomes that whole frame.
        /// </summary>
        public static void InitDetection(Bitmap firstFrame)
        {
            DetectionArea.SetFrameSize(firstFrame.Width, firstFrame.Height);
        }

        /// <summary>
        /// Searches the detection area of the frame; the false-detection zones are blanked in the
        /// frame first. A hit has X/Y in frame pixels and Xr/Yr from the area's origin.
        /// </summary>
        public static bool DetectLaser(long frameId, Bitmap frame, out LaserHitPoint hitPoint)
        {
            LtsFalseDetectionTarget[] zones = FalseDetectionTargets.ToArray();
            if (zones.Length > 0)
            {
                using (Graphics g = Graphics.FromImage(frame))
                {
                    foreach (var zone in zones)
                    {
                        g.FillRectangle(Brushes.Black, zone.TargetRectangle);
                    }
                }
            }

            BitmapData bmpData = frame.LockBits(new Rectangle(0, 0, frame.Width, frame.Height), ImageLockMode.ReadOnly, frame.PixelFormat);
            bool detected;
            try
            {
                detected = mDetectionSystem.DetectLaser(frameId, bmpData, DetectionArea, Image.GetPixelFormatSize(frame.PixelFormat) / 8, out hitPoint);
            }
            finally
            {
                frame.UnlockBits(bmpData);
            }

            if (detected)
            {
                hitPoint.Xr = hitPoint.X - DetectionArea.X_From;
                hitPoint.Yr = hitPoint.Y - DetectionArea.Y_From;
            }
            return detected;
        }

        public static void SetDetectionMode(enmDetectionMode mode)
        {
            int step = 1;
            switch (mode)
            {
                case enmDetectionMode.Precise: step = 1; break;
                case enmDetectionMode.VeryGood: step = 2; break;
                case enmDetectionMode.Good: step = 3; break;
            }
            DetectionArea.StepX = step;
            DetectionArea.StepY = step;
        }

        /// <summary>
        /// The highest luminosity (0..255) in the detection area of the frame.
        /// </summary>
        public static int GetMaxSensitivity(Bitmap frame)
        {
            Rectangle area = Rectangle.Intersect(DetectionArea.AreaRec, new Rectangle(0, 0, frame.Width, frame.Height));
            BitmapData bmpData = frame.LockBits(new Rectangle(0, 0, frame.Width, frame.Height), ImageLockMode.ReadOnly, frame.PixelFormat);
            byte[] pixels = new byte[bmpData.Stride * frame.Height];
            Marshal.Copy(bmpData.Scan0, pixels, 0, pixels.Length);
            frame.UnlockBits(bmpData);

            int pxlBytes = Image.GetPixelFormatSize(frame.PixelFormat) / 8;
            double max = 0;
            for (int y = area.Top; y < area.Bottom; y += DetectionArea.StepY)
            {
                for (int x = area.Left; x < area.Right; x += DetectionArea.StepX)
                {
                    int i = y * bmpData.Stride + x * pxlBytes;
                    double lum = 0.2126 * pixels[i + 2] + 0.7152 * pixels[i + 1] + 0.0722 * pixels[i];
                    if (lum > max) max = lum;
                }
            }
            return (int)max;
        }

        public static void RemoveAllFalseDetectionPoints()
        {
            FalseDetectionTargets.Clear();
        }
    }
}
