namespace LaserTrainingSystem
{
    public class LaserHitPointF
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Xr { get; set; }
        public float Yr { get; set; }
        public long FrameId { get; set; }

        private byte mR;
        private byte mG;
        private byte mB;

        public bool CreatedInDebug = false;

        /// <summary>
        /// Laser Hit point for hit calculation in float
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        public LaserHitPointF(long frameID, double x, double y, byte r, byte g, byte b)
        {
            FrameId = frameID;
            X = (float)x;
            Y = (float)y;
            mR = r;
            mG = g;
            mB = b;
        }
    }

    public class LaserHitPoint
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int XC { get; set; }
        public int YC { get; set; }
        public int Xr { get; set; }
        public int Yr { get; set; }
        public int XrC { get; set; }
        public int YrC { get; set; }

        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public long FrameId { get; set; }
        private byte mR;
        private byte mG;
        private byte mB;

        public bool CreatedInDebug = false;

        /// <summary>
        /// Laser Hit point for hit calculation
        /// same thing as LaserHitPointF but with integers
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public LaserHitPoint(double x, double y)
        {
            // FrameId -1 marks a point that did not come from a camera frame.
            FrameId = -1;
            X = (int)x;
            Y = (int)y;
            mR = 0;
            mG = 0;
            mB = 0;
        }

        /// <summary>
        /// Laser Hit point for hit calculation
        /// same thing as LaserHitPointF but with integers
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        public LaserHitPoint(long frameID, double x, double y, byte r, byte g, byte b)
        {
            FrameId = frameID;
            X = (int)x;
            Y = (int)y;
            mR = r;
            mG = g;
            mB = b;
        }

        /// <summary>
        /// calibrating the hit point 
        /// </summary>
        public void CalibrateHitPoint()
        {
            // Takes the current global calibration each time it is called, so a point calibrated
            // earlier does not follow later calibration changes.
            OffsetX = (int)LtsCalibration.OffsetX;
            OffsetY = (int)LtsCalibration.OffsetY;

            XC = X + OffsetX;
            YC = Y + OffsetY;
            // Xr and Yr are never set by either constructor, so unless a caller assigns them they
            // are 0 and XrC and YrC equal the offsets alone.
            XrC = Xr + OffsetX;
            YrC = Yr + OffsetY;
        }

        /// <summary>
        /// returns a copy of the hitpoint with the same position and offsets
        /// </summary>
        /// <param name="zoomX"></param>
        /// <param name="zoomY"></param>
        /// <returns></returns>
        public LaserHitPoint GetHitPointByZoomArea(float zoomX, float zoomY)
        {
            // zoomX and zoomY are not used. The copy keeps the frame, position, colour and
            // offsets, but the C fields and Xr and Yr start at 0 again, so call CalibrateHitPoint
            // on it if those are needed.
            return new LaserHitPoint(this.FrameId, X, Y, mR, mG, mB) { OffsetY = this.OffsetY, OffsetX = this.OffsetX,
                X = X, Y = Y};
        }
    }
}
