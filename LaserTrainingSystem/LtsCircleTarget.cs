/*
 * Circle-shaped target defined by a centre point (TargetLocation) and an integer radius. Hit
 * checks and inside tests compare the Euclidean distance from the centre with the radius, and only
 * CheckHit counts the hit. Drawing maps the circle to a zoomed bounding box, and a resize on
 * either axis changes the same radius, which never drops below 10. In the serialized target string
 * its special data is the radius, which the string constructor parses back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;


namespace LaserTrainingSystem
{
    public class LtsCircleTarget : LtsCustomTarget
    {
        private int mRadius;

        public int TargetRadius { get { return mRadius; } set { mRadius = value; } }
     

        public LtsCircleTarget(int locationX, int locationY, int radius) : base("Target C", TargetShapeEnum.Circle)
        {
            TargetLocation = new Point(locationX, locationY);
            TargetRadius = radius;
        }

        /// <summary>
        /// Used by FromTargetString, where specialData is the radius text. int.Parse either returns
        /// a value or throws FormatException, so the starting value of 10 never survives.
        /// </summary>
        public LtsCircleTarget(int locationX, int locationY, string specialData) : base("Target C", TargetShapeEnum.Circle)
        {
            int rds = 10;
            rds = int.Parse(specialData);
            
            TargetLocation = new Point(locationX, locationY);
            TargetRadius = rds;
        }

        /// <summary>
        /// The base copy constructor copies location, size, strength, hit value and sounds. The
        /// radius lives only in this class, so it is copied here.
        /// </summary>
        protected LtsCircleTarget(LtsCircleTarget copyThis) : base(copyThis)
        {
            TargetRadius = copyThis.TargetRadius;
        }
       
        public override LtsCustomTarget Clone()
        {
            return new LtsCircleTarget(this);
        }

        public override void DrawTarget(Graphics g, float zoomX, float zoomY)
        {
            Rectangle drawRec = DisplayAreaRec(zoomX, zoomY);
            // Editing or Selected takes precedence over Destroyed for the fill, and the outline is
            // drawn in every state.
            if (Editing || Selected)
            {
                g.FillEllipse(LtsParameters.TargetEditBrush, drawRec);
            }
            else if (Destroyed)
            {
                g.FillEllipse(LtsParameters.TargetDestroyedBrush, drawRec);
            }
            g.DrawEllipse(LtsParameters.TargetPen, drawRec);
        }
      
        /// <summary>
        /// A point counts when its distance from the centre is at most the radius, so the boundary
        /// is included. Example: centre (100,100), radius 20 and point (112,116) give dx 12, dy 16
        /// and a distance of exactly 20, which is a hit. A destroyed target returns false with
        /// NoHit without testing.
        /// </summary>
        public override bool CheckHit(Point pf, out TargetHitStatusEnum hitStatus)
        {
            bool res = false;
            hitStatus = TargetHitStatusEnum.NoHit;
           
            if (!Destroyed)
            {
                if (Math.Sqrt(((pf.X - TargetLocation.X) * (pf.X - TargetLocation.X) + ((pf.Y - TargetLocation.Y) * (pf.Y - TargetLocation.Y)))) <= mRadius)
                {
                    TargetHit();
                    res = true;
                }

                // The status is read after TargetHit has run, so the hit that reaches Strength
                // reports HitAndDestroyed rather than Hit.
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

        /// <summary>
        /// Both width and height are scaled by zoomX, so a circle stays round even when zoomX and
        /// zoomY differ, and it is centred on the zoomed centre. Example: centre (100,100), radius
        /// 20, zoom 2 gives (160,160,80,80).
        /// </summary>
        public override Rectangle DisplayAreaRec(float zoomX, float zoomY)
        {
            return new Rectangle((int)((TargetLocation.X - mRadius) * zoomX), (int)(TargetLocation.Y * zoomY - mRadius * zoomX), (int)(mRadius * 2 * zoomX), (int)(mRadius * 2 * zoomX));
        }

        /// <summary>
        /// Uses the same distance test as CheckHit but never touches the hit counter or the
        /// Destroyed flag.
        /// </summary>
        public override bool IsInsideTarget(Point pf)
        {
            if (Math.Sqrt(((pf.X - TargetLocation.X) * (pf.X - TargetLocation.X) + ((pf.Y - TargetLocation.Y) * (pf.Y - TargetLocation.Y)))) <= mRadius)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The radius is the shape-specific field that the circle string constructor reads back.
        /// </summary>
        public override string TargetString()
        {
            return base.TargetStringCommon("C", TargetRadius.ToString());
        }

        /// <summary>
        /// Both axes resize the single radius, and any change that would leave it below 10 is
        /// ignored. Example: radius 12 with value -3 would give 9, so the radius stays 12.
        /// </summary>
        public override void ResizeY(int value)
        {
            if (mRadius + value < 10)
                return;

            mRadius += value;
        }

        public override void ResizeX(int value)
        {
            if (mRadius + value < 10)
                return;

            mRadius += value;
        }
    }
    
}
