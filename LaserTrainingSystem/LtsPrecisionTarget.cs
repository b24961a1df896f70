/*
 * Target backed by image data, with a physical size in millimetres and a list of recorded hit
 * points. It keeps the base class's hit testing, drawing and resizing, so CheckHit always reports
 * no hit and DrawTarget draws nothing. Its serialized special data is the size in millimetres, and
 * FromTargetString rebuilds it with no image.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LaserTrainingSystem
{
    public class LtsPrecisionTarget : LtsCustomTarget
    {

        public byte[] TargetImage;
        /// <summary>
        /// Reads TargetImage.Length, so it throws when the image array is null, which is how
        /// FromTargetString creates the target.
        /// </summary>
        public long TargetImageSize { get { return TargetImage.Length; } }

        public float OriginalSizeInMillimeters { set; get; } = 500f;

        public List<LaserHitPoint> TargetHits = new List<LaserHitPoint>();


        public LtsPrecisionTarget(byte[] targetImage, Point location) : base("Target PT", TargetShapeEnum.Precision)
        {
            TargetImage = targetImage;
            TargetLocation = location;

            // mSize is still at its default empty value here, so the rectangle starts at the
            // location with zero width and height.
            TargetRectangle = new System.Drawing.Rectangle(TargetLocation, mSize);
        }

        public LtsPrecisionTarget(byte[] targetImage, Point location, string specialData) : base("Target PT", TargetShapeEnum.Precision)
        {
            TargetImage = targetImage;
            TargetLocation = location;
            TargetRectangle = new Rectangle(TargetLocation, mSize);

            int mmSize = 500;
            // Only whole numbers parse. Any text that int.TryParse rejects falls back to 500.
            if (!int.TryParse(specialData, out mmSize))
                mmSize = 500;

            OriginalSizeInMillimeters = mmSize;
        }

        public override LtsCustomTarget Clone()
        {
            return null;
        }

        /// <summary>
        /// Recalibrate Hit Points if image is resized
        /// </summary>
        public void ReCalibrateHits()
        {
            foreach (var h in TargetHits)
            {
                h.CalibrateHitPoint();
            }
        }

        /// <summary>
        /// The location is scaled on each axis separately. Example: (100,40) with zoom 1.5 and 2
        /// gives (150,80), with the cast truncating fractions.
        /// </summary>
        public Point GetTargetLocation(float zoomX, float zoomY)
        {
            return new Point((int)(TargetLocation.X * zoomX), (int)(TargetLocation.Y * zoomY));
        }

        public override string TargetString()
        {
            // Whole-number sizes round-trip through the parser. A fractional value is written with
            // its decimals and then falls back to 500 when read.
            return TargetStringCommon("PT", OriginalSizeInMillimeters.ToString());
        }
       
    }
}
