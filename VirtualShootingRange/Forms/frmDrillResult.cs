/*
 * Displays a finished drill's counts, score, time and per-hit list, and can count itself down to
 * closing. The constructor fills every label and the list once from the result. When autoClose is
 * set, it starts the one-second timer. Each timer tick decrements the shared countdown, shows it
 * on the Close button and closes the form once it reaches zero.
 */
using System;
using System.Windows.Forms;

namespace VirtualShootingRange
{
    /// <summary>
    /// Shows a finished drill's result; with autoClose it closes itself after the given seconds.
    /// </summary>
    public partial class frmDrillResult : Form
    {
        /// <summary>
        /// Seconds left before the form closes itself; shown in the Close button caption and
        /// reduced by one on each timer tick.
        /// </summary>
        private int mSecondsLeft;
        private bool mAutoClose;

        public frmDrillResult(int seconds, ShootingDrillResult result, bool autoClose, bool overMainWindow)
        {
            InitializeComponent();
            mSecondsLeft = seconds;
            mAutoClose = autoClose;
            // Over the projection window the result has to stay in front of the full-screen view.
            this.TopMost = !overMainWindow;

            lblDrillMode.Text = "Drill: " + result.ShootingMode.ToString();
            lblHits.Text = "Hits: " + result.HitCounter.ToString();
            lblMisses.Text = "Misses: " + result.HitMissed.ToString();
            lblScore.Text = "Score: " + result.TotalScore.ToString();
            lblTime.Text = "Time: " + result.DrillTimeString();
            // With a null HitList the list view stays empty while the summary labels are still
            // filled.
            if (result.HitList != null)
            {
                foreach (var hit in result.HitList)
                {
                    // HitTime is taken as milliseconds and shown in seconds with three decimals,
                    // so 2345 appears as "2.345".
                    lvHits.Items.Add(new ListViewItem(new[]
                    {
                        hit.Id.ToString(), hit.TgName, hit.HitStatus.ToString(), hit.HitValue.ToString(),
                        (hit.HitTime / 1000.0).ToString("0.000")
                    }));
                }
            }
            if (mAutoClose)
            {
                btnClose.Text = string.Format("Close ({0})", mSecondsLeft);
                tmrAutoClose.Start();
            }
        }

        private void tmrAutoClose_Tick(object sender, EventArgs e)
        {
            // Starting from 3, the caption reads Close (3), then 2 and 1, and the form closes on
            // the third tick; a start of 0 or less closes on the first tick.
            mSecondsLeft--;
            btnClose.Text = string.Format("Close ({0})", mSecondsLeft);
            if (mSecondsLeft <= 0)
            {
                tmrAutoClose.Stop();
                Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
