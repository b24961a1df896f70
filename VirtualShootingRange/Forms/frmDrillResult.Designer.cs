namespace VirtualShootingRange
{
    partial class frmDrillResult
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.lblDrillMode = new System.Windows.Forms.Label();
            this.lblHits = new System.Windows.Forms.Label();
            this.lblMisses = new System.Windows.Forms.Label();
            this.lblScore = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lvHits = new System.Windows.Forms.ListView();
            this.btnClose = new System.Windows.Forms.Button();
            this.tmrAutoClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.lblDrillMode.Location = new System.Drawing.Point(12, 12);
            this.lblDrillMode.Name = "lblDrillMode";
            this.lblDrillMode.Size = new System.Drawing.Size(460, 24);
            this.lblHits.Location = new System.Drawing.Point(12, 40);
            this.lblHits.Name = "lblHits";
            this.lblHits.Size = new System.Drawing.Size(150, 24);
            this.lblMisses.Location = new System.Drawing.Point(170, 40);
            this.lblMisses.Name = "lblMisses";
            this.lblMisses.Size = new System.Drawing.Size(150, 24);
            this.lblScore.Location = new System.Drawing.Point(12, 68);
            this.lblScore.Name = "lblScore";
            this.lblScore.Size = new System.Drawing.Size(150, 24);
            this.lblTime.Location = new System.Drawing.Point(170, 68);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(300, 24);
            this.lvHits.Columns.Add("#", 40);
            this.lvHits.Columns.Add("Target", 120);
            this.lvHits.Columns.Add("Status", 150);
            this.lvHits.Columns.Add("Value", 60);
            this.lvHits.Columns.Add("Time (s)", 80);
            this.lvHits.FullRowSelect = true;
            this.lvHits.Location = new System.Drawing.Point(12, 100);
            this.lvHits.Name = "lvHits";
            this.lvHits.Size = new System.Drawing.Size(460, 260);
            this.lvHits.View = System.Windows.Forms.View.Details;
            this.btnClose.Location = new System.Drawing.Point(372, 370);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.tmrAutoClose.Interval = 1000;
            this.tmrAutoClose.Tick += new System.EventHandler(this.tmrAutoClose_Tick);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(484, 412);
            this.Controls.Add(this.lblDrillMode);
            this.Controls.Add(this.lblHits);
            this.Controls.Add(this.lblMisses);
            this.Controls.Add(this.lblScore);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lvHits);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Calibri", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDrillResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Drill Result";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDrillMode;
        private System.Windows.Forms.Label lblHits;
        private System.Windows.Forms.Label lblMisses;
        private System.Windows.Forms.Label lblScore;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ListView lvHits;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer tmrAutoClose;
    }
}
