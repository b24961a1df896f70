/*
 * Polygon-shaped target defined by an array of points, with a GraphicsPath built from them for hit
 * and inside tests. Each move shifts every point and rebuilds the path, and that rebuild also
 * resets CenterPoint to the middle of the points' bounding box. Drawing uses a separately scaled
 * path built on each call. In the serialized string the points are written as "[x;y]:" items,
 * which the string constructor parses back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;


namespace LaserTrainingSystem
{
    public class LtsPolygonTarget : LtsCustomTarget
    {
        private Point[] mPolygonPoints;

        public Point[] PolygonPoints { get { return mPolygonPoints; } set { mPolygonPoints = value; } }

        public GraphicsPath PolygonPath { set; get; }


        public LtsPolygonTarget(List<Point> points) : base("Target P", TargetShapeEnum.Polygon)
        {
            CreatePolygon(points);
        }

        /// <summary>
        /// Splitting on ':' with RemoveEmptyEntries drops the empty piece after the trailing colon
        /// that TargetString writes. For example, "[10;20]:[30;20]:[20;40]:" yields three points.
        /// </summary>
        public LtsPolygonTarget(string specialData) : base("Target P", TargetShapeEnum.Polygon)
        {
            List<Point> pPoints = GetPolygonPointsFromString(specialData.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries));
            CreatePolygon(pPoints);
        }

        private void CreatePolygon(List<Point> polyPoints)
        {
            PolygonPoints = polyPoints.ToArray();
            UpdatePolygonPath();
        }



        /// <summary>
        /// Disposes the previous path before replacing it. An empty point array leaves an empty
        /// path, but the centre calculation that follows still reads the first point.
        /// </summary>
        private void UpdatePolygonPath()
        {
            if (PolygonPath != null)
                PolygonPath.Dispose();

            PolygonPath = null;
            PolygonPath = new GraphicsPath();

            if (PolygonPoints.Count() > 0)
                PolygonPath.AddPolygon(PolygonPoints);

            // Inside this class this call binds to the private bounding-box SetCenterPoint, not
            // the base one. It therefore overwrites the CenterPoint that the base move methods set
            // from mLocation.
            SetCenterPoint();
        }

        /// <summary>
        /// The points are copied into a new array and a new path is built, so disposing or moving
        /// one polygon does not affect its clone. The base copy has already set TargetLocation,
        /// which put CenterPoint at that location, so CenterPoint is copied afterwards.
        /// </summary>
        protected LtsPolygonTarget(LtsPolygonTarget copyThis) : base(copyThis)
        {
            PolygonPoints = new Point[copyThis.PolygonPoints.Length];
            for (int i = 0; i < PolygonPoints.Length; i++)
            {
                PolygonPoints[i] = new Point(copyThis.PolygonPoints[i].X, copyThis.PolygonPoints[i].Y);
            }

            PolygonPath = new GraphicsPath();
            PolygonPath.AddPolygon(PolygonPoints);
            CenterPoint = copyThis.CenterPoint;
        }

        /// <summary>
        /// Needs at least one point, because PolygonPoints[0] is read unconditionally. Example:
        /// points (10,20), (30,20) and (20,40) give a bounding box of 10..30 by 20..40 and a centre
        /// of (20,30), with integer division truncating odd sums.
        /// </summary>
        private void SetCenterPoint()
        {
            int maxX = PolygonPoints[0].X;
            int minX = PolygonPoints[0].X;
            int maxY = PolygonPoints[0].Y;
            int minY = PolygonPoints[0].Y;
            foreach (var point in PolygonPoints)
            {
                if (point.X > maxX)
                    maxX = point.X;
                if (point.X < minX)
                    minX = point.X;

                if (point.Y > maxY)
                    maxY = point.Y;
                if (point.Y < minY)
                    minY = point.Y;
            }

            CenterPoint = new Point((maxX + minX) / 2, (maxY + minY) / 2);
        }

        public override LtsCustomTarget Clone()
        {
            return new LtsPolygonTarget(this);
        }


        /// <summary>
        /// Shifts the whole polygon so that its bounding-box centre lands on newLoc. Example: a
        /// centre of (50,50) and newLoc (80,40) move it by +30 and -10.
        /// </summary>
        public override void MoveTarget(Point newLoc)
        {
            int xNewLoc = newLoc.X - CenterPoint.X;
            int yNewLoc = newLoc.Y - CenterPoint.Y;
            MoveHor(xNewLoc);
            MoveVert(yNewLoc);
        }

        /// <summary>
        /// Each item has its brackets stripped and is split on ';'. An item without two integer
        /// parts makes indexing or int.Parse throw.
        /// </summary>
        private static List<Point> GetPolygonPointsFromString(string[] polystring)
        {

            List<Point> res = new List<Point>();

            foreach (var point in polystring)
            {
                string[] xy = point.Replace("[", "").Replace("]", "").Split(';');
                Point p = new Point(int.Parse(xy[0]), int.Parse(xy[1]));
                res.Add(p);
            }

            return res;
        }

        /// <summary>
        /// Scales both axes by the single factor given. The caller owns the returned path and must
        /// dispose it, as DrawTarget does.
        /// </summary>
        public GraphicsPath PolygonPathZoom(float zoomXY)
        {

            GraphicsPath pth = new GraphicsPath();
            int cnt = PolygonPoints.Count();
            Point[] plgPoints = new Point[cnt];

            cnt = 0;
            foreach (var pnt in PolygonPoints)
            {
                plgPoints[cnt] = new Point((int)(pnt.X * zoomXY), (int)(pnt.Y * zoomXY));
                cnt++;
            }

            pth.AddPolygon(plgPoints);
            return pth;
        }

        public override void DrawTarget(Graphics g, float zoomX, float zoomY)
        {
            // Only zoomX is used, so the polygon keeps its proportions when the X and Y zoom
            // differ, as the circle does.
            GraphicsPath gPath = PolygonPathZoom(zoomX);

            if (Editing || Selected)
            {
                g.FillPath(LtsParameters.TargetEditBrush, gPath);
            }
            else if (Destroyed)
            {
                g.FillPath(LtsParameters.TargetDestroyedBrush, gPath);
            }
            g.DrawPath(LtsParameters.TargetPen, gPath);
            gPath.Dispose();


        }

        /// <summary>
        /// The base call moves mLocation, and the point shift and path rebuild follow. Each axis
        /// rebuilds the path, so MoveTarget builds it twice.
        /// </summary>
        public override void MoveHor(int value)
        {
            base.MoveHor(value);

            int cnt = PolygonPoints.Count();

            for (int i = 0; i < cnt; i++)
            {
                Point p = PolygonPoints[i];
                PolygonPoints[i] = new Point(p.X + value, p.Y);
            }
            UpdatePolygonPath();
        }

        public override void MoveVert(int value)
        {
            base.MoveVert(value);

            int cnt = PolygonPoints.Count();

            for (int i = 0; i < cnt; i++)
            {
                Point p = PolygonPoints[i];
                PolygonPoints[i] = new Point(p.X, p.Y + value);
            }
            UpdatePolygonPath();
        }
       
        public override bool CheckHit(Point pf, out TargetHitStatusEnum hitStatus)
        {
            bool res = false;
            hitStatus = TargetHitStatusEnum.NoHit;
            
            if (!Destroyed)
            {
                // GraphicsPath.IsVisible tests whether the point falls inside the filled polygon
                // path.
                if (PolygonPath.IsVisible(pf))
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

        /// <summary>
        /// Every point is followed by ':', which leaves a trailing separator that the string
        /// constructor discards.
        /// </summary>
        public override string TargetString()
        {
            string pPoints = string.Empty;
            if (PolygonPoints != null)
            {
                foreach (var pp in PolygonPoints)
                {
                    pPoints += string.Format("[{0};{1}]:", pp.X, pp.Y);
                }
            }
            return TargetStringCommon("P", pPoints);
        }

        public override bool IsInsideTarget(Point pf)
        {
            return PolygonPath.IsVisible(pf);
        }
    }
}
