namespace VirtualShootingRange
{
    partial class frmDrillManager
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
            this.lstDrills = new System.Windows.Forms.ListBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblShootingDrill = new System.Windows.Forms.Label();
            this.lblImage = new System.Windows.Forms.Label();
            this.lblTargets = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.cmbShootingDrill = new System.Windows.Forms.ComboBox();
            this.btnImage = new System.Windows.Forms.Button();
            this.btnTargets = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lstDrills.Location = new System.Drawing.Point(12, 12);
            this.lstDrills.Name = "lstDrills";
            this.lstDrills.Size = new System.Drawing.Size(220, 290);
            this.lstDrills.SelectedIndexChanged += new System.EventHandler(this.lstDrills_SelectedIndexChanged);
            this.lstDrills.DoubleClick += new System.EventHandler(this.btnSelect_Click);
            this.lblName.Location = new System.Drawing.Point(245, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(100, 20);
            this.lblName.Text = "Name";
            this.txtName.Location = new System.Drawing.Point(350, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(260, 20);
            this.lblDescription.Location = new System.Drawing.Point(245, 47);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(100, 20);
            this.lblDescription.Text = "Description";
            this.txtDescription.Location = new System.Drawing.Point(350, 44);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(260, 60);
            this.lblType.Location = new System.Drawing.Point(245, 119);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(100, 20);
            this.lblType.Text = "Type";
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(350, 116);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(260, 21);
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            this.btnImage.Location = new System.Drawing.Point(350, 148);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(130, 25);
            this.btnImage.Text = "Background Image...";
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            this.lblImage.Location = new System.Drawing.Point(490, 152);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(120, 20);
            this.lblShootingDrill.Location = new System.Drawing.Point(245, 187);
            this.lblShootingDrill.Name = "lblShootingDrill";
            this.lblShootingDrill.Size = new System.Drawing.Size(100, 20);
            this.lblShootingDrill.Text = "Shooting Drill";
            this.cmbShootingDrill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShootingDrill.Location = new System.Drawing.Point(350, 184);
            this.cmbShootingDrill.Name = "cmbShootingDrill";
            this.cmbShootingDrill.Size = new System.Drawing.Size(260, 21);
            this.btnTargets.Location = new System.Drawing.Point(350, 216);
            this.btnTargets.Name = "btnTargets";
            this.btnTargets.Size = new System.Drawing.Size(130, 25);
            this.btnTargets.Text = "Targets...";
            this.btnTargets.Click += new System.EventHandler(this.btnTargets_Click);
            this.lblTargets.Location = new System.Drawing.Point(490, 220);
            this.lblTargets.Name = "lblTargets";
            this.lblTargets.Size = new System.Drawing.Size(120, 20);
            this.btnNew.Location = new System.Drawing.Point(12, 315);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(100, 28);
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnSave.Location = new System.Drawing.Point(132, 315);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 28);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnDelete.Location = new System.Drawing.Point(252, 315);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 28);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnSelect.Location = new System.Drawing.Point(390, 315);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(100, 28);
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            this.btnClose.Location = new System.Drawing.Point(510, 315);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(624, 356);
            this.Controls.Add(this.lstDrills);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.btnImage);
            this.Controls.Add(this.lblImage);
            this.Controls.Add(this.lblShootingDrill);
            this.Controls.Add(this.cmbShootingDrill);
            this.Controls.Add(this.btnTargets);
            this.Controls.Add(this.lblTargets);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDrillManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Drills";
            this.Load += new System.EventHandler(this.frmDrillManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDrillManager_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox lstDrills;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblShootingDrill;
        private System.Windows.Forms.Label lblImage;
        private System.Windows.Forms.Label lblTargets;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.ComboBox cmbShootingDrill;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.Button btnTargets;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnClose;
    }
}
