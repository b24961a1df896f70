/*
 * Rectangular area marked as a false-detection zone. It shares the geometry and resize rules of
 * the plain rectangle target but always outlines in red. CheckFalseHit tests containment without
 * counting hits, and because the base CheckHit is kept, normal hit checks against it always report
 * no hit. Its serialized form uses the rectangle shape code, so FromTargetString rebuilds it as an
 * LtsRectangleTarget.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LaserTrainingSystem
{
    public class LtsFalseDetectionTarget : LtsCustomTarget
    {
        public LtsFalseDetectionTarget(int locationX, int locationY, int width, int height) : base("Target FD", TargetShapeEnum.Rectangle)
        {
            TargetLocation = new Point(locationX, locationY);
            mSize = new System.Drawing.Size(width, height);
            TargetRectangle = new System.Drawing.Rectangle(TargetLocation, mSize);
        }

        /// <summary>
        /// The base copy sets location and size but not TargetRectangle, so the rectangle is copied
        /// here.
        /// </summary>
        protected LtsFalseDetectionTarget(LtsFalseDetectionTarget copyThis) : base(copyThis)
        {
            TargetRectangle = copyThis.TargetRectangle;
        }
        public override LtsCustomTarget Clone()
        {
            return new LtsFalseDetectionTarget(this);
        }
       
        /// <summary>
        /// Treats newLoc as the new centre. Example: a 40x20 zone moved to (100,100) gets its
        /// top-left corner at (80,90).
        /// </summary>
        public override void MoveTarget(Point newLoc)
        {
            int xNewLoc = newLoc.X - TargetSize.Width / 2;
            int yNewLoc = newLoc.Y - TargetSize.Height / 2;
            base.MoveTarget(new Point(xNewLoc, yNewLoc));
        }

        public override void DrawTarget(Graphics g, float zoomX, float zoomY)
        {
            Rectangle drawRec = DisplayAreaRec(zoomX, zoomY);
            if (Editing || Selected)
            {
                g.FillRectangle(LtsParameters.TargetEditBrush, drawRec);
            }
            else if (Destroyed)
            {
                g.FillRectangle(LtsParameters.TargetDestroyedBrush, drawRec);
            }

            Pen pe = Pens.Red;
            g.DrawRectangle(pe, drawRec);

        }

        /// <summary>
        /// Rectangle.Contains includes the left and top edges but not the right and bottom ones.
        /// For a (0,0,10,10) rectangle, (0,0) is inside and (10,5) is not.
        /// </summary>
        public bool CheckFalseHit(Point pf)
        {
            bool res = false;
            if (TargetRectangle.Contains(pf))
            { 
                res = true;
            }

            return res;

        }

        public override bool IsInsideTarget(Point pf)
        {
            if (TargetRectangle.Contains(pf))
                return true;
            else
                return false;
        }

        public override string TargetString()
        {
            return base.TargetStringCommon("R", "na");
        }

        /// <summary>
        /// Widths below 10 are refused. After each change the rectangle is rebuilt, because
        /// TargetRectangle does not follow mSize by itself.
        /// </summary>
        public override void ResizeX(int value)
        {
            if (mSize.Width + value < 10)
                return;


            mSize.Width += value;
            TargetRectangle = new System.Drawing.Rectangle(TargetLocation, mSize);
        }

        public override void ResizeY(int value)
        {
            if (mSize.Height + value < 10)
                return;

            mSize.Height += value;
            TargetRectangle = new System.Drawing.Rectangle(TargetLocation, mSize);
        }
    }
}
