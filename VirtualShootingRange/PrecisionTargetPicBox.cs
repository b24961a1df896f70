using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    public class PrecisionTargetPicBox : PictureBox
    {
        /// <summary>
        /// Bounds in parent coordinates. Must be rebuilt after any move or resize, or hit tests and
        /// markers will use stale bounds.
        /// </summary>
        private Rectangle TargetArea;
        private double mAspectRatio = 1;
        private Size mImageSize = new Size(1,1);
        /// <summary>
        /// Hits are stored as fractions of the target size, so they still line up after the target
        /// is resized.
        /// </summary>
        private List<PointF> TargetHits = new List<PointF>();
        double mDistance = 5;

        /// <summary>
        /// Decodes the target image bytes. The copy into a new Bitmap, made while the MemoryStream
        /// is open, lets the image outlive the stream, which GDI+ would otherwise need to keep open.
        /// </summary>
        public PrecisionTargetPicBox(LtsPrecisionTarget pt) : base()
        {
            Image img = null;
            using (var ms = new MemoryStream(pt.TargetImage))
            using (var src = Image.FromStream(ms))
            {
                img = new Bitmap(src);
            }
            mImageSize = new Size(img.Width, img.Height);
            SizeMode = PictureBoxSizeMode.StretchImage;
            // Width over height, e.g. 400x300 gives 1.333.
            mAspectRatio = (double)mImageSize.Width / (double)mImageSize.Height;
            this.Image = (Bitmap)img.Clone();
            img.Dispose();

            // Hits are redrawn on every paint, so markers survive Refresh calls.
            this.Paint += PrecisionTargetPicBox_Paint;
            
        }

        private void PrecisionTargetPicBox_Paint(object sender, PaintEventArgs e)
        {
            DrawHitPoints(e.Graphics);
        }

        public void RefreshPrecisionTarget()
        {
            this.Refresh();            
        }

        /// <summary>
        /// Example: a 400x300 image with parentWidth 1000 and pct 0.5 becomes 500x375. A 300x600
        /// image with parentHeight 800 becomes 200x400.
        /// </summary>
        public void SetDefaultSize(int parentWidth, int parentHeight, float pct)
        {
            //size the target according to aspect ratio and the bounds of the parent
            //if the image is wider than it is tall, size the width to the parent width
            var newSize = new Size(1, 1);
            if (mImageSize.Width >= mImageSize.Height)
            {
                var newW = (int)(parentWidth * pct);
                var newH = (int)(newW / mAspectRatio);
                newSize = new Size(newW, newH);
            }

            //if the image is taller then it is wider, size the height to the parent  height
            else if (mImageSize.Height > mImageSize.Width)
            {
                var tmpAR = (double)mImageSize.Height / (double)mImageSize.Width;
                var newH = (int)(parentHeight * pct);
                var newW = (int)(newH / tmpAR);
                newSize = new Size(newW, newH);
            }

            this.Size = newSize;
            TargetArea = new Rectangle(this.Location, this.Size);
        }

        /// <summary>
        /// Only the width is given; the height follows the aspect ratio. Example: 500x375 to width
        /// 250 gives 250x187 and Left += 125. Any anchor other than 0-2 keeps the top-left corner
        /// fixed.
        /// </summary>
        public void ChangeSizeByDistance(int width, int anchor, double distance)
        {
            Size originalSize = this.Size;
            mDistance = distance;
            var newW = width;
            var newH = (int)(newW / mAspectRatio);
            this.Size = new Size(newW, newH);
            //Location
            if (anchor == 0) // top
            {
                this.Left += (originalSize.Width - this.Width) / 2;

            }
            else if (anchor == 1) // center
            {
                this.Left += (originalSize.Width - this.Width) / 2;
                this.Top += (originalSize.Height - this.Height) / 2;
            }
            else if (anchor == 2) //bottom
            {
                this.Left += (originalSize.Width - this.Width) / 2;
                this.Top += (originalSize.Height - this.Height);
            }
            TargetArea = new Rectangle(this.Location, this.Size);

            this.Refresh();
        }

        public void ClearHits()
        {
            TargetHits.Clear();
            this.Refresh();
        }

        public void UpdateTargetArea()
        {
            TargetArea = new Rectangle(this.Location, this.Size);
        }
        
        /// <summary>
        /// hp is in parent coordinates. Example: area (100,50,200,100) and hit (150,100) give
        /// (0.25,0.5). On a miss, tp is (0,0).
        /// </summary>
        public bool IsHit(Point hp, out PointF tp)
        {
            tp = new PointF(0, 0);
            if (TargetArea.Contains(hp))
            {
                var x = hp.X - TargetArea.Left;
                var y = hp.Y - TargetArea.Top;
                tp = new PointF((float)x / (float)TargetArea.Width, (float)y / (float)TargetArea.Height);                
                TargetHits.Add(tp);
                // Draws the new marker at once. The Paint handler redraws it later.
                using (var g = this.CreateGraphics())
                    DrawHitPoint(tp, g);

                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Replaces all stored hits. Unlike IsHit there is no bounds check, so fractions can fall
        /// outside 0..1.
        /// </summary>
        public void ReCalibrateHits(List<LaserHitPoint> hits, float zoomX, float zoomY)
        {
            
            TargetHits.Clear();
            foreach (var p in hits)
            {
                //calc the training point on the scaled training image
                var xs = (int)(p.XrC * zoomX);
                var ys = (int)(p.YrC * zoomY);
                //calc the training point on the pt
                var x = xs - TargetArea.Left;
                var y = ys - TargetArea.Top;
                var tp = new PointF((float)x / (float)TargetArea.Width, (float)y / (float)TargetArea.Height);

                TargetHits.Add(tp);
            }
            this.Refresh();
        }
        public void DrawHitPoints()
        {
            using (var g = this.CreateGraphics())
                DrawHitPoints(g);
        }
        public void DrawHitPoints(Graphics g)
        {
            foreach (var hp in TargetHits)
                DrawHitPoint(hp, g);

        }
        /// <summary>
        /// Multiplies the fractions by the current area size to get control pixels. Beyond a
        /// distance of 10000 the radius shrinks to 0.5.
        /// </summary>
        private void DrawHitPoint(PointF hp, Graphics g)
        {
            var size = LtsParameters.LaserHitRadius;
            if (mDistance > 10000)
                size = 0.5f;

            g.DrawEllipse(LtsParameters.LaserHitPen, hp.X * TargetArea.Width - size, hp.Y * TargetArea.Height - size, 2 * size, 2 * size);

            if (LtsParameters.LaserHitFilled)
                g.FillEllipse(LtsParameters.LaserHitBrush, hp.X * TargetArea.Width - size, hp.Y * TargetArea.Height - size, 2 * size, 2 * size);
        }
    }
    public class PTHits
    {
        public PTHits(float x, float z)
        {
            X = x; Z = z;
        }
        public float X { get; }
        public float Z { get; }
    }
}
