namespace VirtualShootingRange
{
    partial class frmProjectorView
    {
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.PictureBox picProjectorView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picProjectorView = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picProjectorView)).BeginInit();
            this.SuspendLayout();
            // 
            // picProjectorView
            // 
            this.picProjectorView.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.picProjectorView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picProjectorView.Location = new System.Drawing.Point(0, 0);
            this.picProjectorView.Name = "picProjectorView";
            this.picProjectorView.Size = new System.Drawing.Size(1920, 1080);
            this.picProjectorView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picProjectorView.TabIndex = 0;
            this.picProjectorView.TabStop = false;
            this.picProjectorView.Paint += new System.Windows.Forms.PaintEventHandler(this.picProjectorView_Paint);
            this.picProjectorView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picProjectorView_MouseDown);
            this.picProjectorView.Resize += new System.EventHandler(this.picProjectorView_Resize);
            // 
            // frmProjectorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.Controls.Add(this.picProjectorView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmProjectorView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmProjectorView";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProjectorView_FormClosing);
            this.Load += new System.EventHandler(this.frmProjectorView_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmProjectorView_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picProjectorView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
