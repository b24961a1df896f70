using System.Drawing;
using System.Windows.Forms;

namespace VirtualShootingRange.LtsControls
{
    /// <summary>
    /// Statistics label: SetStatus(false) shows the value in the warning colours, SetStatus(true)
    /// brings the label's own colours back. Border is the width of a frame drawn inside the label,
    /// 0 for none.
    /// </summary>
    public class LtsLabelStats : Label
    {
        private int mBorder = 0;
        private bool mStatusOk = true;
        private Color mBackColor;
        private Color mForeColor;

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
            if (ok == mStatusOk) return;
            mStatusOk = ok;
            if (ok)
            {
                BackColor = mBackColor;
                ForeColor = mForeColor;
            }
            else
            {
                mBackColor = BackColor;
                mForeColor = ForeColor;
                BackColor = Color.DarkRed;
                ForeColor = Color.Yellow;
            }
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
