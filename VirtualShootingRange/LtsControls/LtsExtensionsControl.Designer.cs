namespace VirtualShootingRange.LtsControls
{
  partial class LtsExtensionsControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LtsExtensionsControl));
      this.pnlMain = new System.Windows.Forms.Panel();
      this.lblStatus = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.btnAction = new System.Windows.Forms.Button();
      this.btnStart = new System.Windows.Forms.Button();
      this.lblAvailableVersion = new System.Windows.Forms.Label();
      this.lblInstalledVersion = new System.Windows.Forms.Label();
      this.lblName = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.picModuleLogo = new System.Windows.Forms.PictureBox();
      this.btnUpdateModule = new System.Windows.Forms.Button();
      this.pnlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picModuleLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.BackColor = System.Drawing.Color.Gray;
      this.pnlMain.Controls.Add(this.btnUpdateModule);
      this.pnlMain.Controls.Add(this.lblStatus);
      this.pnlMain.Controls.Add(this.label4);
      this.pnlMain.Controls.Add(this.btnAction);
      this.pnlMain.Controls.Add(this.btnStart);
      this.pnlMain.Controls.Add(this.lblAvailableVersion);
      this.pnlMain.Controls.Add(this.lblInstalledVersion);
      this.pnlMain.Controls.Add(this.lblName);
      this.pnlMain.Controls.Add(this.label3);
      this.pnlMain.Controls.Add(this.label2);
      this.pnlMain.Controls.Add(this.label1);
      this.pnlMain.Controls.Add(this.picModuleLogo);
      this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMain.Location = new System.Drawing.Point(0, 0);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Size = new System.Drawing.Size(1062, 193);
      this.pnlMain.TabIndex = 2;
      // 
      // lblStatus
      // 
      this.lblStatus.AutoSize = true;
      this.lblStatus.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblStatus.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.lblStatus.Location = new System.Drawing.Point(454, 150);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(92, 19);
      this.lblStatus.TabIndex = 15;
      this.lblStatus.Text = "Not Installed";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.ForeColor = System.Drawing.Color.SeaShell;
      this.label4.Location = new System.Drawing.Point(316, 150);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(53, 19);
      this.label4.TabIndex = 14;
      this.label4.Text = "Status:";
      // 
      // btnAction
      // 
      this.btnAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAction.AutoSize = true;
      this.btnAction.BackColor = System.Drawing.Color.DodgerBlue;
      this.btnAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnAction.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnAction.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.btnAction.Location = new System.Drawing.Point(790, 75);
      this.btnAction.Name = "btnAction";
      this.btnAction.Size = new System.Drawing.Size(235, 45);
      this.btnAction.TabIndex = 13;
      this.btnAction.Tag = "1";
      this.btnAction.Text = "Install";
      this.btnAction.UseVisualStyleBackColor = false;
      this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
      // 
      // btnStart
      // 
      this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnStart.AutoSize = true;
      this.btnStart.BackColor = System.Drawing.Color.ForestGreen;
      this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnStart.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnStart.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.btnStart.Location = new System.Drawing.Point(790, 20);
      this.btnStart.Name = "btnStart";
      this.btnStart.Size = new System.Drawing.Size(235, 45);
      this.btnStart.TabIndex = 9;
      this.btnStart.Text = "Start";
      this.btnStart.UseVisualStyleBackColor = false;
      this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
      // 
      // lblAvailableVersion
      // 
      this.lblAvailableVersion.AutoSize = true;
      this.lblAvailableVersion.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblAvailableVersion.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.lblAvailableVersion.Location = new System.Drawing.Point(454, 110);
      this.lblAvailableVersion.Name = "lblAvailableVersion";
      this.lblAvailableVersion.Size = new System.Drawing.Size(53, 19);
      this.lblAvailableVersion.TabIndex = 7;
      this.lblAvailableVersion.Text = "1.0.0.1";
      // 
      // lblInstalledVersion
      // 
      this.lblInstalledVersion.AutoSize = true;
      this.lblInstalledVersion.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblInstalledVersion.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.lblInstalledVersion.Location = new System.Drawing.Point(454, 70);
      this.lblInstalledVersion.Name = "lblInstalledVersion";
      this.lblInstalledVersion.Size = new System.Drawing.Size(53, 19);
      this.lblInstalledVersion.TabIndex = 6;
      this.lblInstalledVersion.Text = "1.0.0.1";
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lblName.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.lblName.Location = new System.Drawing.Point(454, 30);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(57, 19);
      this.lblName.TabIndex = 5;
      this.lblName.Text = "NORMETIX";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.ForeColor = System.Drawing.Color.SeaShell;
      this.label3.Location = new System.Drawing.Point(316, 110);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(125, 19);
      this.label3.TabIndex = 3;
      this.label3.Text = "Available Vesrion:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.ForeColor = System.Drawing.Color.SeaShell;
      this.label2.Location = new System.Drawing.Point(316, 70);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(121, 19);
      this.label2.TabIndex = 2;
      this.label2.Text = "Installed Version:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.ForeColor = System.Drawing.Color.SeaShell;
      this.label1.Location = new System.Drawing.Point(316, 30);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(62, 19);
      this.label1.TabIndex = 1;
      this.label1.Text = "Module:";
      // 
      // picModuleLogo
      // 
      this.picModuleLogo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picModuleLogo.Image = ((System.Drawing.Image)(resources.GetObject("picModuleLogo.Image")));
      this.picModuleLogo.Location = new System.Drawing.Point(10, 15);
      this.picModuleLogo.Name = "picModuleLogo";
      this.picModuleLogo.Size = new System.Drawing.Size(288, 162);
      this.picModuleLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picModuleLogo.TabIndex = 0;
      this.picModuleLogo.TabStop = false;
      // 
      // btnUpdateModule
      // 
      this.btnUpdateModule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnUpdateModule.AutoSize = true;
      this.btnUpdateModule.BackColor = System.Drawing.Color.SandyBrown;
      this.btnUpdateModule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnUpdateModule.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnUpdateModule.ForeColor = System.Drawing.Color.White;
      this.btnUpdateModule.Location = new System.Drawing.Point(790, 130);
      this.btnUpdateModule.Name = "btnUpdateModule";
      this.btnUpdateModule.Size = new System.Drawing.Size(235, 45);
      this.btnUpdateModule.TabIndex = 16;
      this.btnUpdateModule.Tag = "1";
      this.btnUpdateModule.Text = "Update";
      this.btnUpdateModule.UseVisualStyleBackColor = false;
      this.btnUpdateModule.Click += new System.EventHandler(this.btnUpdateModule_Click);
      // 
      // LtsExtensionsControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlMain);
      this.Name = "LtsExtensionsControl";
      this.Size = new System.Drawing.Size(1062, 193);
      this.Load += new System.EventHandler(this.LtsExtensionsControl_Load);
      this.pnlMain.ResumeLayout(false);
      this.pnlMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picModuleLogo)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel pnlMain;
    private System.Windows.Forms.Button btnStart;
    private System.Windows.Forms.Label lblAvailableVersion;
    private System.Windows.Forms.Label lblInstalledVersion;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.PictureBox picModuleLogo;
    private System.Windows.Forms.Button btnAction;
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnUpdateModule;
  }
}
