using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    public class TargetLayer : PictureBox
    {
        public TargetLayer() : base()
        {
            Location = new Point(0, 0);
            Size = new Size(10, 10);
        }
        public void DrawLaserPoint(LaserHitPoint lp, Graphics g)
        {
            var size = LtsParameters.LaserHitRadius;

            g.DrawEllipse(LtsParameters.LaserHitPen, lp.X - size, lp.Y - size, 2 * size, 2 * size);

            if (LtsParameters.LaserHitFilled)
                g.FillEllipse(LtsParameters.LaserHitBrush, lp.X - size, lp.Y - size, 2 * size, 2 * size);
        }
    }
}
