using System;
using System.Drawing;

namespace LaserTrainingSystem
{
    /// <summary>
    /// The part of the camera frame that is searched for the laser, in frame pixels. It always
    /// lies inside the frame size (the camera resolution or the first frame), because the scan
    /// reads the locked frame through a pointer.
    /// </summary>
    public class LtsDetectionArea
    {
        public event EventHandler<LtsDetectionAreaChangedEventArgs> OnDetectionAreaChangedEvent;

        private Rectangle mAreaRec;
        private Rectangle mFrameRec = new Rectangle(0, 0, 1280, 720);

        public int X_From { get { return mAreaRec.X; } }
        public int X_To { get { return mAreaRec.Right; } }
        public int Y_From { get { return mAreaRec.Y; } }
        public int Y_To { get { return mAreaRec.Bottom; } }
        public int Width { get { return mAreaRec.Width; } }
        public int Height { get { return mAreaRec.Height; } }

        /// <summary>
        /// Sampling steps of the scan, set by the detection mode.
        /// </summary>
        public int StepX { get; set; } = 1;
        public int StepY { get; set; } = 1;

        /// <summary>
        /// Luminosity threshold on the 0..255 scale; the default is the program's 97 % sensitivity.
        /// </summary>
        public int DetectionThreshold { get; set; } = 255 * 97 / 100;

        public Rectangle AreaRec
        {
            get { return mAreaRec; }
            set { SetDetectionArea(value.X, value.Width, value.Y, value.Height); }
        }

        public LtsDetectionArea()
        {
            mAreaRec = mFrameRec;
        }

        public void SetDetectionArea(int x, int width, int y, int height)
        {
            mAreaRec = Rectangle.Intersect(new Rectangle(x, y, width, height), mFrameRec);
            OnDetectionAreaChangedEvent?.Invoke(this, new LtsDetectionAreaChangedEventArgs(Width, Height));
        }

        /// <summary>
        /// The whole frame of the resolution becomes the area.
        /// </summary>
        public void SetDetectionArea(LtsCameraResolution resolution)
        {
            SetFrameSize(resolution.Width, resolution.Height);
        }

        /// <summary>
        /// Sets the frame the area must lie in; the area becomes the whole frame.
        /// </summary>
        internal void SetFrameSize(int width, int height)
        {
            mFrameRec = new Rectangle(0, 0, width, height);
            SetDetectionArea(0, width, 0, height);
        }

        public void SetDefaultDetectionArea(int margin)
        {
            SetDetectionArea(margin, mFrameRec.Width - 2 * margin, margin, mFrameRec.Height - 2 * margin);
        }

        public void SaveDetectionArea()
        {
            LtsParameters.SetParam(AppParametersEnum.DetectionAreaX, X_From);
            LtsParameters.SetParam(AppParametersEnum.DetectionAreaY, Y_From);
            LtsParameters.SetParam(AppParametersEnum.DetectionAreaWidth, Width);
            LtsParameters.SetParam(AppParametersEnum.DetectionAreaHeight, Height);
        }

        /// <summary>
        /// A stored width or height of zero means nothing was saved, and the area stays as it is.
        /// </summary>
        public void GetSavedDetectionArea()
        {
            int width = LtsParameters.GetParam(AppParametersEnum.DetectionAreaWidth).ValueInt();
            int height = LtsParameters.GetParam(AppParametersEnum.DetectionAreaHeight).ValueInt();
            if (width > 0 && height > 0)
            {
                SetDetectionArea(LtsParameters.GetParam(AppParametersEnum.DetectionAreaX).ValueInt(), width,
                    LtsParameters.GetParam(AppParametersEnum.DetectionAreaY).ValueInt(), height);
            }
        }

        /// <summary>
        /// Closed outline of the area scaled to the display.
        /// </summary>
        public PointF[] DisplayPoints(float zoom)
        {
            RectangleF r = DisplayAreaRec(zoom);
            return new PointF[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom),
                new PointF(r.Left, r.Bottom), new PointF(r.Left, r.Top) };
        }

        public RectangleF DisplayAreaRec(float zoom)
        {
            return new RectangleF(X_From * zoom, Y_From * zoom, Width * zoom, Height * zoom);
        }
    }
}
