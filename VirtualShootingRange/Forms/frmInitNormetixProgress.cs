/*
 * Borderless, centred start-up window with a title line and a 0 to 100 progress bar that the
 * caller drives through Progress.
 */
using System.Windows.Forms;

namespace VirtualShootingRange.Forms
{
    /// <summary>
    /// Start-up progress window: Progress (1 to 100) is shown as a bar.
    /// </summary>
    public class frmInitNormetixProgress : Form
    {
        private Label lblTitle;
        private ProgressBar progressBar;

        public int Progress
        {
            get { return progressBar.Value; }
            set
            {
                // ProgressBar throws for values outside its Minimum 0 to Maximum 100; Refresh
                // repaints the bar immediately instead of waiting for the message loop.
                progressBar.Value = value;
                progressBar.Refresh();
            }
        }

        public frmInitNormetixProgress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            this.lblTitle.Font = new System.Drawing.Font("Calibri", 12.75f, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(376, 25);
            this.lblTitle.Text = "Starting NORMETIX HUB...";
            this.progressBar.Location = new System.Drawing.Point(12, 45);
            this.progressBar.Maximum = 100;
            this.progressBar.Minimum = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(376, 23);
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(400, 82);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmInitNormetixProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NORMETIX HUB";
            this.ResumeLayout(false);
        }
    }
}
