namespace VirtualShootingRange
{
    partial class frmMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.btnUpdateLTC = new System.Windows.Forms.ToolStripButton();
            this.btnUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnStartCamera = new System.Windows.Forms.ToolStripButton();
            this.btnLaserDetection = new System.Windows.Forms.ToolStripButton();
            this.btnSettings = new System.Windows.Forms.ToolStripButton();
            this.btnStopCamera = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrevImage = new System.Windows.Forms.ToolStripButton();
            this.btnNextImage = new System.Windows.Forms.ToolStripButton();
            this.btnSaveHitImages = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOTC = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuAddOTC = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddOtcCircle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOtcRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOtcPolygon = new System.Windows.Forms.ToolStripMenuItem();
            this.falseDetectionTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditOTC = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteAllOTC = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCustomDrills = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNormetixModules = new System.Windows.Forms.ToolStripButton();
            this.btnVsrSwitch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.lblVsrName = new System.Windows.Forms.Label();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stlblConnStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.grBoxCalibration = new System.Windows.Forms.GroupBox();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.chbX5 = new System.Windows.Forms.CheckBox();
            this.btnClearCalibration = new System.Windows.Forms.Button();
            this.btnMoveLeft = new System.Windows.Forms.Button();
            this.btnMoveRight = new System.Windows.Forms.Button();
            this.lblOffsetXY = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.chbLiveViewTarget = new System.Windows.Forms.CheckBox();
            this.gbCamera = new System.Windows.Forms.GroupBox();
            this.btnCameraSettings = new System.Windows.Forms.Button();
            this.btnAutoSensitivity = new System.Windows.Forms.Button();
            this.cmbDetectionMode = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.gainSelector = new System.Windows.Forms.TrackBar();
            this.lblGain = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.sensitivityUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblMousePosition = new System.Windows.Forms.Label();
            this.btnRefreshCamera = new System.Windows.Forms.Button();
            this.groupVsrMonitor = new System.Windows.Forms.GroupBox();
            this.lblHitCounter = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chbLiveView = new System.Windows.Forms.CheckBox();
            this.picLiveView = new System.Windows.Forms.PictureBox();
            this.cmbResolution = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCameras = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.GlobalTimer = new System.Windows.Forms.Timer(this.components);
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnSnapshot = new System.Windows.Forms.ToolStripButton();
            this.btnDetectionArea = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnResetHits = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.pnlTarget = new System.Windows.Forms.Panel();
            this.toolStripDebug = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.btnDiagnostics = new System.Windows.Forms.ToolStripButton();
            this.txtDebugConsole = new System.Windows.Forms.TextBox();
            this.picBoxTargetArea = new System.Windows.Forms.PictureBox();
            this.pnlHits = new System.Windows.Forms.Panel();
            this.cmbDisplay = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.chbHideTargets = new System.Windows.Forms.CheckBox();
            this.pnlDistanceSettings = new System.Windows.Forms.Panel();
            this.cmbAnchor = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.btnApplyDistance = new System.Windows.Forms.Button();
            this.lblUnitShootDist = new System.Windows.Forms.Label();
            this.lblUnitSCDist = new System.Windows.Forms.Label();
            this.lblUnitPW = new System.Windows.Forms.Label();
            this.btnSwitchUnits = new System.Windows.Forms.Button();
            this.txtProjectionWidth = new System.Windows.Forms.TextBox();
            this.txtDistFromScreen = new System.Windows.Forms.TextBox();
            this.txtShootingDistance = new System.Windows.Forms.TextBox();
            this.lblDistanceFromScreen = new System.Windows.Forms.Label();
            this.lblShootingDistance = new System.Windows.Forms.Label();
            this.lblProjectionWidth = new System.Windows.Forms.Label();
            this.btnActivateDrill = new System.Windows.Forms.Button();
            this.chbAutoCloseStats = new System.Windows.Forms.CheckBox();
            this.chbAutoRepeat = new System.Windows.Forms.CheckBox();
            this.btnStartDrill = new System.Windows.Forms.Button();
            this.cmbShootingDrills = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.contextMenuTarget = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmenuEditOTC = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuCopyOTC = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuPasteOTC = new System.Windows.Forms.ToolStripMenuItem();
            this.cmenuDeleteOTC = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSelectedDrill = new System.Windows.Forms.Label();
            this.contextMenuPaste = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cMenuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.lblStatsDetection = new VirtualShootingRange.LtsControls.LtsLabelStats();
            this.lblStatsFrames = new VirtualShootingRange.LtsControls.LtsLabelStats();
            this.lblStatsFps = new VirtualShootingRange.LtsControls.LtsLabelStats();
            this.lblStatsTime = new VirtualShootingRange.LtsControls.LtsLabelStats();
            this.toolStripMain.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.grBoxCalibration.SuspendLayout();
            this.gbCamera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gainSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivityUpDown)).BeginInit();
            this.groupVsrMonitor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLiveView)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.pnlTarget.SuspendLayout();
            this.toolStripDebug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTargetArea)).BeginInit();
            this.pnlHits.SuspendLayout();
            this.pnlDistanceSettings.SuspendLayout();
            this.contextMenuTarget.SuspendLayout();
            this.contextMenuPaste.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.AutoSize = false;
            this.toolStripMain.BackColor = System.Drawing.Color.DimGray;
            this.toolStripMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExit,
            this.btnUpdateLTC,
            this.btnUser,
            this.toolStripSeparator1,
            this.btnStartCamera,
            this.btnLaserDetection,
            this.btnSettings,
            this.btnStopCamera,
            this.toolStripSeparator2,
            this.btnPrevImage,
            this.btnNextImage,
            this.btnSaveHitImages,
            this.toolStripSeparator10,
            this.btnOTC,
            this.btnCustomDrills,
            this.toolStripSeparator4,
            this.btnNormetixModules,
            this.btnVsrSwitch,
            this.toolStripSeparator8});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1787, 75);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // btnExit
            // 
            this.btnExit.AutoSize = false;
            this.btnExit.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageTransparentColor = System.Drawing.Color.SteelBlue;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 75);
            this.btnExit.Text = "Exit";
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnUpdateLTC
            // 
            this.btnUpdateLTC.AutoSize = false;
            this.btnUpdateLTC.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateLTC.Image")));
            this.btnUpdateLTC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdateLTC.Name = "btnUpdateLTC";
            this.btnUpdateLTC.Size = new System.Drawing.Size(80, 75);
            this.btnUpdateLTC.Text = "Update";
            this.btnUpdateLTC.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUpdateLTC.Visible = false;
            this.btnUpdateLTC.Click += new System.EventHandler(this.btnUpdateLTC_Click);
            // 
            // btnUser
            // 
            this.btnUser.AutoSize = false;
            this.btnUser.Image = ((System.Drawing.Image)(resources.GetObject("btnUser.Image")));
            this.btnUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUser.Name = "btnUser";
            this.btnUser.Size = new System.Drawing.Size(80, 75);
            this.btnUser.Text = "My Account";
            this.btnUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUser.Click += new System.EventHandler(this.btnUser_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 75);
            // 
            // btnStartCamera
            // 
            this.btnStartCamera.AutoSize = false;
            this.btnStartCamera.Image = ((System.Drawing.Image)(resources.GetObject("btnStartCamera.Image")));
            this.btnStartCamera.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStartCamera.Name = "btnStartCamera";
            this.btnStartCamera.Size = new System.Drawing.Size(80, 75);
            this.btnStartCamera.Text = "Start";
            this.btnStartCamera.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnStartCamera.ToolTipText = "Start Camera";
            this.btnStartCamera.Click += new System.EventHandler(this.btnStartCamera_Click);
            // 
            // btnLaserDetection
            // 
            this.btnLaserDetection.CheckOnClick = true;
            this.btnLaserDetection.Image = ((System.Drawing.Image)(resources.GetObject("btnLaserDetection.Image")));
            this.btnLaserDetection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLaserDetection.Name = "btnLaserDetection";
            this.btnLaserDetection.Size = new System.Drawing.Size(79, 72);
            this.btnLaserDetection.Text = "Laser On/Off";
            this.btnLaserDetection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnLaserDetection.ToolTipText = "Start/Stop Laser Detection";
            this.btnLaserDetection.Click += new System.EventHandler(this.btnLaserDetection_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.AutoSize = false;
            this.btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettings.Image")));
            this.btnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(80, 75);
            this.btnSettings.Text = "Settings";
            this.btnSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSettings.ToolTipText = "Settings";
            this.btnSettings.Click += new System.EventHandler(this.btnTelmelinSettings_Click);
            // 
            // btnStopCamera
            // 
            this.btnStopCamera.AutoSize = false;
            this.btnStopCamera.Image = ((System.Drawing.Image)(resources.GetObject("btnStopCamera.Image")));
            this.btnStopCamera.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStopCamera.Name = "btnStopCamera";
            this.btnStopCamera.Size = new System.Drawing.Size(80, 75);
            this.btnStopCamera.Text = "Stop";
            this.btnStopCamera.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnStopCamera.ToolTipText = "Stop Camera";
            this.btnStopCamera.Click += new System.EventHandler(this.btnStopCamera_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 75);
            // 
            // btnPrevImage
            // 
            this.btnPrevImage.AutoSize = false;
            this.btnPrevImage.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevImage.Image")));
            this.btnPrevImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevImage.Name = "btnPrevImage";
            this.btnPrevImage.Size = new System.Drawing.Size(60, 75);
            this.btnPrevImage.Text = "Prev";
            this.btnPrevImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrevImage.ToolTipText = "Prev";
            this.btnPrevImage.Click += new System.EventHandler(this.btnPrevImage_Click);
            // 
            // btnNextImage
            // 
            this.btnNextImage.AutoSize = false;
            this.btnNextImage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextImage.Image")));
            this.btnNextImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextImage.Name = "btnNextImage";
            this.btnNextImage.Size = new System.Drawing.Size(60, 75);
            this.btnNextImage.Text = "Next";
            this.btnNextImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNextImage.ToolTipText = "Next";
            this.btnNextImage.Click += new System.EventHandler(this.btnNextImage_Click);
            // 
            // btnSaveHitImages
            // 
            this.btnSaveHitImages.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveHitImages.Image")));
            this.btnSaveHitImages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveHitImages.Name = "btnSaveHitImages";
            this.btnSaveHitImages.Size = new System.Drawing.Size(76, 72);
            this.btnSaveHitImages.Text = "Save Images";
            this.btnSaveHitImages.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSaveHitImages.Visible = false;
            this.btnSaveHitImages.Click += new System.EventHandler(this.btnSaveHitImages_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 75);
            this.toolStripSeparator10.Visible = false;
            // 
            // btnOTC
            // 
            this.btnOTC.AutoSize = false;
            this.btnOTC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddOTC,
            this.toolStripSeparator9,
            this.menuEditOTC,
            this.menuDeleteAllOTC});
            this.btnOTC.Image = ((System.Drawing.Image)(resources.GetObject("btnOTC.Image")));
            this.btnOTC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOTC.Name = "btnOTC";
            this.btnOTC.Size = new System.Drawing.Size(110, 72);
            this.btnOTC.Text = "OTC";
            this.btnOTC.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOTC.ToolTipText = "Object to Target Conversion";
            // 
            // menuAddOTC
            // 
            this.menuAddOTC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddOtcCircle,
            this.menuOtcRectangle,
            this.menuOtcPolygon,
            this.falseDetectionTargetToolStripMenuItem});
            this.menuAddOTC.Name = "menuAddOTC";
            this.menuAddOTC.Size = new System.Drawing.Size(155, 22);
            this.menuAddOTC.Text = "Add OTC Target";
            // 
            // menuAddOtcCircle
            // 
            this.menuAddOtcCircle.Name = "menuAddOtcCircle";
            this.menuAddOtcCircle.Size = new System.Drawing.Size(181, 22);
            this.menuAddOtcCircle.Text = "Circle Target";
            this.menuAddOtcCircle.Click += new System.EventHandler(this.menuAddOtcCircle_Click);
            // 
            // menuOtcRectangle
            // 
            this.menuOtcRectangle.Name = "menuOtcRectangle";
            this.menuOtcRectangle.Size = new System.Drawing.Size(181, 22);
            this.menuOtcRectangle.Text = "Rectangle Target";
            this.menuOtcRectangle.Click += new System.EventHandler(this.menuOtcRectangle_Click);
            // 
            // menuOtcPolygon
            // 
            this.menuOtcPolygon.Name = "menuOtcPolygon";
            this.menuOtcPolygon.Size = new System.Drawing.Size(181, 22);
            this.menuOtcPolygon.Text = "Polygon Target";
            this.menuOtcPolygon.Click += new System.EventHandler(this.menuOtcPolygon_Click);
            // 
            // falseDetectionTargetToolStripMenuItem
            // 
            this.falseDetectionTargetToolStripMenuItem.Name = "falseDetectionTargetToolStripMenuItem";
            this.falseDetectionTargetToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.falseDetectionTargetToolStripMenuItem.Text = "False Detection Area";
            this.falseDetectionTargetToolStripMenuItem.Visible = false;
            this.falseDetectionTargetToolStripMenuItem.Click += new System.EventHandler(this.falseDetectionTargetToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(152, 6);
            // 
            // menuEditOTC
            // 
            this.menuEditOTC.Name = "menuEditOTC";
            this.menuEditOTC.Size = new System.Drawing.Size(155, 22);
            this.menuEditOTC.Text = "Edit Targets";
            // 
            // menuDeleteAllOTC
            // 
            this.menuDeleteAllOTC.Name = "menuDeleteAllOTC";
            this.menuDeleteAllOTC.Size = new System.Drawing.Size(155, 22);
            this.menuDeleteAllOTC.Text = "Delete All";
            this.menuDeleteAllOTC.Click += new System.EventHandler(this.menuDeleteAllOTC_Click);
            // 
            // btnCustomDrills
            // 
            this.btnCustomDrills.AutoSize = false;
            this.btnCustomDrills.Image = ((System.Drawing.Image)(resources.GetObject("btnCustomDrills.Image")));
            this.btnCustomDrills.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCustomDrills.Name = "btnCustomDrills";
            this.btnCustomDrills.Size = new System.Drawing.Size(110, 72);
            this.btnCustomDrills.Text = "Custom Drills";
            this.btnCustomDrills.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCustomDrills.ToolTipText = "Custom Drills Editor";
            this.btnCustomDrills.Click += new System.EventHandler(this.btnCustomDrills_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 75);
            // 
            // btnNormetixModules
            // 
            this.btnNormetixModules.AutoSize = false;
            this.btnNormetixModules.BackColor = System.Drawing.Color.DimGray;
            this.btnNormetixModules.ForeColor = System.Drawing.Color.White;
            this.btnNormetixModules.Image = ((System.Drawing.Image)(resources.GetObject("btnNormetixModules.Image")));
            this.btnNormetixModules.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNormetixModules.Name = "btnNormetixModules";
            this.btnNormetixModules.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnNormetixModules.Size = new System.Drawing.Size(110, 72);
            this.btnNormetixModules.Text = "Plugin";
            this.btnNormetixModules.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNormetixModules.ToolTipText = "Extensions";
            this.btnNormetixModules.Click += new System.EventHandler(this.btnStartNormetix_Click);
            // 
            // btnVsrSwitch
            // 
            this.btnVsrSwitch.AutoSize = false;
            this.btnVsrSwitch.Image = global::VirtualShootingRange.Properties.Resources.switch_off;
            this.btnVsrSwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVsrSwitch.Name = "btnVsrSwitch";
            this.btnVsrSwitch.Size = new System.Drawing.Size(90, 72);
            this.btnVsrSwitch.Text = "PI Mode";
            this.btnVsrSwitch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnVsrSwitch.ToolTipText = "Switch Off Plug-In Mode";
            this.btnVsrSwitch.Click += new System.EventHandler(this.btnVsrSwitch_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 75);
            // 
            // lblVsrName
            // 
            this.lblVsrName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVsrName.BackColor = System.Drawing.Color.DimGray;
            this.lblVsrName.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVsrName.ForeColor = System.Drawing.Color.SeaShell;
            this.lblVsrName.Location = new System.Drawing.Point(1303, 19);
            this.lblVsrName.Name = "lblVsrName";
            this.lblVsrName.Size = new System.Drawing.Size(475, 33);
            this.lblVsrName.TabIndex = 1;
            this.lblVsrName.Text = "label1";
            this.lblVsrName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statusBar
            // 
            this.statusBar.BackColor = System.Drawing.Color.DimGray;
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.stlblConnStatus});
            this.statusBar.Location = new System.Drawing.Point(0, 1002);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(1787, 22);
            this.statusBar.TabIndex = 2;
            this.statusBar.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(1730, 17);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // stlblConnStatus
            // 
            this.stlblConnStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.stlblConnStatus.ForeColor = System.Drawing.Color.LimeGreen;
            this.stlblConnStatus.Name = "stlblConnStatus";
            this.stlblConnStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.stlblConnStatus.Size = new System.Drawing.Size(42, 17);
            this.stlblConnStatus.Text = "Online";
            this.stlblConnStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlLeft.Controls.Add(this.grBoxCalibration);
            this.pnlLeft.Controls.Add(this.chbLiveViewTarget);
            this.pnlLeft.Controls.Add(this.gbCamera);
            this.pnlLeft.Controls.Add(this.lblMousePosition);
            this.pnlLeft.Controls.Add(this.btnRefreshCamera);
            this.pnlLeft.Controls.Add(this.groupVsrMonitor);
            this.pnlLeft.Controls.Add(this.chbLiveView);
            this.pnlLeft.Controls.Add(this.picLiveView);
            this.pnlLeft.Controls.Add(this.cmbResolution);
            this.pnlLeft.Controls.Add(this.label2);
            this.pnlLeft.Controls.Add(this.cmbCameras);
            this.pnlLeft.Controls.Add(this.label1);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 75);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(332, 927);
            this.pnlLeft.TabIndex = 3;
            // 
            // grBoxCalibration
            // 
            this.grBoxCalibration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.grBoxCalibration.Controls.Add(this.btnMoveDown);
            this.grBoxCalibration.Controls.Add(this.btnMoveUp);
            this.grBoxCalibration.Controls.Add(this.chbX5);
            this.grBoxCalibration.Controls.Add(this.btnClearCalibration);
            this.grBoxCalibration.Controls.Add(this.btnMoveLeft);
            this.grBoxCalibration.Controls.Add(this.btnMoveRight);
            this.grBoxCalibration.Controls.Add(this.lblOffsetXY);
            this.grBoxCalibration.Controls.Add(this.label16);
            this.grBoxCalibration.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.grBoxCalibration.Location = new System.Drawing.Point(10, 711);
            this.grBoxCalibration.Name = "grBoxCalibration";
            this.grBoxCalibration.Size = new System.Drawing.Size(304, 111);
            this.grBoxCalibration.TabIndex = 14;
            this.grBoxCalibration.TabStop = false;
            this.grBoxCalibration.Text = "Laser Calibration";
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.btnMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
            this.btnMoveDown.Location = new System.Drawing.Point(94, 67);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(32, 32);
            this.btnMoveDown.TabIndex = 41;
            this.btnMoveDown.UseVisualStyleBackColor = false;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.btnMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
            this.btnMoveUp.Location = new System.Drawing.Point(52, 67);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(32, 32);
            this.btnMoveUp.TabIndex = 40;
            this.btnMoveUp.UseVisualStyleBackColor = false;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // chbX5
            // 
            this.chbX5.AutoSize = true;
            this.chbX5.Checked = true;
            this.chbX5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbX5.Location = new System.Drawing.Point(183, 73);
            this.chbX5.Name = "chbX5";
            this.chbX5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chbX5.Size = new System.Drawing.Size(41, 22);
            this.chbX5.TabIndex = 39;
            this.chbX5.Text = "x5";
            this.chbX5.UseVisualStyleBackColor = true;
            // 
            // btnClearCalibration
            // 
            this.btnClearCalibration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.btnClearCalibration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearCalibration.Image = ((System.Drawing.Image)(resources.GetObject("btnClearCalibration.Image")));
            this.btnClearCalibration.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearCalibration.Location = new System.Drawing.Point(183, 22);
            this.btnClearCalibration.Name = "btnClearCalibration";
            this.btnClearCalibration.Size = new System.Drawing.Size(104, 35);
            this.btnClearCalibration.TabIndex = 38;
            this.btnClearCalibration.Text = "   Clear ";
            this.btnClearCalibration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClearCalibration.UseVisualStyleBackColor = false;
            this.btnClearCalibration.Click += new System.EventHandler(this.btnClearCalibration_Click);
            // 
            // btnMoveLeft
            // 
            this.btnMoveLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.btnMoveLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveLeft.Image")));
            this.btnMoveLeft.Location = new System.Drawing.Point(10, 67);
            this.btnMoveLeft.Name = "btnMoveLeft";
            this.btnMoveLeft.Size = new System.Drawing.Size(32, 32);
            this.btnMoveLeft.TabIndex = 37;
            this.btnMoveLeft.UseVisualStyleBackColor = false;
            this.btnMoveLeft.Click += new System.EventHandler(this.btnMoveOffsetMinus_Click);
            // 
            // btnMoveRight
            // 
            this.btnMoveRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.btnMoveRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveRight.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveRight.Image")));
            this.btnMoveRight.Location = new System.Drawing.Point(136, 67);
            this.btnMoveRight.Name = "btnMoveRight";
            this.btnMoveRight.Size = new System.Drawing.Size(32, 32);
            this.btnMoveRight.TabIndex = 36;
            this.btnMoveRight.UseVisualStyleBackColor = false;
            this.btnMoveRight.Click += new System.EventHandler(this.btnMoveOffsetPlus_Click);
            // 
            // lblOffsetXY
            // 
            this.lblOffsetXY.AutoSize = true;
            this.lblOffsetXY.Location = new System.Drawing.Point(81, 30);
            this.lblOffsetXY.Name = "lblOffsetXY";
            this.lblOffsetXY.Size = new System.Drawing.Size(45, 18);
            this.lblOffsetXY.TabIndex = 30;
            this.lblOffsetXY.Text = "[ 0, 0 ]";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 30);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(74, 18);
            this.label16.TabIndex = 28;
            this.label16.Text = "Offset X, Y:";
            // 
            // chbLiveViewTarget
            // 
            this.chbLiveViewTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbLiveViewTarget.AutoSize = true;
            this.chbLiveViewTarget.Location = new System.Drawing.Point(227, 135);
            this.chbLiveViewTarget.Name = "chbLiveViewTarget";
            this.chbLiveViewTarget.Size = new System.Drawing.Size(98, 22);
            this.chbLiveViewTarget.TabIndex = 13;
            this.chbLiveViewTarget.Text = " Preview >>";
            this.chbLiveViewTarget.UseVisualStyleBackColor = true;
            // 
            // gbCamera
            // 
            this.gbCamera.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.gbCamera.Controls.Add(this.btnCameraSettings);
            this.gbCamera.Controls.Add(this.btnAutoSensitivity);
            this.gbCamera.Controls.Add(this.cmbDetectionMode);
            this.gbCamera.Controls.Add(this.label8);
            this.gbCamera.Controls.Add(this.gainSelector);
            this.gbCamera.Controls.Add(this.lblGain);
            this.gbCamera.Controls.Add(this.label10);
            this.gbCamera.Controls.Add(this.label11);
            this.gbCamera.Controls.Add(this.sensitivityUpDown);
            this.gbCamera.Enabled = false;
            this.gbCamera.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.gbCamera.Location = new System.Drawing.Point(10, 509);
            this.gbCamera.Name = "gbCamera";
            this.gbCamera.Size = new System.Drawing.Size(304, 194);
            this.gbCamera.TabIndex = 12;
            this.gbCamera.TabStop = false;
            this.gbCamera.Text = "Camera";
            // 
            // btnCameraSettings
            // 
            this.btnCameraSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCameraSettings.BackColor = System.Drawing.Color.DimGray;
            this.btnCameraSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCameraSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCameraSettings.Location = new System.Drawing.Point(13, 148);
            this.btnCameraSettings.Name = "btnCameraSettings";
            this.btnCameraSettings.Size = new System.Drawing.Size(274, 35);
            this.btnCameraSettings.TabIndex = 38;
            this.btnCameraSettings.TabStop = false;
            this.btnCameraSettings.Text = "Camera Settings";
            this.btnCameraSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCameraSettings.UseVisualStyleBackColor = false;
            this.btnCameraSettings.Visible = false;
            this.btnCameraSettings.Click += new System.EventHandler(this.btnCameraSettings_Click);
            // 
            // btnAutoSensitivity
            // 
            this.btnAutoSensitivity.BackColor = System.Drawing.Color.DimGray;
            this.btnAutoSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAutoSensitivity.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoSensitivity.Image")));
            this.btnAutoSensitivity.Location = new System.Drawing.Point(194, 30);
            this.btnAutoSensitivity.Name = "btnAutoSensitivity";
            this.btnAutoSensitivity.Size = new System.Drawing.Size(93, 28);
            this.btnAutoSensitivity.TabIndex = 35;
            this.btnAutoSensitivity.TabStop = false;
            this.btnAutoSensitivity.Text = "Auto";
            this.btnAutoSensitivity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAutoSensitivity.UseVisualStyleBackColor = false;
            this.btnAutoSensitivity.Click += new System.EventHandler(this.btnAutoSensitivity_Click);
            // 
            // cmbDetectionMode
            // 
            this.cmbDetectionMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.cmbDetectionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDetectionMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbDetectionMode.ForeColor = System.Drawing.Color.White;
            this.cmbDetectionMode.FormattingEnabled = true;
            this.cmbDetectionMode.Items.AddRange(new object[] {
            "Precise",
            "Very Good",
            "Good"});
            this.cmbDetectionMode.Location = new System.Drawing.Point(127, 83);
            this.cmbDetectionMode.Name = "cmbDetectionMode";
            this.cmbDetectionMode.Size = new System.Drawing.Size(160, 26);
            this.cmbDetectionMode.TabIndex = 34;
            this.cmbDetectionMode.SelectedIndexChanged += new System.EventHandler(this.cmbDetectionMode_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 86);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(111, 18);
            this.label8.TabIndex = 33;
            this.label8.Text = "Detection Mode:";
            // 
            // gainSelector
            // 
            this.gainSelector.AutoSize = false;
            this.gainSelector.LargeChange = 2;
            this.gainSelector.Location = new System.Drawing.Point(69, 127);
            this.gainSelector.Maximum = 40;
            this.gainSelector.Name = "gainSelector";
            this.gainSelector.Size = new System.Drawing.Size(218, 35);
            this.gainSelector.TabIndex = 32;
            this.gainSelector.ValueChanged += new System.EventHandler(this.gainSelector_ValueChanged);
            // 
            // lblGain
            // 
            this.lblGain.AutoSize = true;
            this.lblGain.Location = new System.Drawing.Point(10, 127);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(40, 18);
            this.lblGain.TabIndex = 31;
            this.lblGain.Text = "Gain:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(157, 35);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(19, 18);
            this.label10.TabIndex = 30;
            this.label10.Text = "%";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 35);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(76, 18);
            this.label11.TabIndex = 29;
            this.label11.Text = "Sensitivity:";
            // 
            // sensitivityUpDown
            // 
            this.sensitivityUpDown.BackColor = System.Drawing.Color.Gray;
            this.sensitivityUpDown.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.sensitivityUpDown.Location = new System.Drawing.Point(101, 33);
            this.sensitivityUpDown.Name = "sensitivityUpDown";
            this.sensitivityUpDown.Size = new System.Drawing.Size(50, 26);
            this.sensitivityUpDown.TabIndex = 28;
            this.sensitivityUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sensitivityUpDown.Value = new decimal(new int[] {
            97,
            0,
            0,
            0});
            this.sensitivityUpDown.ValueChanged += new System.EventHandler(this.sensitivityUpDown_ValueChanged);
            // 
            // lblMousePosition
            // 
            this.lblMousePosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMousePosition.ForeColor = System.Drawing.Color.SeaShell;
            this.lblMousePosition.Location = new System.Drawing.Point(3, 889);
            this.lblMousePosition.Name = "lblMousePosition";
            this.lblMousePosition.Size = new System.Drawing.Size(311, 25);
            this.lblMousePosition.TabIndex = 1;
            this.lblMousePosition.Text = "X , Y";
            this.lblMousePosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRefreshCamera
            // 
            this.btnRefreshCamera.BackColor = System.Drawing.Color.DimGray;
            this.btnRefreshCamera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshCamera.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshCamera.Image")));
            this.btnRefreshCamera.Location = new System.Drawing.Point(291, 37);
            this.btnRefreshCamera.Name = "btnRefreshCamera";
            this.btnRefreshCamera.Size = new System.Drawing.Size(25, 25);
            this.btnRefreshCamera.TabIndex = 11;
            this.btnRefreshCamera.TabStop = false;
            this.btnRefreshCamera.UseVisualStyleBackColor = false;
            this.btnRefreshCamera.Click += new System.EventHandler(this.btnRefreshCamera_Click);
            // 
            // groupVsrMonitor
            // 
            this.groupVsrMonitor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.groupVsrMonitor.Controls.Add(this.lblHitCounter);
            this.groupVsrMonitor.Controls.Add(this.label6);
            this.groupVsrMonitor.Controls.Add(this.lblStatsDetection);
            this.groupVsrMonitor.Controls.Add(this.lblStatsFrames);
            this.groupVsrMonitor.Controls.Add(this.lblStatsFps);
            this.groupVsrMonitor.Controls.Add(this.lblStatsTime);
            this.groupVsrMonitor.Controls.Add(this.label7);
            this.groupVsrMonitor.Controls.Add(this.label5);
            this.groupVsrMonitor.Controls.Add(this.label4);
            this.groupVsrMonitor.Controls.Add(this.label3);
            this.groupVsrMonitor.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.groupVsrMonitor.Location = new System.Drawing.Point(10, 350);
            this.groupVsrMonitor.Name = "groupVsrMonitor";
            this.groupVsrMonitor.Size = new System.Drawing.Size(304, 153);
            this.groupVsrMonitor.TabIndex = 10;
            this.groupVsrMonitor.TabStop = false;
            this.groupVsrMonitor.Text = "System Monitor";
            // 
            // lblHitCounter
            // 
            this.lblHitCounter.Font = new System.Drawing.Font("Calibri", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblHitCounter.ForeColor = System.Drawing.Color.LawnGreen;
            this.lblHitCounter.Location = new System.Drawing.Point(171, 56);
            this.lblHitCounter.Name = "lblHitCounter";
            this.lblHitCounter.Size = new System.Drawing.Size(127, 74);
            this.lblHitCounter.TabIndex = 29;
            this.lblHitCounter.Text = "0";
            this.lblHitCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(191, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 18);
            this.label6.TabIndex = 26;
            this.label6.Text = "Shots:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 18);
            this.label7.TabIndex = 12;
            this.label7.Text = "Frames:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 18);
            this.label5.TabIndex = 10;
            this.label5.Text = "Time:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "FPS:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 18);
            this.label3.TabIndex = 20;
            this.label3.Text = "Det:";
            // 
            // chbLiveView
            // 
            this.chbLiveView.AutoSize = true;
            this.chbLiveView.Checked = true;
            this.chbLiveView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLiveView.Location = new System.Drawing.Point(10, 135);
            this.chbLiveView.Name = "chbLiveView";
            this.chbLiveView.Size = new System.Drawing.Size(106, 22);
            this.chbLiveView.TabIndex = 5;
            this.chbLiveView.Text = "CameraView";
            this.chbLiveView.UseVisualStyleBackColor = true;
            // 
            // picLiveView
            // 
            this.picLiveView.BackColor = System.Drawing.Color.Gray;
            this.picLiveView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLiveView.Location = new System.Drawing.Point(10, 163);
            this.picLiveView.Name = "picLiveView";
            this.picLiveView.Size = new System.Drawing.Size(304, 171);
            this.picLiveView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLiveView.TabIndex = 4;
            this.picLiveView.TabStop = false;
            // 
            // cmbResolution
            // 
            this.cmbResolution.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.cmbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResolution.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbResolution.ForeColor = System.Drawing.Color.White;
            this.cmbResolution.FormattingEnabled = true;
            this.cmbResolution.Location = new System.Drawing.Point(10, 96);
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.Size = new System.Drawing.Size(304, 26);
            this.cmbResolution.TabIndex = 3;
            this.cmbResolution.TabStop = false;
            this.cmbResolution.SelectedIndexChanged += new System.EventHandler(this.cmbResolution_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Resolution";
            // 
            // cmbCameras
            // 
            this.cmbCameras.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.cmbCameras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCameras.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbCameras.ForeColor = System.Drawing.Color.White;
            this.cmbCameras.FormattingEnabled = true;
            this.cmbCameras.Location = new System.Drawing.Point(10, 36);
            this.cmbCameras.Name = "cmbCameras";
            this.cmbCameras.Size = new System.Drawing.Size(275, 26);
            this.cmbCameras.TabIndex = 1;
            this.cmbCameras.TabStop = false;
            this.cmbCameras.SelectedIndexChanged += new System.EventHandler(this.cmbCameras_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.SeaShell;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Camera";
            // 
            // GlobalTimer
            // 
            this.GlobalTimer.Interval = 10000;
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.DimGray;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSnapshot,
            this.btnDetectionArea,
            this.toolStripSeparator3,
            this.btnResetHits,
            this.toolStripSeparator6});
            this.toolStrip2.Location = new System.Drawing.Point(332, 75);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1455, 54);
            this.toolStrip2.TabIndex = 5;
            this.toolStrip2.Tag = "0";
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btnSnapshot
            // 
            this.btnSnapshot.AutoSize = false;
            this.btnSnapshot.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnSnapshot.Image = ((System.Drawing.Image)(resources.GetObject("btnSnapshot.Image")));
            this.btnSnapshot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSnapshot.Name = "btnSnapshot";
            this.btnSnapshot.Size = new System.Drawing.Size(80, 51);
            this.btnSnapshot.Text = "SnapShot";
            this.btnSnapshot.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSnapshot.ToolTipText = "Camera SnapShot";
            this.btnSnapshot.Click += new System.EventHandler(this.btnSnapshot_Click);
            // 
            // btnDetectionArea
            // 
            this.btnDetectionArea.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnDetectionArea.Image = ((System.Drawing.Image)(resources.GetObject("btnDetectionArea.Image")));
            this.btnDetectionArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDetectionArea.Name = "btnDetectionArea";
            this.btnDetectionArea.Size = new System.Drawing.Size(89, 51);
            this.btnDetectionArea.Text = "Detection Area";
            this.btnDetectionArea.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDetectionArea.ToolTipText = "Select Target Area";
            this.btnDetectionArea.Click += new System.EventHandler(this.btnDetectionArea_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 54);
            // 
            // btnResetHits
            // 
            this.btnResetHits.AutoSize = false;
            this.btnResetHits.Image = ((System.Drawing.Image)(resources.GetObject("btnResetHits.Image")));
            this.btnResetHits.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnResetHits.Name = "btnResetHits";
            this.btnResetHits.Size = new System.Drawing.Size(80, 51);
            this.btnResetHits.Text = "Reset hits";
            this.btnResetHits.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnResetHits.ToolTipText = "Reset hits and targets";
            this.btnResetHits.Click += new System.EventHandler(this.btnResetHits_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 54);
            // 
            // pnlTarget
            // 
            this.pnlTarget.BackColor = System.Drawing.Color.DarkGray;
            this.pnlTarget.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTarget.Controls.Add(this.toolStripDebug);
            this.pnlTarget.Controls.Add(this.txtDebugConsole);
            this.pnlTarget.Controls.Add(this.picBoxTargetArea);
            this.pnlTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTarget.Location = new System.Drawing.Point(332, 129);
            this.pnlTarget.Name = "pnlTarget";
            this.pnlTarget.Size = new System.Drawing.Size(1266, 873);
            this.pnlTarget.TabIndex = 7;
            this.pnlTarget.Resize += new System.EventHandler(this.pnlTarget_Resize);
            // 
            // toolStripDebug
            // 
            this.toolStripDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.toolStripDebug.AutoSize = false;
            this.toolStripDebug.BackColor = System.Drawing.Color.DarkGray;
            this.toolStripDebug.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripDebug.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.btnDiagnostics});
            this.toolStripDebug.Location = new System.Drawing.Point(382, 842);
            this.toolStripDebug.Name = "toolStripDebug";
            this.toolStripDebug.Size = new System.Drawing.Size(250, 25);
            this.toolStripDebug.TabIndex = 6;
            this.toolStripDebug.Text = "toolStrip3";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "toolStripButton2";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "toolStripButton3";
            // 
            // btnDiagnostics
            // 
            this.btnDiagnostics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDiagnostics.Image = ((System.Drawing.Image)(resources.GetObject("btnDiagnostics.Image")));
            this.btnDiagnostics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDiagnostics.Name = "btnDiagnostics";
            this.btnDiagnostics.Size = new System.Drawing.Size(23, 22);
            this.btnDiagnostics.Text = "Diagnostics Window";
            this.btnDiagnostics.Click += new System.EventHandler(this.btnDiagnostics_Click);
            // 
            // txtDebugConsole
            // 
            this.txtDebugConsole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDebugConsole.BackColor = System.Drawing.Color.Black;
            this.txtDebugConsole.ForeColor = System.Drawing.Color.Lime;
            this.txtDebugConsole.Location = new System.Drawing.Point(3, 842);
            this.txtDebugConsole.Name = "txtDebugConsole";
            this.txtDebugConsole.Size = new System.Drawing.Size(376, 26);
            this.txtDebugConsole.TabIndex = 5;
            this.txtDebugConsole.Text = "Debug console: Enter command";
            this.txtDebugConsole.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDebugConsole_KeyDown);
            // 
            // picBoxTargetArea
            // 
            this.picBoxTargetArea.BackColor = System.Drawing.Color.Transparent;
            this.picBoxTargetArea.Image = ((System.Drawing.Image)(resources.GetObject("picBoxTargetArea.Image")));
            this.picBoxTargetArea.Location = new System.Drawing.Point(5, 3);
            this.picBoxTargetArea.Name = "picBoxTargetArea";
            this.picBoxTargetArea.Size = new System.Drawing.Size(1083, 720);
            this.picBoxTargetArea.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBoxTargetArea.TabIndex = 0;
            this.picBoxTargetArea.TabStop = false;
            this.picBoxTargetArea.Paint += new System.Windows.Forms.PaintEventHandler(this.picBoxTargetArea_Paint);
            this.picBoxTargetArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBoxTargetArea_MouseDown);
            this.picBoxTargetArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBoxTargetArea_MouseMove);
            this.picBoxTargetArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBoxTargetArea_MouseUp);
            // 
            // pnlHits
            // 
            this.pnlHits.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHits.Controls.Add(this.cmbDisplay);
            this.pnlHits.Controls.Add(this.label12);
            this.pnlHits.Controls.Add(this.chbHideTargets);
            this.pnlHits.Controls.Add(this.pnlDistanceSettings);
            this.pnlHits.Controls.Add(this.btnActivateDrill);
            this.pnlHits.Controls.Add(this.chbAutoCloseStats);
            this.pnlHits.Controls.Add(this.chbAutoRepeat);
            this.pnlHits.Controls.Add(this.btnStartDrill);
            this.pnlHits.Controls.Add(this.cmbShootingDrills);
            this.pnlHits.Controls.Add(this.label9);
            this.pnlHits.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHits.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.pnlHits.Location = new System.Drawing.Point(1598, 129);
            this.pnlHits.Name = "pnlHits";
            this.pnlHits.Size = new System.Drawing.Size(189, 873);
            this.pnlHits.TabIndex = 6;
            // 
            // cmbDisplay
            // 
            this.cmbDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.cmbDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplay.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbDisplay.ForeColor = System.Drawing.Color.White;
            this.cmbDisplay.FormattingEnabled = true;
            this.cmbDisplay.Location = new System.Drawing.Point(10, 98);
            this.cmbDisplay.Name = "cmbDisplay";
            this.cmbDisplay.Size = new System.Drawing.Size(168, 26);
            this.cmbDisplay.TabIndex = 12;
            this.cmbDisplay.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.SeaShell;
            this.label12.Location = new System.Drawing.Point(7, 75);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 18);
            this.label12.TabIndex = 11;
            this.label12.Text = "Display";
            // 
            // chbHideTargets
            // 
            this.chbHideTargets.AutoSize = true;
            this.chbHideTargets.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.chbHideTargets.Location = new System.Drawing.Point(10, 322);
            this.chbHideTargets.Name = "chbHideTargets";
            this.chbHideTargets.Size = new System.Drawing.Size(103, 22);
            this.chbHideTargets.TabIndex = 10;
            this.chbHideTargets.Text = "Hide Targets";
            this.chbHideTargets.UseVisualStyleBackColor = true;
            // 
            // pnlDistanceSettings
            // 
            this.pnlDistanceSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.pnlDistanceSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDistanceSettings.Controls.Add(this.cmbAnchor);
            this.pnlDistanceSettings.Controls.Add(this.label13);
            this.pnlDistanceSettings.Controls.Add(this.btnApplyDistance);
            this.pnlDistanceSettings.Controls.Add(this.lblUnitShootDist);
            this.pnlDistanceSettings.Controls.Add(this.lblUnitSCDist);
            this.pnlDistanceSettings.Controls.Add(this.lblUnitPW);
            this.pnlDistanceSettings.Controls.Add(this.btnSwitchUnits);
            this.pnlDistanceSettings.Controls.Add(this.txtProjectionWidth);
            this.pnlDistanceSettings.Controls.Add(this.txtDistFromScreen);
            this.pnlDistanceSettings.Controls.Add(this.txtShootingDistance);
            this.pnlDistanceSettings.Controls.Add(this.lblDistanceFromScreen);
            this.pnlDistanceSettings.Controls.Add(this.lblShootingDistance);
            this.pnlDistanceSettings.Controls.Add(this.lblProjectionWidth);
            this.pnlDistanceSettings.Location = new System.Drawing.Point(3, 376);
            this.pnlDistanceSettings.Name = "pnlDistanceSettings";
            this.pnlDistanceSettings.Size = new System.Drawing.Size(179, 375);
            this.pnlDistanceSettings.TabIndex = 9;
            this.pnlDistanceSettings.Visible = false;
            // 
            // cmbAnchor
            // 
            this.cmbAnchor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.cmbAnchor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnchor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbAnchor.ForeColor = System.Drawing.Color.White;
            this.cmbAnchor.FormattingEnabled = true;
            this.cmbAnchor.Items.AddRange(new object[] {
            "Top ",
            "Middle",
            "Bottom"});
            this.cmbAnchor.Location = new System.Drawing.Point(6, 276);
            this.cmbAnchor.Name = "cmbAnchor";
            this.cmbAnchor.Size = new System.Drawing.Size(160, 26);
            this.cmbAnchor.TabIndex = 42;
            this.cmbAnchor.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.SeaShell;
            this.label13.Location = new System.Drawing.Point(3, 253);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(93, 18);
            this.label13.TabIndex = 41;
            this.label13.Text = "Target Anchor";
            // 
            // btnApplyDistance
            // 
            this.btnApplyDistance.BackColor = System.Drawing.Color.DimGray;
            this.btnApplyDistance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyDistance.Location = new System.Drawing.Point(6, 322);
            this.btnApplyDistance.Name = "btnApplyDistance";
            this.btnApplyDistance.Size = new System.Drawing.Size(160, 33);
            this.btnApplyDistance.TabIndex = 40;
            this.btnApplyDistance.TabStop = false;
            this.btnApplyDistance.Tag = "";
            this.btnApplyDistance.Text = "Apply";
            this.btnApplyDistance.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnApplyDistance.UseVisualStyleBackColor = false;
            this.btnApplyDistance.Click += new System.EventHandler(this.btnApplyDistance_Click);
            // 
            // lblUnitShootDist
            // 
            this.lblUnitShootDist.AutoSize = true;
            this.lblUnitShootDist.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUnitShootDist.Location = new System.Drawing.Point(85, 213);
            this.lblUnitShootDist.Name = "lblUnitShootDist";
            this.lblUnitShootDist.Size = new System.Drawing.Size(46, 18);
            this.lblUnitShootDist.TabIndex = 39;
            this.lblUnitShootDist.Text = "meter";
            this.lblUnitShootDist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnitSCDist
            // 
            this.lblUnitSCDist.AutoSize = true;
            this.lblUnitSCDist.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUnitSCDist.Location = new System.Drawing.Point(85, 150);
            this.lblUnitSCDist.Name = "lblUnitSCDist";
            this.lblUnitSCDist.Size = new System.Drawing.Size(46, 18);
            this.lblUnitSCDist.TabIndex = 38;
            this.lblUnitSCDist.Text = "meter";
            this.lblUnitSCDist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnitPW
            // 
            this.lblUnitPW.AutoSize = true;
            this.lblUnitPW.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUnitPW.Location = new System.Drawing.Point(85, 89);
            this.lblUnitPW.Name = "lblUnitPW";
            this.lblUnitPW.Size = new System.Drawing.Size(76, 18);
            this.lblUnitPW.TabIndex = 37;
            this.lblUnitPW.Text = "centimeter";
            this.lblUnitPW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSwitchUnits
            // 
            this.btnSwitchUnits.BackColor = System.Drawing.Color.DimGray;
            this.btnSwitchUnits.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwitchUnits.Location = new System.Drawing.Point(6, 19);
            this.btnSwitchUnits.Name = "btnSwitchUnits";
            this.btnSwitchUnits.Size = new System.Drawing.Size(160, 33);
            this.btnSwitchUnits.TabIndex = 36;
            this.btnSwitchUnits.TabStop = false;
            this.btnSwitchUnits.Tag = "0";
            this.btnSwitchUnits.Text = "US/Imperial";
            this.btnSwitchUnits.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSwitchUnits.UseVisualStyleBackColor = false;
            this.btnSwitchUnits.Click += new System.EventHandler(this.btnSwitchUnits_Click);
            // 
            // txtProjectionWidth
            // 
            this.txtProjectionWidth.Location = new System.Drawing.Point(6, 86);
            this.txtProjectionWidth.Name = "txtProjectionWidth";
            this.txtProjectionWidth.Size = new System.Drawing.Size(73, 26);
            this.txtProjectionWidth.TabIndex = 32;
            this.txtProjectionWidth.Text = "220";
            this.txtProjectionWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtDistFromScreen
            // 
            this.txtDistFromScreen.Location = new System.Drawing.Point(6, 147);
            this.txtDistFromScreen.Name = "txtDistFromScreen";
            this.txtDistFromScreen.Size = new System.Drawing.Size(73, 26);
            this.txtDistFromScreen.TabIndex = 31;
            this.txtDistFromScreen.Text = "5";
            this.txtDistFromScreen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtShootingDistance
            // 
            this.txtShootingDistance.Location = new System.Drawing.Point(6, 210);
            this.txtShootingDistance.Name = "txtShootingDistance";
            this.txtShootingDistance.Size = new System.Drawing.Size(73, 26);
            this.txtShootingDistance.TabIndex = 30;
            this.txtShootingDistance.Text = "5";
            this.txtShootingDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDistanceFromScreen
            // 
            this.lblDistanceFromScreen.AutoSize = true;
            this.lblDistanceFromScreen.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDistanceFromScreen.Location = new System.Drawing.Point(3, 126);
            this.lblDistanceFromScreen.Name = "lblDistanceFromScreen";
            this.lblDistanceFromScreen.Size = new System.Drawing.Size(139, 18);
            this.lblDistanceFromScreen.TabIndex = 29;
            this.lblDistanceFromScreen.Text = "Distance from Screen";
            this.lblDistanceFromScreen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShootingDistance
            // 
            this.lblShootingDistance.AutoSize = true;
            this.lblShootingDistance.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblShootingDistance.Location = new System.Drawing.Point(3, 189);
            this.lblShootingDistance.Name = "lblShootingDistance";
            this.lblShootingDistance.Size = new System.Drawing.Size(118, 18);
            this.lblShootingDistance.TabIndex = 28;
            this.lblShootingDistance.Text = "Shooting Distance";
            this.lblShootingDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProjectionWidth
            // 
            this.lblProjectionWidth.AutoSize = true;
            this.lblProjectionWidth.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblProjectionWidth.Location = new System.Drawing.Point(3, 65);
            this.lblProjectionWidth.Name = "lblProjectionWidth";
            this.lblProjectionWidth.Size = new System.Drawing.Size(112, 18);
            this.lblProjectionWidth.TabIndex = 27;
            this.lblProjectionWidth.Text = "Projection Width";
            this.lblProjectionWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnActivateDrill
            // 
            this.btnActivateDrill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActivateDrill.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnActivateDrill.Image = ((System.Drawing.Image)(resources.GetObject("btnActivateDrill.Image")));
            this.btnActivateDrill.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnActivateDrill.Location = new System.Drawing.Point(10, 10);
            this.btnActivateDrill.Name = "btnActivateDrill";
            this.btnActivateDrill.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnActivateDrill.Size = new System.Drawing.Size(168, 58);
            this.btnActivateDrill.TabIndex = 8;
            this.btnActivateDrill.Text = " Open Drill";
            this.btnActivateDrill.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnActivateDrill.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnActivateDrill.UseVisualStyleBackColor = true;
            this.btnActivateDrill.Click += new System.EventHandler(this.btnActivateDrill_Click);
            // 
            // chbAutoCloseStats
            // 
            this.chbAutoCloseStats.AutoSize = true;
            this.chbAutoCloseStats.Checked = true;
            this.chbAutoCloseStats.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAutoCloseStats.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.chbAutoCloseStats.Location = new System.Drawing.Point(10, 292);
            this.chbAutoCloseStats.Name = "chbAutoCloseStats";
            this.chbAutoCloseStats.Size = new System.Drawing.Size(127, 22);
            this.chbAutoCloseStats.TabIndex = 7;
            this.chbAutoCloseStats.Text = "Auto Close Stats";
            this.chbAutoCloseStats.UseVisualStyleBackColor = true;
            // 
            // chbAutoRepeat
            // 
            this.chbAutoRepeat.AutoSize = true;
            this.chbAutoRepeat.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.chbAutoRepeat.Location = new System.Drawing.Point(10, 262);
            this.chbAutoRepeat.Name = "chbAutoRepeat";
            this.chbAutoRepeat.Size = new System.Drawing.Size(104, 22);
            this.chbAutoRepeat.TabIndex = 6;
            this.chbAutoRepeat.Text = "Auto Repeat";
            this.chbAutoRepeat.UseVisualStyleBackColor = true;
            // 
            // btnStartDrill
            // 
            this.btnStartDrill.Enabled = false;
            this.btnStartDrill.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStartDrill.ForeColor = System.Drawing.Color.Green;
            this.btnStartDrill.Location = new System.Drawing.Point(10, 149);
            this.btnStartDrill.Name = "btnStartDrill";
            this.btnStartDrill.Size = new System.Drawing.Size(168, 43);
            this.btnStartDrill.TabIndex = 5;
            this.btnStartDrill.Text = "Start Drill";
            this.btnStartDrill.UseVisualStyleBackColor = true;
            this.btnStartDrill.Click += new System.EventHandler(this.btnStartDrill_Click);
            // 
            // cmbShootingDrills
            // 
            this.cmbShootingDrills.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.cmbShootingDrills.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShootingDrills.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbShootingDrills.ForeColor = System.Drawing.Color.White;
            this.cmbShootingDrills.FormattingEnabled = true;
            this.cmbShootingDrills.Location = new System.Drawing.Point(10, 223);
            this.cmbShootingDrills.Name = "cmbShootingDrills";
            this.cmbShootingDrills.Size = new System.Drawing.Size(168, 26);
            this.cmbShootingDrills.TabIndex = 4;
            this.cmbShootingDrills.TabStop = false;
            this.cmbShootingDrills.SelectedIndexChanged += new System.EventHandler(this.cmbShootingDrills_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.SeaShell;
            this.label9.Location = new System.Drawing.Point(7, 200);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 18);
            this.label9.TabIndex = 1;
            this.label9.Text = "Shooting Mode";
            // 
            // contextMenuTarget
            // 
            this.contextMenuTarget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmenuEditOTC,
            this.cmenuCopyOTC,
            this.cmenuPasteOTC,
            this.cmenuDeleteOTC});
            this.contextMenuTarget.Name = "contextMenuTarget";
            this.contextMenuTarget.Size = new System.Drawing.Size(143, 92);
            // 
            // cmenuEditOTC
            // 
            this.cmenuEditOTC.Name = "cmenuEditOTC";
            this.cmenuEditOTC.Size = new System.Drawing.Size(142, 22);
            this.cmenuEditOTC.Text = "Edit Target";
            this.cmenuEditOTC.Click += new System.EventHandler(this.editTargetToolStripMenuItem_Click);
            // 
            // cmenuCopyOTC
            // 
            this.cmenuCopyOTC.Name = "cmenuCopyOTC";
            this.cmenuCopyOTC.Size = new System.Drawing.Size(142, 22);
            this.cmenuCopyOTC.Text = "Copy Target";
            this.cmenuCopyOTC.Click += new System.EventHandler(this.menuCopyOTC_Click);
            // 
            // cmenuPasteOTC
            // 
            this.cmenuPasteOTC.Enabled = false;
            this.cmenuPasteOTC.Name = "cmenuPasteOTC";
            this.cmenuPasteOTC.Size = new System.Drawing.Size(142, 22);
            this.cmenuPasteOTC.Text = "Paste Target";
            // 
            // cmenuDeleteOTC
            // 
            this.cmenuDeleteOTC.Name = "cmenuDeleteOTC";
            this.cmenuDeleteOTC.Size = new System.Drawing.Size(142, 22);
            this.cmenuDeleteOTC.Text = "Delete Target";
            this.cmenuDeleteOTC.Click += new System.EventHandler(this.deleteTargetToolStripMenuItem_Click);
            // 
            // lblSelectedDrill
            // 
            this.lblSelectedDrill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectedDrill.BackColor = System.Drawing.Color.DimGray;
            this.lblSelectedDrill.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSelectedDrill.ForeColor = System.Drawing.Color.Cyan;
            this.lblSelectedDrill.Location = new System.Drawing.Point(1323, 80);
            this.lblSelectedDrill.Name = "lblSelectedDrill";
            this.lblSelectedDrill.Size = new System.Drawing.Size(455, 33);
            this.lblSelectedDrill.TabIndex = 8;
            this.lblSelectedDrill.Text = "...";
            this.lblSelectedDrill.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contextMenuPaste
            // 
            this.contextMenuPaste.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMenuPaste});
            this.contextMenuPaste.Name = "cmenuPaste2";
            this.contextMenuPaste.Size = new System.Drawing.Size(138, 26);
            // 
            // cMenuPaste
            // 
            this.cMenuPaste.Name = "cMenuPaste";
            this.cMenuPaste.Size = new System.Drawing.Size(137, 22);
            this.cMenuPaste.Text = "Paste Target";
            this.cMenuPaste.Click += new System.EventHandler(this.cMenuPaste_Click);
            // 
            // lblStatsDetection
            // 
            this.lblStatsDetection.BackColor = System.Drawing.Color.White;
            this.lblStatsDetection.Border = 0;
            this.lblStatsDetection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatsDetection.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblStatsDetection.Location = new System.Drawing.Point(73, 105);
            this.lblStatsDetection.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.lblStatsDetection.Name = "lblStatsDetection";
            this.lblStatsDetection.Size = new System.Drawing.Size(91, 25);
            this.lblStatsDetection.TabIndex = 24;
            // 
            // lblStatsFrames
            // 
            this.lblStatsFrames.BackColor = System.Drawing.Color.White;
            this.lblStatsFrames.Border = 0;
            this.lblStatsFrames.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatsFrames.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblStatsFrames.Location = new System.Drawing.Point(73, 55);
            this.lblStatsFrames.Margin = new System.Windows.Forms.Padding(4);
            this.lblStatsFrames.Name = "lblStatsFrames";
            this.lblStatsFrames.Size = new System.Drawing.Size(91, 25);
            this.lblStatsFrames.TabIndex = 23;
            // 
            // lblStatsFps
            // 
            this.lblStatsFps.BackColor = System.Drawing.Color.White;
            this.lblStatsFps.Border = 0;
            this.lblStatsFps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatsFps.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblStatsFps.Location = new System.Drawing.Point(73, 80);
            this.lblStatsFps.Margin = new System.Windows.Forms.Padding(4);
            this.lblStatsFps.Name = "lblStatsFps";
            this.lblStatsFps.Size = new System.Drawing.Size(91, 25);
            this.lblStatsFps.TabIndex = 22;
            // 
            // lblStatsTime
            // 
            this.lblStatsTime.BackColor = System.Drawing.Color.White;
            this.lblStatsTime.Border = 0;
            this.lblStatsTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatsTime.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblStatsTime.Location = new System.Drawing.Point(73, 30);
            this.lblStatsTime.Margin = new System.Windows.Forms.Padding(4);
            this.lblStatsTime.Name = "lblStatsTime";
            this.lblStatsTime.Size = new System.Drawing.Size(91, 25);
            this.lblStatsTime.TabIndex = 21;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(1787, 1024);
            this.Controls.Add(this.lblSelectedDrill);
            this.Controls.Add(this.pnlTarget);
            this.Controls.Add(this.pnlHits);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.lblVsrName);
            this.Controls.Add(this.toolStripMain);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ForeColor = System.Drawing.Color.SeaShell;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HomeShootinRange";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.grBoxCalibration.ResumeLayout(false);
            this.grBoxCalibration.PerformLayout();
            this.gbCamera.ResumeLayout(false);
            this.gbCamera.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gainSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivityUpDown)).EndInit();
            this.groupVsrMonitor.ResumeLayout(false);
            this.groupVsrMonitor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLiveView)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.pnlTarget.ResumeLayout(false);
            this.pnlTarget.PerformLayout();
            this.toolStripDebug.ResumeLayout(false);
            this.toolStripDebug.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTargetArea)).EndInit();
            this.pnlHits.ResumeLayout(false);
            this.pnlHits.PerformLayout();
            this.pnlDistanceSettings.ResumeLayout(false);
            this.pnlDistanceSettings.PerformLayout();
            this.contextMenuTarget.ResumeLayout(false);
            this.contextMenuPaste.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ToolStripButton btnStartCamera;
        private System.Windows.Forms.ToolStripButton btnStopCamera;
        private System.Windows.Forms.Label lblVsrName;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.ComboBox cmbResolution;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbCameras;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picLiveView;
        private System.Windows.Forms.CheckBox chbLiveView;
        private System.Windows.Forms.PictureBox picBoxTargetArea;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupVsrMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Timer GlobalTimer;
        private System.Windows.Forms.Label label3;
        private VirtualShootingRange.LtsControls.LtsLabelStats lblStatsTime;
        private VirtualShootingRange.LtsControls.LtsLabelStats lblStatsFps;
        private VirtualShootingRange.LtsControls.LtsLabelStats lblStatsFrames;
        private VirtualShootingRange.LtsControls.LtsLabelStats lblStatsDetection;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnSnapshot;
        private System.Windows.Forms.ToolStripButton btnDetectionArea;
        private System.Windows.Forms.Panel pnlTarget;
        private System.Windows.Forms.Label lblMousePosition;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnRefreshCamera;
        private System.Windows.Forms.ToolStripButton btnSettings;
        private System.Windows.Forms.ToolStripButton btnResetHits;
        private System.Windows.Forms.GroupBox gbCamera;
        private System.Windows.Forms.Label lblGain;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown sensitivityUpDown;
        private System.Windows.Forms.TrackBar gainSelector;
        private System.Windows.Forms.ComboBox cmbDetectionMode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chbLiveViewTarget;
        private System.Windows.Forms.ToolStripButton btnPrevImage;
        private System.Windows.Forms.ToolStripButton btnNextImage;
        private System.Windows.Forms.Panel pnlHits;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ContextMenuStrip contextMenuTarget;
        private System.Windows.Forms.ToolStripMenuItem cmenuDeleteOTC;
        private System.Windows.Forms.ToolStripMenuItem cmenuEditOTC;
        private System.Windows.Forms.ComboBox cmbShootingDrills;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnStartDrill;
        private System.Windows.Forms.CheckBox chbAutoRepeat;
        private System.Windows.Forms.CheckBox chbAutoCloseStats;
        private System.Windows.Forms.ToolStripButton btnNormetixModules;
        private System.Windows.Forms.Button btnAutoSensitivity;
        private System.Windows.Forms.Button btnCameraSettings;
        private System.Windows.Forms.Label lblHitCounter;
        private System.Windows.Forms.Label lblSelectedDrill;
        private System.Windows.Forms.TextBox txtDebugConsole;
        private System.Windows.Forms.ToolStripButton btnSaveHitImages;
        private System.Windows.Forms.ToolStrip toolStripDebug;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton btnDiagnostics;
        private System.Windows.Forms.ToolStripButton btnUser;
        private System.Windows.Forms.ToolStripStatusLabel stlblConnStatus;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button btnActivateDrill;
        private System.Windows.Forms.ToolStripButton btnCustomDrills;
        private System.Windows.Forms.Panel pnlDistanceSettings;
        private System.Windows.Forms.Label lblProjectionWidth;
        private System.Windows.Forms.Label lblShootingDistance;
        private System.Windows.Forms.TextBox txtShootingDistance;
        private System.Windows.Forms.Label lblDistanceFromScreen;
        private System.Windows.Forms.TextBox txtProjectionWidth;
        private System.Windows.Forms.TextBox txtDistFromScreen;
        private System.Windows.Forms.Label lblUnitShootDist;
        private System.Windows.Forms.Label lblUnitSCDist;
        private System.Windows.Forms.Label lblUnitPW;
        private System.Windows.Forms.Button btnSwitchUnits;
        private System.Windows.Forms.Button btnApplyDistance;
        private System.Windows.Forms.ComboBox cmbAnchor;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ToolStripButton btnLaserDetection;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.CheckBox chbHideTargets;
        private System.Windows.Forms.GroupBox grBoxCalibration;
        private System.Windows.Forms.Label lblOffsetXY;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnMoveRight;
        private System.Windows.Forms.Button btnMoveLeft;
        private System.Windows.Forms.Button btnClearCalibration;
        private System.Windows.Forms.CheckBox chbX5;
        private System.Windows.Forms.ComboBox cmbDisplay;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ToolStripButton btnUpdateLTC;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.ToolStripDropDownButton btnOTC;
        private System.Windows.Forms.ToolStripMenuItem menuAddOTC;
        private System.Windows.Forms.ToolStripMenuItem menuAddOtcCircle;
        private System.Windows.Forms.ToolStripMenuItem menuOtcRectangle;
        private System.Windows.Forms.ToolStripMenuItem menuOtcPolygon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem menuEditOTC;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteAllOTC;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem cmenuCopyOTC;
        private System.Windows.Forms.ToolStripMenuItem cmenuPasteOTC;
        private System.Windows.Forms.ContextMenuStrip contextMenuPaste;
        private System.Windows.Forms.ToolStripMenuItem cMenuPaste;
        private System.Windows.Forms.ToolStripButton btnVsrSwitch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem falseDetectionTargetToolStripMenuItem;
    }
}
