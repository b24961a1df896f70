/*
 * Plain rectangular target whose TargetRectangle, built from location and size, drives drawing,
 * hit counting and inside tests. A move takes a centre point and converts it into a top-left
 * corner, and a resize changes width or height independently, never below 10. Its serialized
 * special data is the placeholder "na", since the size fields already describe it.
 */
using System;
using System.Drawing;
using System.Linq;

namespace LaserTrainingSystem
{
    public class LtsRectangleTarget : LtsCustomTarget
    {
        public LtsRectangleTarget(int locationX, int locationY, int width, int height) : base("Target R", TargetShapeEnum.Rectangle)
        {
            TargetLocation = new Point(locationX, locationY);
            mSize = new System.Drawing.Size(width, height);
            TargetRectangle = new System.Drawing.Rectangle(TargetLocation, mSize);
        }

        /// <summary>
        /// The base copy sets location and size but not TargetRectangle, so the rectangle is copied
        /// explicitly.
        /// </summary>
        protected LtsRectangleTarget(LtsRectangleTarget copyThis) : base(copyThis)
        {
            TargetRectangle = copyThis.TargetRectangle;
        }
        public override LtsCustomTarget Clone()
        {
            return new LtsRectangleTarget(this);
        }

        /// <summary>
        /// Converts the requested centre into a top-left corner. Example: a 40x20 rectangle moved
        /// to (100,100) is placed at (80,90).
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
            g.DrawRectangle(LtsParameters.TargetPen, drawRec);
        }

        /// <summary>
        /// Containment follows Rectangle.Contains, so the right and bottom edges are outside. The
        /// status is read after TargetHit, so the destroying hit reports HitAndDestroyed, and an
        /// already destroyed target returns false with NoHit.
        /// </summary>
        public override bool CheckHit(Point pf, out TargetHitStatusEnum hitStatus)
        {
            bool res = false;
            hitStatus = TargetHitStatusEnum.NoHit;
            if (!Destroyed)
            {
                if (TargetRectangle.Contains(pf))
                { 
                    TargetHit();
                    res = true;
                }

                if (res && !Destroyed)
                {
                    hitStatus = TargetHitStatusEnum.Hit;
                }
                else if (res && Destroyed)
                {
                    hitStatus = TargetHitStatusEnum.HitAndDestroyed;
                }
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
        /// Changes that would leave the width below 10 are ignored. The rectangle is rebuilt
        /// because it does not follow mSize automatically.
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
