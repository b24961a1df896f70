using System.Drawing;
using System.Windows.Forms;

namespace VirtualShootingRange.Forms.CameraSetup
{
    partial class frmCameraSetup
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar = new ProgressBar();
            panel1 = new Panel();
            btnDownload = new Button();
            btnInstallManually = new Button();
            btnInstallDrivers = new Button();
            btnEmptyTop = new Button();
            panel2 = new Panel();
            lblComment = new Label();
            lblStatus = new Label();
            lblHeader = new Label();
            btnClose = new Button();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // progressBar
            // 
            progressBar.Location = new Point(33, 242);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(270, 23);
            progressBar.TabIndex = 2;
            // 
            // panel1
            // 
            panel1.BackColor = Color.DimGray;
            panel1.Controls.Add(btnDownload);
            panel1.Controls.Add(btnInstallManually);
            panel1.Controls.Add(btnInstallDrivers);
            panel1.Controls.Add(btnEmptyTop);
            panel1.Font = new Font("Calibri", 12.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            panel1.Location = new Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(240, 290);
            panel1.TabIndex = 3;
            // 
            // btnDownload
            // 
            btnDownload.BackColor = Color.DimGray;
            btnDownload.Dock = DockStyle.Top;
            btnDownload.FlatAppearance.BorderSize = 0;
            btnDownload.FlatStyle = FlatStyle.Flat;
            btnDownload.ForeColor = Color.WhiteSmoke;
            btnDownload.Location = new Point(0, 151);
            btnDownload.Margin = new Padding(0);
            btnDownload.Name = "btnDownload";
            btnDownload.Padding = new Padding(10, 0, 0, 0);
            btnDownload.Size = new Size(240, 60);
            btnDownload.TabIndex = 3;
            btnDownload.Text = "Download Camera Drivers";
            btnDownload.TextAlign = ContentAlignment.MiddleLeft;
            btnDownload.UseVisualStyleBackColor = true;
            btnDownload.Click += btnDownload_Click;
            btnDownload.MouseEnter += ButtonMouseEnterEvent;
            btnDownload.MouseLeave += ButtonMouseLeaveEvent;
            // 
            // btnInstallManually
            // 
            btnInstallManually.BackColor = Color.DimGray;
            btnInstallManually.Dock = DockStyle.Top;
            btnInstallManually.FlatAppearance.BorderSize = 0;
            btnInstallManually.FlatStyle = FlatStyle.Flat;
            btnInstallManually.ForeColor = Color.WhiteSmoke;
            btnInstallManually.Location = new Point(0, 91);
            btnInstallManually.Margin = new Padding(0);
            btnInstallManually.Name = "btnInstallManually";
            btnInstallManually.Padding = new Padding(10, 0, 0, 0);
            btnInstallManually.Size = new Size(240, 60);
            btnInstallManually.TabIndex = 2;
            btnInstallManually.Text = "Install Camera Drivers Manually";
            btnInstallManually.TextAlign = ContentAlignment.MiddleLeft;
            btnInstallManually.UseVisualStyleBackColor = true;
            btnInstallManually.Click += btnInstallManually_Click;
            btnInstallManually.MouseEnter += ButtonMouseEnterEvent;
            btnInstallManually.MouseLeave += ButtonMouseLeaveEvent;
            // 
            // btnInstallDrivers
            // 
            btnInstallDrivers.BackColor = Color.DimGray;
            btnInstallDrivers.Dock = DockStyle.Top;
            btnInstallDrivers.FlatAppearance.BorderSize = 0;
            btnInstallDrivers.FlatStyle = FlatStyle.Flat;
            btnInstallDrivers.ForeColor = Color.WhiteSmoke;
            btnInstallDrivers.Location = new Point(0, 31);
            btnInstallDrivers.Margin = new Padding(0);
            btnInstallDrivers.Name = "btnInstallDrivers";
            btnInstallDrivers.Padding = new Padding(10, 0, 0, 0);
            btnInstallDrivers.Size = new Size(240, 60);
            btnInstallDrivers.TabIndex = 1;
            btnInstallDrivers.Text = "Install Camera Drivers";
            btnInstallDrivers.TextAlign = ContentAlignment.MiddleLeft;
            btnInstallDrivers.UseVisualStyleBackColor = true;
            btnInstallDrivers.Click += btnInstallDrivers_Click;
            btnInstallDrivers.MouseEnter += ButtonMouseEnterEvent;
            btnInstallDrivers.MouseLeave += ButtonMouseLeaveEvent;
            // 
            // btnEmptyTop
            // 
            btnEmptyTop.BackColor = Color.DimGray;
            btnEmptyTop.Dock = DockStyle.Top;
            btnEmptyTop.FlatAppearance.BorderSize = 0;
            btnEmptyTop.FlatStyle = FlatStyle.Flat;
            btnEmptyTop.ForeColor = Color.WhiteSmoke;
            btnEmptyTop.Location = new Point(0, 0);
            btnEmptyTop.Margin = new Padding(0);
            btnEmptyTop.Name = "btnEmptyTop";
            btnEmptyTop.Size = new Size(240, 31);
            btnEmptyTop.TabIndex = 4;
            btnEmptyTop.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            panel2.BackColor = Color.White;
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(lblComment);
            panel2.Controls.Add(progressBar);
            panel2.Controls.Add(lblStatus);
            panel2.Controls.Add(lblHeader);
            panel2.Location = new Point(255, 12);
            panel2.Name = "panel2";
            panel2.Size = new Size(343, 290);
            panel2.TabIndex = 4;
            // 
            // lblComment
            // 
            lblComment.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lblComment.Location = new Point(33, 50);
            lblComment.Name = "lblComment";
            lblComment.Size = new Size(270, 131);
            lblComment.TabIndex = 5;
            lblComment.Text = "label2";
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Calibri", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            lblStatus.Location = new Point(30, 224);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(41, 15);
            lblStatus.TabIndex = 4;
            lblStatus.Text = "Status";
            // 
            // lblHeader
            // 
            lblHeader.AutoSize = true;
            lblHeader.Font = new Font("Calibri", 12.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            lblHeader.Location = new Point(29, 20);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(235, 21);
            lblHeader.TabIndex = 3;
            lblHeader.Text = "Install or Modify camera drivers";
            // 
            // btnClose
            // 
            btnClose.AutoSize = true;
            btnClose.BackColor = Color.White;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            btnClose.Location = new Point(500, 313);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(98, 30);
            btnClose.TabIndex = 5;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = false;
            // 
            // frmCameraSetup
            // 
            AutoScaleDimensions = new SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(612, 355);
            Controls.Add(btnClose);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 238);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4, 5, 4, 5);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCameraSetup";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Camera Setup";
            FormClosing += frmCameraSetup_FormClosing;
            Load += frmCameraSetup_Load;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private ProgressBar progressBar;
        private Panel panel1;
        private Button btnInstallDrivers;
        private Button btnInstallManually;
        private Button btnDownload;
        private Panel panel2;
        private Label lblHeader;
        private Button btnEmptyTop;
        private Label lblStatus;
        private Label lblComment;
        private Button btnClose;
    }
}
