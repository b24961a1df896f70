namespace VirtualShootingRange
{
    partial class frmDiagnostics
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                picHitImage.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstFrames = new System.Windows.Forms.ListBox();
            this.picHitImage = new System.Windows.Forms.PictureBox();
            this.lblFrame = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picHitImage)).BeginInit();
            this.SuspendLayout();
            this.lstFrames.Location = new System.Drawing.Point(12, 12);
            this.lstFrames.Name = "lstFrames";
            this.lstFrames.Size = new System.Drawing.Size(140, 480);
            this.lstFrames.SelectedIndexChanged += new System.EventHandler(this.lstFrames_SelectedIndexChanged);
            this.picHitImage.BackColor = System.Drawing.Color.Black;
            this.picHitImage.Location = new System.Drawing.Point(160, 12);
            this.picHitImage.Name = "picHitImage";
            this.picHitImage.Size = new System.Drawing.Size(640, 480);
            this.picHitImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.lblFrame.Location = new System.Drawing.Point(160, 496);
            this.lblFrame.Name = "lblFrame";
            this.lblFrame.Size = new System.Drawing.Size(640, 20);
            this.txtLog.Location = new System.Drawing.Point(12, 520);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(788, 150);
            this.btnClose.Location = new System.Drawing.Point(710, 678);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(812, 720);
            this.Controls.Add(this.lstFrames);
            this.Controls.Add(this.picHitImage);
            this.Controls.Add(this.lblFrame);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDiagnostics";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Diagnostics";
            ((System.ComponentModel.ISupportInitialize)(this.picHitImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox lstFrames;
        private System.Windows.Forms.PictureBox picHitImage;
        private System.Windows.Forms.Label lblFrame;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnClose;
    }
}
