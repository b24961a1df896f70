/*
 * Process-wide static state: a shared bridge instance, a frame-timing test switch with a per-frame
 * timestamp map, the calibration cross pen and arm length, and the minimum detection area size.
 */
using AlraDor.Bridge;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;



namespace LaserTrainingSystem
{
    public static class LtsGlobal
    {
        public static HiBridge HiBridge = new HiBridge();
        public static bool FrameTimeTest = false;
        public static Dictionary<long, LtsFrameTimeStamp> FrameTimeStamp = new Dictionary<long, LtsFrameTimeStamp>();
        public static int FramesToAvoid = 2;

        public static Pen CalibrationPointBorder = new Pen(new SolidBrush(Color.Yellow), 3);
        /// <summary>
        /// Used as the half-length of each calibration cross arm, in unscaled output pixels.
        /// </summary>
        public static float CalibrationPointSize = 20F;

        public static int DetectionAreaMinWidth = 50;
        public static int DetectionAreaMinHeight = 50;
    }
}
