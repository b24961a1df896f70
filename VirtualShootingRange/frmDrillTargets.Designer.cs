namespace VirtualShootingRange
{
    partial class frmDrillTargets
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDrillTargets));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.btnAddPrecisionTarget = new System.Windows.Forms.Button();
            this.btnAddPolygon = new System.Windows.Forms.Button();
            this.btnAddRectangleTarget = new System.Windows.Forms.Button();
            this.btnAddCircleTarget = new System.Windows.Forms.Button();
            this.lblMousePosition = new System.Windows.Forms.Label();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mGridTargets = new System.Windows.Forms.DataGridView();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Order = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.targetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.strength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.points = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnEditTarget = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteTarget = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMoveTargetUp = new System.Windows.Forms.ToolStripButton();
            this.btnMoveTargetDown = new System.Windows.Forms.ToolStripButton();
            this.contextMenuTarget = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmenuEditTarget = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuCopyTarget = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuPasteTarget = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuDeleteTarget = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.pnlImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridTargets)).BeginInit();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuTarget.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.DimGray;
            this.groupBox1.Controls.Add(this.pnlImage);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(942, 716);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Background Image (16:9)";
            // 
            // pnlImage
            // 
            this.pnlImage.BackColor = System.Drawing.Color.DimGray;
            this.pnlImage.Controls.Add(this.btnAddPrecisionTarget);
            this.pnlImage.Controls.Add(this.btnAddPolygon);
            this.pnlImage.Controls.Add(this.btnAddRectangleTarget);
            this.pnlImage.Controls.Add(this.btnAddCircleTarget);
            this.pnlImage.Controls.Add(this.lblMousePosition);
            this.pnlImage.Controls.Add(this.picImage);
            this.pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImage.Location = new System.Drawing.Point(3, 23);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(936, 690);
            this.pnlImage.TabIndex = 1;
            this.pnlImage.Resize += new System.EventHandler(this.pnlImage_Resize);
            // 
            // btnAddPrecisionTarget
            // 
            this.btnAddPrecisionTarget.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddPrecisionTarget.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddPrecisionTarget.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPrecisionTarget.Image")));
            this.btnAddPrecisionTarget.Location = new System.Drawing.Point(686, 450);
            this.btnAddPrecisionTarget.Name = "btnAddPrecisionTarget";
            this.btnAddPrecisionTarget.Size = new System.Drawing.Size(210, 55);
            this.btnAddPrecisionTarget.TabIndex = 8;
            this.btnAddPrecisionTarget.Text = "Add Image Target";
            this.btnAddPrecisionTarget.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddPrecisionTarget.UseVisualStyleBackColor = true;
            this.btnAddPrecisionTarget.Visible = false;
            this.btnAddPrecisionTarget.Click += new System.EventHandler(this.btnSpecialTarget_Click);
            // 
            // btnAddPolygon
            // 
            this.btnAddPolygon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddPolygon.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddPolygon.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPolygon.Image")));
            this.btnAddPolygon.Location = new System.Drawing.Point(460, 450);
            this.btnAddPolygon.Name = "btnAddPolygon";
            this.btnAddPolygon.Size = new System.Drawing.Size(210, 55);
            this.btnAddPolygon.TabIndex = 7;
            this.btnAddPolygon.Text = "Add Polygon Target";
            this.btnAddPolygon.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddPolygon.UseVisualStyleBackColor = true;
            this.btnAddPolygon.Visible = false;
            this.btnAddPolygon.Click += new System.EventHandler(this.btnAddPolygon_Click);
            // 
            // btnAddRectangleTarget
            // 
            this.btnAddRectangleTarget.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddRectangleTarget.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddRectangleTarget.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRectangleTarget.Image")));
            this.btnAddRectangleTarget.Location = new System.Drawing.Point(235, 450);
            this.btnAddRectangleTarget.Name = "btnAddRectangleTarget";
            this.btnAddRectangleTarget.Size = new System.Drawing.Size(210, 55);
            this.btnAddRectangleTarget.TabIndex = 6;
            this.btnAddRectangleTarget.Text = "Add Rectangle Target";
            this.btnAddRectangleTarget.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddRectangleTarget.UseVisualStyleBackColor = true;
            this.btnAddRectangleTarget.Visible = false;
            this.btnAddRectangleTarget.Click += new System.EventHandler(this.btnAddRectangleTarget_Click);
            // 
            // btnAddCircleTarget
            // 
            this.btnAddCircleTarget.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddCircleTarget.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddCircleTarget.Image = ((System.Drawing.Image)(resources.GetObject("btnAddCircleTarget.Image")));
            this.btnAddCircleTarget.Location = new System.Drawing.Point(10, 450);
            this.btnAddCircleTarget.Name = "btnAddCircleTarget";
            this.btnAddCircleTarget.Size = new System.Drawing.Size(210, 55);
            this.btnAddCircleTarget.TabIndex = 5;
            this.btnAddCircleTarget.Text = "Add Circle Target";
            this.btnAddCircleTarget.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddCircleTarget.UseVisualStyleBackColor = true;
            this.btnAddCircleTarget.Visible = false;
            this.btnAddCircleTarget.Click += new System.EventHandler(this.btnAddCircleTarget_Click);
            // 
            // lblMousePosition
            // 
            this.lblMousePosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMousePosition.ForeColor = System.Drawing.Color.SeaShell;
            this.lblMousePosition.Location = new System.Drawing.Point(6, 652);
            this.lblMousePosition.Name = "lblMousePosition";
            this.lblMousePosition.Size = new System.Drawing.Size(311, 25);
            this.lblMousePosition.TabIndex = 2;
            this.lblMousePosition.Text = "X , Y";
            this.lblMousePosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picImage
            // 
            this.picImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImage.Location = new System.Drawing.Point(10, 3);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(916, 270);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            this.picImage.Tag = "999";
            this.picImage.Paint += new System.Windows.Forms.PaintEventHandler(this.picImage_Paint);
            this.picImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseDown);
            this.picImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseMove);
            this.picImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseUp);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.pnlMain.Controls.Add(this.groupBox1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMain.Location = new System.Drawing.Point(361, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(942, 716);
            this.pnlMain.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.panel1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(361, 716);
            this.panel1.TabIndex = 10;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.mGridTargets);
            this.groupBox2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox2.Location = new System.Drawing.Point(0, 77);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(360, 627);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // mGridTargets
            // 
            this.mGridTargets.AllowUserToAddRows = false;
            this.mGridTargets.AllowUserToDeleteRows = false;
            this.mGridTargets.AllowUserToResizeColumns = false;
            this.mGridTargets.AllowUserToResizeRows = false;
            this.mGridTargets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mGridTargets.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.mGridTargets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mGridTargets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.index,
            this.Order,
            this.targetName,
            this.strength,
            this.points});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mGridTargets.DefaultCellStyle = dataGridViewCellStyle1;
            this.mGridTargets.Location = new System.Drawing.Point(3, 18);
            this.mGridTargets.MultiSelect = false;
            this.mGridTargets.Name = "mGridTargets";
            this.mGridTargets.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.mGridTargets.RowHeadersVisible = false;
            this.mGridTargets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mGridTargets.Size = new System.Drawing.Size(354, 600);
            this.mGridTargets.TabIndex = 0;
            this.mGridTargets.SelectionChanged += new System.EventHandler(this.mGridTargets_SelectionChanged);
            // 
            // index
            // 
            this.index.HeaderText = "Index";
            this.index.Name = "index";
            this.index.Visible = false;
            // 
            // Order
            // 
            this.Order.HeaderText = "Order";
            this.Order.Name = "Order";
            this.Order.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Order.Width = 60;
            // 
            // targetName
            // 
            this.targetName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.targetName.HeaderText = "Targets";
            this.targetName.Name = "targetName";
            this.targetName.ReadOnly = true;
            this.targetName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // strength
            // 
            this.strength.HeaderText = "Strength";
            this.strength.Name = "strength";
            this.strength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.strength.Width = 80;
            // 
            // points
            // 
            this.points.HeaderText = "Points";
            this.points.Name = "points";
            this.points.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.points.Width = 70;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightGray;
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(361, 71);
            this.panel2.TabIndex = 5;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.DimGray;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnEditTarget,
            this.btnDeleteTarget,
            this.toolStripSeparator1,
            this.btnMoveTargetUp,
            this.btnMoveTargetDown});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(361, 70);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = false;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(65, 67);
            this.btnClose.Text = "Exit";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnEditTarget
            // 
            this.btnEditTarget.AutoSize = false;
            this.btnEditTarget.Image = ((System.Drawing.Image)(resources.GetObject("btnEditTarget.Image")));
            this.btnEditTarget.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditTarget.Name = "btnEditTarget";
            this.btnEditTarget.Size = new System.Drawing.Size(65, 67);
            this.btnEditTarget.Text = "Edit";
            this.btnEditTarget.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditTarget.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDeleteTarget
            // 
            this.btnDeleteTarget.AutoSize = false;
            this.btnDeleteTarget.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteTarget.Image")));
            this.btnDeleteTarget.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteTarget.Name = "btnDeleteTarget";
            this.btnDeleteTarget.Size = new System.Drawing.Size(65, 67);
            this.btnDeleteTarget.Text = "Delete ";
            this.btnDeleteTarget.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDeleteTarget.ToolTipText = "Delete Target";
            this.btnDeleteTarget.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 70);
            // 
            // btnMoveTargetUp
            // 
            this.btnMoveTargetUp.AutoSize = false;
            this.btnMoveTargetUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveTargetUp.Image")));
            this.btnMoveTargetUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveTargetUp.Name = "btnMoveTargetUp";
            this.btnMoveTargetUp.Size = new System.Drawing.Size(60, 67);
            this.btnMoveTargetUp.Text = "Up";
            this.btnMoveTargetUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMoveTargetUp.ToolTipText = "Move Target Up";
            this.btnMoveTargetUp.Click += new System.EventHandler(this.btnMoveTargetUp_Click);
            // 
            // btnMoveTargetDown
            // 
            this.btnMoveTargetDown.AutoSize = false;
            this.btnMoveTargetDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveTargetDown.Image")));
            this.btnMoveTargetDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveTargetDown.Name = "btnMoveTargetDown";
            this.btnMoveTargetDown.Size = new System.Drawing.Size(60, 67);
            this.btnMoveTargetDown.Text = "Down";
            this.btnMoveTargetDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMoveTargetDown.ToolTipText = "Move Target Down";
            this.btnMoveTargetDown.Click += new System.EventHandler(this.btnMoveTargetDown_Click);
            // 
            // contextMenuTarget
            // 
            this.contextMenuTarget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuEditTarget,
            this.cmenuCopyTarget,
            this.cmenuPasteTarget,
            this.cmenuDeleteTarget});
            this.contextMenuTarget.Name = "contextMenuTarget";
            this.contextMenuTarget.Size = new System.Drawing.Size(143, 92);
            // 
            // cmenuEditTarget
            // 
            this.cmenuEditTarget.Name = "cmenuEditTarget";
            this.cmenuEditTarget.Size = new System.Drawing.Size(142, 22);
            this.cmenuEditTarget.Text = "EditTarget";
            this.cmenuEditTarget.Click += new System.EventHandler(this.editTargetToolStripMenuItem_Click);
            // 
            // cmenuCopyTarget
            // 
            this.cmenuCopyTarget.Name = "cmenuCopyTarget";
            this.cmenuCopyTarget.Size = new System.Drawing.Size(142, 22);
            this.cmenuCopyTarget.Text = "Copy Target";
            this.cmenuCopyTarget.Click += new System.EventHandler(this.copyTargetToolStripMenuItem_Click);
            // 
            // cmenuPasteTarget
            // 
            this.cmenuPasteTarget.Enabled = false;
            this.cmenuPasteTarget.Name = "cmenuPasteTarget";
            this.cmenuPasteTarget.Size = new System.Drawing.Size(142, 22);
            this.cmenuPasteTarget.Text = "Paste Target";
            this.cmenuPasteTarget.Click += new System.EventHandler(this.pasteTargetToolStripMenuItem_Click);
            // 
            // cmenuDeleteTarget
            // 
            this.cmenuDeleteTarget.Name = "cmenuDeleteTarget";
            this.cmenuDeleteTarget.Size = new System.Drawing.Size(142, 22);
            this.cmenuDeleteTarget.Text = "Delete Target";
            this.cmenuDeleteTarget.Click += new System.EventHandler(this.deleteTargetToolStripMenuItem_Click);
            // 
            // frmDrillTargets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(1303, 716);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmDrillTargets";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Drill Targets";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDrillTargets_FormClosing);
            this.Load += new System.EventHandler(this.frmDrillTargets_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDrillTargets_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.pnlImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridTargets)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuTarget.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlImage;
        private System.Windows.Forms.Label lblMousePosition;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuTarget;
        private System.Windows.Forms.ToolStripMenuItem cmenuEditTarget;
        private System.Windows.Forms.ToolStripMenuItem cmenuDeleteTarget;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView mGridTargets;
        private System.Windows.Forms.Button btnAddRectangleTarget;
        private System.Windows.Forms.Button btnAddCircleTarget;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnEditTarget;
        private System.Windows.Forms.ToolStripButton btnDeleteTarget;
        private System.Windows.Forms.Button btnAddPolygon;
        private System.Windows.Forms.Button btnAddPrecisionTarget;
        private System.Windows.Forms.ToolStripMenuItem cmenuCopyTarget;
        private System.Windows.Forms.ToolStripMenuItem cmenuPasteTarget;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn Order;
        private System.Windows.Forms.DataGridViewTextBoxColumn targetName;
        private System.Windows.Forms.DataGridViewTextBoxColumn strength;
        private System.Windows.Forms.DataGridViewTextBoxColumn points;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnMoveTargetUp;
        private System.Windows.Forms.ToolStripButton btnMoveTargetDown;
    }
}
