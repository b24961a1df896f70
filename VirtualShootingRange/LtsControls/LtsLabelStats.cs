using System.Drawing;
using System.Windows.Forms;

namespace VirtualShootingRange.LtsControls
{
    /// <summary>
    /// Statistics label: it shows its value on the program's label background from the start;
    /// SetStatus keeps that background when the value is OK and shows a warning colour when it is
    /// not. Border is the width of a frame drawn inside the label, 0 for none.
    /// </summary>
    public class LtsLabelStats : Label
    {
        private int mBorder = 0;

        public int Border
        {
            get { return mBorder; }
            set
            {
                mBorder = value;
                Invalidate();
            }
        }

        public void SetStatus(bool ok)
        {
            BackColor = ok ? TelmelinGlobal.LabelBkgColor : Color.DarkRed;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SetStatus(true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mBorder > 0)
            {
                using (Pen pen = new Pen(ForeColor, mBorder))
                {
                    e.Graphics.DrawRectangle(pen, mBorder / 2f, mBorder / 2f, Width - mBorder, Height - mBorder);
                }
            }
        }
    }
}
