/*
 * Main window of a laser shooting trainer: it drives a camera, turns reported laser hits into
 * drawn points, counts and scores them against user-drawn targets or a projected scenario, and
 * runs timed drills. Startup runs as staged steps from the Load handler, after which camera events
 * arrive off the UI thread and are marshalled back with BeginInvoke before they touch controls.
 * Hit coordinates are kept in camera-image pixels, and ZoomXY, recomputed whenever the picture box
 * is resized, converts them to and from display pixels for mouse input and drawing. Shared state
 * such as _LaserHits, HitImages and the target lists is read by both the Paint path and the hit
 * path, and the plug-in mode flag in TelmelinGlobal switches scoring, sounds and calibration off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Diagnostics;
using LaserTrainingSystem;
using VirtualShootingRange.Forms;
using AlraDor;
using AlraDor.Security;
using System.IO;
using System.Configuration;

namespace VirtualShootingRange
{
    public partial class frmMain : Form
    {
        #region PRIVATE MEMBERS

        /// <summary>
        /// The active camera, created by StartCamera and set back to null by CloseCamera; many
        /// handlers test it for null to know whether a camera is running.
        /// </summary>
        private LtsCamera Camera = null;
        /// <summary>
        /// Result of the last device search, filled by RefreshCameraDevice and read by
        /// ManageCameraSearch to decide whether to offer a driver install or show a search error.
        /// </summary>
        private LtsCameraInfo CameraStatus;
        /// <summary>
        /// One-shot request to copy the next camera frame into the target picture box; it is set
        /// from the UI and on frame 50, and cleared by Camera_OnNewFrame when it takes the copy.
        /// </summary>
        private bool _TakeSnapShot;
        /// <summary>
        /// One-shot request handled in Camera_OnNewFrame, which clears it and hands a copy of the
        /// frame to SetAutoSensitivity.
        /// </summary>
        private bool _AutoSensitivity = false;
        /// <summary>
        /// Last value from LtsDetection.GetMaxSensitivity, on the 0 to 255 scale that
        /// btnAutoSensitivity_Click converts to a percentage.
        /// </summary>
        private int _AutoSensitivityValue = 0;
        /// <summary>
        /// Accepted hits in arrival order; they are redrawn on every paint, recalibrated in place
        /// when the offset changes, and indexed by the debug Prev and Next buttons.
        /// </summary>
        private List<LaserHitPoint> _LaserHits = new List<LaserHitPoint>();
        /// <summary>
        /// Shots counted since the last ClearHits, including shots that a no-shoot drill phase
        /// keeps out of _LaserHits.
        /// </summary>
        private int _HitCounter = 0;
        private bool DebugMode = false;
        private LtsAudioPlayer AudioPlayerTarget = new LtsAudioPlayer();
        /// <summary>
        /// Clone of the designer image in picBoxTargetArea, taken in Load; it is cloned again each
        /// time it is shown, because ChangePicBoxTargetAreaImage disposes whatever image it
        /// replaces.
        /// </summary>
        private Image mDefaultBackground;
        /// <summary>
        /// Hit frames keyed by camera frame id; AddHitImage keeps at most ten by dropping the
        /// lowest id, and the bitmaps are owned and disposed by this form.
        /// </summary>
        private Dictionary<long, Bitmap> HitImages = new Dictionary<long, Bitmap>();
        /// <summary>
        /// Custom drill state: the loaded scenario, whether it is open and whether a projector
        /// window is attached; btnCustomDrills_Click can replace the whole object.
        /// </summary>
        private TelmelinScenario CurrentScenario;
        private ShootingDrillManager DrillManager;
        /// <summary>
        /// Projector window for the scenario, created in ActivateCustomDrill and set to null again
        /// by CloseProjection.
        /// </summary>
        private frmProjectorView frmScenarioProjection;
        /// <summary>
        /// Counter stepped by GlobalTimer_Tick and wrapped back to zero on every second tick.
        /// </summary>
        private int timerCounterModuleCheck = 0;
        /// <summary>
        /// Frames seen since the live preview was last refreshed; Camera_OnNewFrame refreshes the
        /// preview when this is zero or has reached LtsParameters.FramesForLiveCamera.
        /// </summary>
        private int DisplayFrameRate = 0;
        /// <summary>
        /// Display-pixel centre of the most recently drawn laser point, written by DrawLaserPoint.
        /// </summary>
        private float currX, currY;

        /// <summary>
        /// Rubber-band rectangle in display pixels while a drag is in progress; MouseUp divides it
        /// by ZoomXY to get image pixels.
        /// </summary>
        private Rectangle selectionArea;
        /// <summary>
        /// Display-pixel point where the current drag started; for circle targets it becomes the
        /// centre.
        /// </summary>
        private Point selectionPointStart;
        /// <summary>
        /// Detection area saved at the start of a detection-area drag, so that a drag that turns
        /// out too small can put it back.
        /// </summary>
        private Rectangle detAreaOld;
        /// <summary>
        /// True from a left MouseDown that starts a rectangle, circle or detection-area drag until
        /// the matching MouseUp.
        /// </summary>
        private bool DetectionAreaSelecting = false;
        /// <summary>
        /// Whether the detection-area overlay and editing are on; toggled by btnDetectionArea_Click
        /// through DetectionAreaOnOff.
        /// </summary>
        private bool DetectionAreaIsActive = false;
        private Brush analysisSelectionBrush = new SolidBrush(
                                                    Color.FromArgb(50, 0, 225, 0));
        private Pen analysisSelectionPen = new Pen(new SolidBrush(
                                                    Color.FromArgb(255, 0, 225, 0)), 1);
        private Pen selectionPenTarget = new Pen(new SolidBrush(Color.White), 1);

        #endregion

        #region TARGET RELATED

        /// <summary>
        /// Set by the Rectangle Target and False Detection Area menu items; the next drag on the
        /// target area creates a rectangle, and MouseUp clears the flag.
        /// </summary>
        private bool addRecTargetFlag = false;
        /// <summary>
        /// Set by the Circle Target menu item; the next drag creates a circle centred on the point
        /// where the button went down.
        /// </summary>
        private bool addCircleTargetFlag = false;
        /// <summary>
        /// Polygon entry mode: each left click adds a vertex and a right click closes the shape.
        /// </summary>
        private bool addPolygonTargetFlag = false;
        /// <summary>
        /// Polygon vertices in image pixels; the last entry is a floating vertex that follows the
        /// mouse.
        /// </summary>
        private List<Point> polygonPoints = new List<Point>();
        /// <summary>
        /// The same vertices in display pixels, kept index for index with polygonPoints so that
        /// Paint can draw the outline without rescaling.
        /// </summary>
        private List<Point> polygonPointsDrawing = new List<Point>();

        /// <summary>
        /// Targets drawn on the camera image when no projection is used; hits are tested against
        /// them in CheckCustomTargetsHit.
        /// </summary>
        public List<LtsCustomTarget> CustomTargets { get; }
                                            = new List<LtsCustomTarget>();

        /// <summary>
        /// Refers to the very list object exposed by LtsDetection, so areas added here are the ones
        /// that the detection code and CheckFalseDetection both see.
        /// </summary>
        public List<LtsFalseDetectionTarget> FalseDetectionTargets { get; }
                                    = LtsDetection.FalseDetectionTargets;
        /// <summary>
        /// Copy mode: a cloned target follows the mouse until a left click or the paste menu adds
        /// it.
        /// </summary>
        private bool mCopyOtcTarget = false;
        /// <summary>
        /// The clone being placed in copy mode; MouseMove moves it and DrawAll draws it.
        /// </summary>
        private LtsCustomTarget mOtcTargetToCopy;

        #endregion TARGET RELATED


        /// <summary>
        /// Marks that the pending rectangle drag should become a false detection area rather than a
        /// scoring target; it is cleared once that area has been added.
        /// </summary>
        private bool _AddRecTargetFD;

        #region CONTROLS & HITS

        /// <summary>
        /// Index into _LaserHits of the hit whose stored frame the debug Prev and Next buttons are
        /// showing.
        /// </summary>
        private int HitPreviewIndex = -1;

        /// <summary>
        /// Display pixels per image pixel for picBoxTargetArea, the mean of the horizontal and
        /// vertical scales set by SetTargetPicBoxSize; with 0.5, an image x of 400 is drawn at
        /// display x 200.
        /// </summary>
        public float ZoomXY { get; set; } = 1f;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Only builds the controls; all runtime setup happens in frmMain_Load so that a progress
        /// window can be shown meanwhile.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

        }
        #endregion


        #region NORMETIX_HUB_INIT

        /// <summary>
        /// Runs the startup steps at fixed points of a progress count from 1 to 99, sleeping 10 ms
        /// and pumping messages on every step so the progress form stays responsive; the loop alone
        /// takes about a second on top of the work.
        /// </summary>
        private void NormetixConsoleInit(frmInitNormetixProgress progressForm)
        {
            int waittime = 10;
            void UpdateProgress(int prg) => progressForm.Progress = prg;
            try
            {
                // The case numbers set both the order and the progress shown: folders at 10 come
                // before parameters at 23, the bridge opened at 38 comes before license data is
                // sent at 58 and 81, and Hi_Api created at 70 comes before it is queried at 81.
                for (int progress = 1; progress < 100; progress++)
                {
                    UpdateProgress(progress);
                    Thread.Sleep(waittime);
                    Application.DoEvents();
                    switch (progress)
                    {
                        case 10:
                            InitializeAppFolders();
                            break;
                        case 23: 
                            // System manager, crypto key from the app settings, parameter file and
                            // calibration offset are set up together, since every later step reads
                            // parameters.
                            AlraDor.HiSystemManager.Init();
                            HiSecurity.SetCryptoKey(ConfigurationManager.AppSettings["SecKey"]);
                            LtsParameters.InitParameters(TelmelinGlobal.ParamFile);
                            LtsCalibration.InitOffset();
                            break;
                        case 38: 
                            LtsGlobal.HiBridge.OpenBridge();
                            CurrentScenario = new TelmelinScenario();
                            break;
                        case 49: 
                            TelmelinGlobal.AudioManager = new LtsAudioManager(TelmelinGlobal.FxFilesFolder);
                            DrillManager = new ShootingDrillManager();
                            // Subscribed before any drill can start, so every finished drill
                            // reaches ShootingDrills_DrillFinished.
                            DrillManager.DrillFinished += ShootingDrills_DrillFinished;
                            ReloadShootingDrills();
                            break;
                        case 58: //Check License
                            CheckProductLicense();
                            break;
                        case 70://Update Api responses
                            TelmelinGlobal.Hi_Api = new HiApi();
                            TelmelinGlobal.Hi_Products = new HiProducts();
                            break;
                        // Online path: the product list is fetched and cached to ProductListFile
                        // and the user record is refreshed; otherwise the status shows the API
                        // message and the cached product file is read instead.
                        case 81: 
                            if (NormetixUser.IsOnlineUser && TelmelinGlobal.Hi_Api.ApiStatus.Status)
                            {
                                stlblConnStatus.Text = "Connected";
                                stlblConnStatus.ForeColor = Color.LimeGreen;
                                // mDefaultBackground was captured in frmMain_Load before this loop
                                // began, so the products receive a real default image.
                                TelmelinGlobal.Hi_Products.DefaultImg = mDefaultBackground;
                                TelmelinGlobal.Hi_Products.LoadProductsApi();
                                TelmelinGlobal.Hi_Products.CreateProductFile(TelmelinGlobal.ProductListFile);
                                if (NormetixUser.ID > 0)
                                {
                                    UpdateUser(NormetixUser.ID);
                                }
                            }
                            else
                            {
                                stlblConnStatus.Text = TelmelinGlobal.Hi_Api.ApiStatus.Message;
                                stlblConnStatus.ForeColor = Color.DarkRed;
                                TelmelinGlobal.Hi_Products.LoadProductsFromFile(TelmelinGlobal.ProductListFile);
                            }
                            LtsGlobal.HiBridge.SendLicenseInfo(NormetixUser.GetLicenseString());
                            LtsGlobal.HiBridge.GetLicenceInfo();
                            // Runs after the products are loaded, because it looks up product 1 in
                            // that list.
                            CompareVsrVersions();//Check VSR Updates
                            break;
                        case 90:
                            LoadDisplays();
                            // Fills CameraStatus without prompting; frmMain_Load calls
                            // ManageCameraSearch itself once the progress form has done its work.
                            RefreshCameraDevice(false);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failing step ends the loop, and only the inner message is carried in the new
                // exception, which frmMain_Load then logs and shows.
                throw new Exception("Normetix HUB Init Error:\r\n" + e.Message);
            }
        }
        /// <summary>
        /// Fetches the user record by the stored email: status 200 updates the user, -1 is passed
        /// over silently, and any other status shows the code and message and clears the local
        /// user, which later makes SetUserControls lock the camera controls.
        /// </summary>
        private void UpdateUser(int userId)
        {
            try
            {
                var result = AlraDor.API.Endpoints.UserEndpoints.GetUser(NormetixUser.Email);
                if (result.StatusCode == 200)
                {
                    NormetixUser.UpdateUserInfo(result.User, null);
                    return;
                }

                if (result.StatusCode != -1)
                {
                    MessageBox.Show(
                        $"User Account Verification Error\r\n[{result.StatusCode}] - {result.Message}",
                        "User Account Verification",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    NormetixUser.ClearUser();
                }

            }
            catch (Exception e)
            {
                // Exceptions are only logged, so startup carries on with whatever user data is
                // already held.
                LtsErrorLog.LogError("Update User Error: " + e.Message);
            }
        }
        /// <summary>
        /// Shows the update button only when product 1 lists a version newer than the running
        /// assembly, and stores the link and version joined as link*version in its Tag for
        /// btnUpdateLTC_Click.
        /// </summary>
        private void CompareVsrVersions()
        {
            btnUpdateLTC.Visible = false;
            var p = TelmelinGlobal.Hi_Products.GetProductById(1);
            if (p != null)
            {
                // A missing or blank version counts as 0.0.0, so no running build is older and the
                // button stays hidden; a malformed string makes the Version constructor throw.
                Version prodVersion = new Version("0.0.0");
                if (!string.IsNullOrWhiteSpace(p.Version))
                {
                    prodVersion = new Version(p.Version);
                }
                if (TelmelinGlobal.VsrVersion < prodVersion)
                {
                    btnUpdateLTC.Visible = true;
                    btnUpdateLTC.Text = "Update";
                    btnUpdateLTC.ToolTipText = $"New Update Available\r\nNormetix HUB {prodVersion}";
                    btnUpdateLTC.Tag = p.DownloadLink + "*" + p.Version;
                }
            }
        }
        
        /// <summary>
        /// Folder setup step, called at progress 10 before anything reads or writes the data
        /// folders.
        /// </summary>
        private void InitializeAppFolders()
        {
            CheckAppDataPath();
        }
        /// <summary>
        /// Startup sequence: the toolbar is locked, the progress window shown, the staged init run,
        /// and then controls, sizes and detection settings brought to their initial state.
        /// </summary>
        private async void frmMain_Load(object sender, EventArgs e)
        {

            LtsErrorLog.LogError("Normetix HUB Started");
            string rch = "r";
            // Locked until everything succeeds; the line that unlocks it sits inside the try, so
            // after a startup error the toolbar remains disabled.
            toolStripMain.Enabled = false;
            frmInitNormetixProgress frmInitProgress = new Forms.frmInitNormetixProgress();
            try
            {
                Cursor = Cursors.WaitCursor;
                SetDebugMode(false);

                TelmelinGlobal.VsrVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                // The title carries Major.Minor.Build of the assembly followed by the suffix held
                // in rch.
                Text = $"NORMETIX HUB {TelmelinGlobal.VsrVersion.Major}.{TelmelinGlobal.VsrVersion.Minor}.{TelmelinGlobal.VsrVersion.Build}.{rch}";
                lblVsrName.Text = "Laser Training System";

                mDefaultBackground = (Image)picBoxTargetArea.Image.Clone();
                Application.DoEvents();
                // Subscribed before init, so the InitOffset call at step 23 can already update the
                // offset label.
                LtsCalibration.OnCalibrationOffsetChangedEvent += LtsCalibration_OnCalibrationOffsetChangedEvent;

                frmInitProgress.Show(this);
                NormetixConsoleInit(frmInitProgress);


                GlobalTimer.Tick += new EventHandler(GlobalTimer_Tick);
                SetControls(false);
                SetTargetPicBoxSize();
                AddToolTips();
                frmInitProgress.Progress = 100;
                // The saved detection mode index selects the combobox item, which raises
                // cmbDetectionMode_SelectedIndexChanged and applies the mode.
                cmbDetectionMode.SelectedIndex = LtsParameters.GetParam(AppParametersEnum.DetectionMode).ValueInt();
                // With no camera yet, detection covers the whole placeholder image; the arguments
                // are x, width, y, height.
                LtsDetection.DetectionArea.SetDetectionArea(0, picBoxTargetArea.Image.Width, 0, picBoxTargetArea.Image.Height);
                ManageCameraSearch();
                // An unverified license opens a modal verify dialog before the user controls are
                // set.
                if (!TelmelinGlobal.Hi_License.Verified)
                {
                    (new frmVerifyResult()).ShowDialog();
                }
                SetUserControls();


                toolStripMain.Enabled = true;
            }
            catch (Exception ex)
            {
                LtsErrorLog.LogError("Load Main Form Error\r\n" + ex.Message);
                MessageBox.Show("Loading NORMETIX Error:\r\n" + LtsErrorLog.LogToString());
            }
            finally
            {
                frmInitProgress.Close();
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Lists every attached screen and restores the saved projection screen index; if that
        /// throws, for example when the saved index lies beyond the number of screens, the primary
        /// screen is added as a fallback item.
        /// </summary>
        private void LoadDisplays()
        {
            try
            {
                cmbDisplay.Items.Clear();
                foreach (var s in Screen.AllScreens)
                {
                    cmbDisplay.Items.Add(new ProjectionScreen(s));
                }
                if (cmbDisplay.Items.Count > 0)
                {
                    cmbDisplay.SelectedIndex = LtsParameters.GetParam(AppParametersEnum.ProjectionScreenIndex).ValueInt();
                }
            }
            catch (Exception)
            {
                cmbDisplay.Items.Add(new ProjectionScreen(Screen.PrimaryScreen));
            }
        }
        /// <summary>
        /// Runs whenever the calibration offset moves: the label shows Y with its sign flipped, so
        /// OffsetY 3 reads as [ 0, -3 ], it turns coral when either axis is non-zero, and every
        /// stored hit is recalibrated so the repaint puts it in its new place.
        /// </summary>
        private void LtsCalibration_OnCalibrationOffsetChangedEvent(object sender, EventArgs e)
        {
            lblOffsetXY.ForeColor = Color.WhiteSmoke;
            lblOffsetXY.Text = $"[ {LtsCalibration.OffsetX}, {LtsCalibration.OffsetY * -1} ]";
            if (LtsCalibration.OffsetY != 0 || LtsCalibration.OffsetX != 0)
            {
                lblOffsetXY.ForeColor = Color.LightCoral;
            }
            foreach (var lp in _LaserHits)
            {
                lp.CalibrateHitPoint();
            }
            picBoxTargetArea.Refresh();
        }
        #endregion
        #region CAMERA_RELATED
        /// <summary>
        /// Acts on the last search result: OK does nothing, MissingDrivers offers to run the module
        /// installer, NotFound shows the search message.
        /// </summary>
        private void ManageCameraSearch()
        {
            if (CameraStatus.BaslerCameraSearchStatus.SearchStatus == CameraSearchStatus.OK)
            {
                return;
            }
            else if (CameraStatus.BaslerCameraSearchStatus.SearchStatus == CameraSearchStatus.MissingDrivers)
            {
                var result = MessageBox.Show("Camera Driver Missing:\r\nDo you want to install driver now?",
                    "Missing Driver", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // The installer command, CAMERA and the drivers path joined by '*', is
                        // written to a temp file through HiSecurity, and only that file path goes
                        // on the command line.
                        string cmdMessage = "CAMERA*" + TelmelinGlobal.DriversFilePath;
                        var tempFilePath = Path.GetTempFileName();
                        HiSecurity.SaveEncryptedDataDefault(tempFilePath, cmdMessage);

                        int err = 0;
                        using (Process process = new Process())
                        {
                            process.StartInfo.FileName = TelmelinGlobal.ModuleInstaller;
                            process.StartInfo.Arguments = "\"" + tempFilePath + "\"";
                            process.Start();
                            process.WaitForExit();
                            err = process.ExitCode;

                            // Exit code 1 asks for a restart and exits, 2 only asks for a restart,
                            // and any other code continues without a message.
                            if (err == 1)
                            {
                                MessageBox.Show("Please restart application.", "Application Restart", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Application.Exit();
                            }
                            else if (err == 2)
                            {
                                MessageBox.Show("If Drivers Installed Successfully.\r\nPlease restart application.", "Application Restart", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Driver Installation Failed:\r\n" + e.Message, "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else if (CameraStatus.BaslerCameraSearchStatus.SearchStatus == CameraSearchStatus.NotFound)
            {
                MessageBox.Show("Camera Search Error:\r\n" +
                    CameraStatus.BaslerCameraSearchStatus.Message,
                    "Camera Search Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region CONTROLS_RELATED

        
        /// <summary>
        /// Loads and verifies the license file, refreshes the user's product list and pushes
        /// license info through the bridge; errors are shown but do not stop startup.
        /// </summary>
        private void CheckProductLicense()
        {
            try
            {
                TelmelinGlobal.Hi_License = new HiLicense(TelmelinGlobal.LicenseFile);
                TelmelinGlobal.Hi_License.VerifyLicense(TelmelinGlobal.LicenseFile);
                NormetixUser.UpdateProductList();
                LtsGlobal.HiBridge.SendLicenseInfo(NormetixUser.GetLicenseString());
                LtsGlobal.HiBridge.GetLicenceInfo();
                HiModuleManager.SetDataFilePath(TelmelinGlobal.ModuleManagerFile);
            }
            catch (Exception e)
            {
                ShowException(e);
            }
        }
        /// <summary>
        /// Tool tips for controls the designer leaves without one; each gets its own balloon
        /// ToolTip from CreateToolTip.
        /// </summary>
        private void AddToolTips()
        {
            string toolTipDetArea = "Select Detection area\r\n"
                + "Top/Left and Bottom/Right corner of the projection are.\r\n or \r\nArea around custom targets.";
            btnDetectionArea.ToolTipText = toolTipDetArea;

            var txtToolTip = "Double Click to select Custom Drill";
            CreateToolTip(lblSelectedDrill, txtToolTip);
            txtToolTip = "Check to move Calibration Offset by 5 points";
            CreateToolTip(chbX5, txtToolTip);
            txtToolTip = "Move Calibration Offset Right";
            CreateToolTip(btnMoveRight, txtToolTip);
            txtToolTip = "Move Calibration Offset Left";
            CreateToolTip(btnMoveLeft, txtToolTip);
            txtToolTip = "Move Calibration Offset Up";
            CreateToolTip(btnMoveUp, txtToolTip);
            txtToolTip = "Move Calibration Offset Down";
            CreateToolTip(btnMoveDown, txtToolTip);
            txtToolTip = "Clear Calibration Offset";
            CreateToolTip(btnClearCalibration, txtToolTip);

        }
        /// <summary>
        /// A new ToolTip per control; ShowAlways lets the balloon appear even while the form is not
        /// the active window.
        /// </summary>
        private void CreateToolTip(Control cob, string text)
        {
            ToolTip t = new ToolTip()
            {
                ToolTipIcon = ToolTipIcon.None,
                IsBalloon = true,
                ShowAlways = true
            };
            t.SetToolTip(cob, text);
        }
        /// <summary>
        /// Makes sure every data folder exists; the temp folder alone is emptied first by deleting
        /// and recreating it.
        /// </summary>
        private void CheckAppDataPath()
        {
            try
            {
                CheckPath(TelmelinGlobal.AppDataFolder);
                CheckPath(TelmelinGlobal.ShootingModesFolder);
                CheckPath(TelmelinGlobal.CustomDrillsFolder);
                CheckPath(TelmelinGlobal.FxFilesFolder);
                CheckPath(TelmelinGlobal.ErrLogFolder);
                CheckPath(TelmelinGlobal.ImagesFolder);
                CheckPath(TelmelinGlobal.ApplicationTempFolder, true);
            }
            catch (Exception ex)
            {
                ShowException("Check App Path.", ex);
            }

        }
        /// <summary>
        /// With clearFolder, an existing folder is deleted with all its contents and then recreated
        /// empty; otherwise only a missing folder is created.
        /// </summary>
        private void CheckPath(string path, bool clearFolder = false)
        {
            if (clearFolder && Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        
        /// <summary>
        /// Debug mode shows the image browse buttons, the save button and the debug console, turns
        /// on frame timing in LtsGlobal, and tints the target panel so the mode is visible.
        /// </summary>
        private void SetDebugMode(bool debugOnOff)
        {
            DebugMode = debugOnOff;
            LtsGlobal.FrameTimeTest = DebugMode;
            pnlTarget.BackColor = DebugMode ? Color.DodgerBlue : Color.DarkGray;
            btnPrevImage.Visible = DebugMode;
            btnNextImage.Visible = DebugMode;
            btnSaveHitImages.Visible = DebugMode;
            toolStripSeparator10.Visible = DebugMode;
            
            txtDebugConsole.Visible = DebugMode;
            txtDebugConsole.Focus();
            txtDebugConsole.Select(0, 0);
            toolStripDebug.Visible = DebugMode;
        }
        /// <summary>
        /// Searches for cameras and fills cmbCameras; devices are listed only for a registered user
        /// or in service mode, so otherwise the list stays empty and Start is disabled.
        /// </summary>
        private LtsCameraInfo RefreshCamera()
        {
            LtsErrorLog.LogError("RefreshCamera");
            var info = new LtsCameraInfo();
            try
            {
                info.UpdateAvailableCameras();
                cmbCameras.Items.Clear();
                if (NormetixUser.RegisteredUser || TelmelinGlobal.ServiseModeOn)
                {
                    foreach (LtsCameraInfoItem ci in info.AvailableBaslerCameras)
                    {
                        cmbCameras.Items.Add(ci);
                    }
                    foreach (LtsCameraInfoItem cu in info.AvailableUSBCameras)
                    {
                        cmbCameras.Items.Add(cu);
                    }
                }
                if (cmbCameras.Items.Count > 0)
                {
                    // Selecting index 0 raises cmbCameras_SelectedIndexChanged, which fills the
                    // resolution list for that camera.
                    cmbCameras.SelectedIndex = 0;
                    cmbCameras.Enabled = true;
                    cmbResolution.Enabled = true;
                    btnStartCamera.Enabled = true;
                }
                else
                {
                    cmbCameras.SelectedIndex = -1;
                    cmbCameras.Enabled = false;
                    cmbResolution.Enabled = false;
                    btnStartCamera.Enabled = false;
                }
                return info;
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// GlobalTimer fires every 10 seconds, as set in the designer, and is enabled only while a
        /// camera runs; each tick refreshes the monitor, and errors are swallowed so the timer
        /// keeps firing.
        /// </summary>
        private void GlobalTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                UpdateLhMonitor();
                timerCounterModuleCheck++;
                // Two ticks of 10 s make the 20 s the comment refers to.
                if (timerCounterModuleCheck >= 2)//20 sec
                {
                    timerCounterModuleCheck = 0;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// With reset it writes zeros; otherwise it shows the camera's run time, frame count, FPS
        /// as cycle [total] and average detection time, and marks the FPS and detection labels good
        /// or bad.
        /// </summary>
        private void UpdateLhMonitor(bool reset = false)
        {
            try
            {
                if (reset)
                {
                    lblStatsTime.Text = "00:00:00";
                    lblStatsFrames.Text = "0";
                    lblStatsFps.Text = "0.0";
                    lblStatsDetection.Text = "0";
                }
                else
                {
                    if (Camera == null) return;
                    TimeSpan RunningTime = Camera.RunningTime;
                    lblStatsTime.Text = string.Format("{0:00}:{1:00}:{2:00}",
                        RunningTime.Hours, RunningTime.Minutes, RunningTime.Seconds);
                    lblStatsFrames.Text = string.Format("{0}", Camera.FrameID);
                    lblStatsFps.Text = string.Format("{0:0.00} [{1:0.00}]",
                        Camera.CameraStats.FPS_Cycle, Camera.CameraStats.FPS_Total);
                    lblStatsDetection.Text = string.Format("{0:0.00}",
                        Camera.CameraStats.DetectionAvgTime);

                    // Low FPS is flagged only after more than 100 frames, so slow start-up frames
                    // are not reported; for example 120 frames at 22 FPS marks the label bad.
                    if (Camera.CameraStats.FramesTotalCount > 100
                        && Camera.CameraStats.FPS_Cycle < 25)
                    {
                        lblStatsFps.SetStatus(false);
                    }
                    else
                    {
                        lblStatsFps.SetStatus(true);
                    }

                    // An average detection time above 15 marks the detection label bad.
                    if (Camera.CameraStats.DetectionAvgTime > 15)
                    {
                        lblStatsDetection.SetStatus(false);
                    }
                    else
                    {
                        lblStatsDetection.SetStatus(true);
                    }
                }

            }
            catch (Exception e)
            {
                ShowException(e);
            }
        }


        #endregion

        #region NORMETIX MODULES

        #endregion NORMETIX MODULES

        #region CAMERA RELATED


        /// <summary>
        /// Counts module processes still running by name; when none are left the module list is
        /// emptied so a later check starts clean. It returns false after showing any error.
        /// </summary>
        private bool RunningModules()
        {
            try
            {
                bool runningModules = false;
                int runningCount = 0;
                foreach (string s in TelmelinGlobal.RunningModules)
                {
                    if (Process.GetProcessesByName(s).Length > 0)
                    {
                        runningCount++;
                    }
                }
                if (runningCount == 0)
                {
                    TelmelinGlobal.RunningModules.Clear();
                    runningModules = false;
                }
                else
                {
                    runningModules = true;
                }
                return runningModules;
            }
            catch (Exception e)
            {
                ShowException(e);
                return false;
            }
        }
        /// <summary>
        /// Refills the resolutions for the chosen camera and restores the saved resolution index.
        /// </summary>
        private void cmbCameras_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cmbResolution.Items.Clear();
                foreach (LtsCameraResolution res in (cmbCameras.SelectedItem as LtsCameraInfoItem).AvailableResolutions)
                {
                    cmbResolution.Items.Add(res);
                }
                if (cmbResolution.Items.Count > 0)
                {
                    try
                    {
                        // An out-of-range saved index throws and falls back to 0; setting the
                        // index also runs cmbResolution_SelectedIndexChanged, which saves the new
                        // index.
                        cmbResolution.SelectedIndex = LtsParameters.GetParam(AppParametersEnum.CameraResolution).ValueInt();
                    }
                    catch
                    {
                        cmbResolution.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Starts the selected camera; on success detection covers the full camera resolution, the
        /// controls switch to running, the monitor timer starts and the picture box is resized to
        /// the camera's aspect ratio.
        /// </summary>
        private void btnStartCamera_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.AppStarting;
                if (TelmelinGlobal.Hi_License.LicenseDetail.UseCameraSN && cmbCameras.SelectedItem != null)
                {
                    var t = (cmbCameras.SelectedItem as LtsCameraInfoItem).CameraType;
                }
                bool result = StartCamera();
                if (result)
                {
                    LtsDetection.DetectionArea.SetDetectionArea(Camera.Resolution);
                    SetControls(true);
                    GlobalTimer.Enabled = true;
                    SetTargetPicBoxSize();
                }
                // Monitor labels are zeroed whether or not the start succeeded.
                UpdateLhMonitor(true);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void btnStopCamera_Click(object sender, EventArgs e)
        {
            StopCamera();
        }
        /// <summary>
        /// Order matters: laser detection is stopped first, then the detection area is switched off
        /// while Camera is still set so it can be saved and reset to full resolution, and only then
        /// is the camera closed.
        /// </summary>
        private void StopCamera()
        {
            if (Camera.LaserDetectionStatus)
            {
                StartStopLaserDetection(false);
                SetCheckedButton(btnLaserDetection, false);
            }
            DetectionAreaOnOff(false);
            if (CloseCamera())
            {
                SetControls(false);
                // A clone of the default image is shown because ChangePicBoxTargetAreaImage
                // disposes whichever image it replaces.
                ChangePicBoxTargetAreaImage((Bitmap)mDefaultBackground.Clone());
            }
            else
            {
                // If closing failed, the camera is treated as still running and its controls stay
                // enabled.
                SetControls(true);
            }
            GlobalTimer.Enabled = false;
        }
        /// <summary>
        /// Enables controls by camera state: the start button and the camera and resolution choices
        /// only while stopped, everything else only while running; Start Drill also needs the user
        /// to have custom drills.
        /// </summary>
        private void SetControls(bool cameraRunning)
        {
            btnStartCamera.Enabled = !cameraRunning;
            btnSnapshot.Enabled = cameraRunning;
            btnLaserDetection.Enabled = cameraRunning;
            btnStopCamera.Enabled = cameraRunning;
            btnDetectionArea.Enabled = cameraRunning;
            btnAutoSensitivity.Enabled = cameraRunning;
            btnStartDrill.Enabled = (NormetixUser.HasCustomDrills & cameraRunning);
            btnOTC.Enabled = cameraRunning;
            btnResetHits.Enabled = cameraRunning;
            cmbCameras.Enabled = btnStartCamera.Enabled;
            cmbResolution.Enabled = btnStartCamera.Enabled;
            gbCamera.Enabled = cameraRunning;

            lblGain.Visible = false;
            gainSelector.Visible = false;
            btnCameraSettings.Visible = false;

            // The gain slider applies to LtsBaslerCamera only, its range and value coming from the
            // camera and the saved parameter; for any other camera, or none, the camera settings
            // button is shown instead, moved up to Y 140 into the space the slider would take.
            if (Camera is LtsBaslerCamera)
            {
                lblGain.Visible = cameraRunning;
                gainSelector.Visible = cameraRunning;
                gainSelector.Maximum = Camera.MaxGain;
                gainSelector.Value = LtsParameters.GetParam(AppParametersEnum.CameraGain).ValueInt();
            }
            else
            {
                btnCameraSettings.Visible = cameraRunning;
                btnCameraSettings.Location = new Point(btnCameraSettings.Location.X, 140);
            }

        }
        /// <summary>
        /// Joins an optional prefix and the exception message into one error box; an empty prefix
        /// shows the message alone.
        /// </summary>
        private void ShowException(string msg, Exception e)
        {
            if (msg.Length > 0)
            {
                msg += "\r\n" + e.Message;
            }
            else
            {
                msg = e.Message;
            }
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Logs the message before showing it.
        /// </summary>
        private void ShowException(Exception e)
        {
            LtsErrorLog.LogError(e.Message);
            ShowException(string.Empty, e);
        }
        /// <summary>
        /// Builds the camera object for the selected device type, wires the frame, laser and
        /// rapid-detection events, clears the frame time stamps and starts capture; any previous
        /// camera is destroyed first. It returns false, after an error box, when anything throws.
        /// </summary>
        private bool StartCamera()
        {
            try
            {
                if (Camera != null)
                {
                    Camera.DestroyCamera();
                }
                // With no camera selected nothing can start, and by this point the old camera has
                // already been destroyed.
                if (cmbCameras.SelectedItem == null) return false;
                if ((cmbCameras.SelectedItem as LtsCameraInfoItem).CameraType == LtsCameraTypeEnum.BaslerCam)
                {
                    Camera = new LtsBaslerCamera(cmbCameras.SelectedItem as LtsCameraInfoItem,
                        cmbResolution.SelectedItem as LtsCameraResolution);
                }
                else if ((cmbCameras.SelectedItem as LtsCameraInfoItem).CameraType == LtsCameraTypeEnum.UsbWebCam)
                {
                    Camera = new LtsUsbWebCamera(cmbCameras.SelectedItem as LtsCameraInfoItem,
                        cmbResolution.SelectedItem as LtsCameraResolution);
                }

                ILtsCamera cam = (ILtsCamera)Camera;
                // Handlers are attached before StartCamera so that no early frame or detection is
                // missed; CloseCamera removes the same three.
                Camera.OnNewFrameEvent += new EventHandler<LtsCamNewFrameEventArgs>(Camera_OnNewFrame);
                Camera.OnLaserDetectedEvent += new EventHandler<LtsLaserDetectedEventArgs>(Camera_OnLaserDetected);
                Camera.OnRapidDetectionEvent += new EventHandler<LtsCamRapidDetectionEventArgs>(Camera_OnRapidDetectionEvent);
                LtsGlobal.FrameTimeStamp.Clear();
                return cam.StartCamera();
            }
            catch (Exception e)
            {
                ShowException("Open Camera", e);
                return false;
            }
        }

        /// <summary>
        /// Raised when detection stops itself after rapid detections; it hops to the UI thread,
        /// syncs the laser button with the camera's current status and warns the user.
        /// </summary>
        private void Camera_OnRapidDetectionEvent(object sender, LtsCamRapidDetectionEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<LtsCamRapidDetectionEventArgs>(Camera_OnRapidDetectionEvent),
                    sender, e);
                return;
            }
            SetCheckedButton(btnLaserDetection, Camera.LaserDetectionStatus);
            MessageBox.Show("Rapid Laser Detection Occured.\r\nLaser Detection has stopped.",
                "Rapid Detection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Stops capture, detaches the handlers, destroys and drops the camera, then frees the live
        /// preview bitmap. It returns false after an error box if any step throws, leaving Camera
        /// as it was at that point.
        /// </summary>
        private bool CloseCamera()
        {
            try
            {
                (Camera as ILtsCamera).StopCamera();
                Camera.OnNewFrameEvent -= Camera_OnNewFrame;
                Camera.OnLaserDetectedEvent -= Camera_OnLaserDetected;
                Camera.OnRapidDetectionEvent -= Camera_OnRapidDetectionEvent;
                Camera.DestroyCamera();
                Camera = null;
                if (picLiveView.Image != null)
                {
                    // The image is detached from the control before the using block disposes it,
                    // so the control never paints a disposed bitmap.
                    using (Bitmap b = (picLiveView.Image as Bitmap))
                    {
                        picLiveView.Image = null;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                ShowException("Close Camera", e);
                return false;
            }

        }
        private void Camera_OnStatsUpdateEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<EventArgs>(Camera_OnStatsUpdateEvent),
                    sender, e);
                return;
            }
        }
        /// <summary>
        /// Runs for each camera frame on the thread that raises the event, so control updates go
        /// through BeginInvoke. The handler disposes e.Frame at its end, so every use that outlives
        /// it works on a clone.
        /// </summary>
        private void Camera_OnNewFrame(object sender, LtsCamNewFrameEventArgs e)
        {

            long frameEntered = Camera.TimeStamp;
            // Live preview throttling: with FramesForLiveCamera at 5, the preview updates on the
            // first frame and then on every fifth, since the counter is reset to 0 and at once
            // incremented to 1 below.
            if ((DisplayFrameRate == 0) || (DisplayFrameRate >= LtsParameters.FramesForLiveCamera))
            {
                // Cloned here, before e.Frame is disposed at the end of this handler; null when
                // the preview box is unchecked, which clears the preview.
                Bitmap bNew = chbLiveView.Checked ? (Bitmap)e.Frame.Clone() : null;
                this.BeginInvoke(new Action(() =>
                {
                    Bitmap bOld = null;
                    if (picLiveView.Image != null)
                    {
                        bOld = picLiveView.Image as Bitmap;
                        picLiveView.Image = null;
                    }
                    // If the camera was closed before this queued update ran, the new bitmap is
                    // freed instead of shown; the old one is freed in both cases, after being
                    // detached.
                    if (Camera != null)
                    {
                        picLiveView.Image = bNew;
                    }
                    else if (bNew != null) bNew.Dispose();
                    if (bOld != null) bOld.Dispose();
                }));
                DisplayFrameRate = 0;
                // Preview >> copies each preview frame into the target area as well.
                if (chbLiveViewTarget.Checked)
                {
                    _TakeSnapShot = true;
                }
            }
            // Frame 50 triggers one automatic snapshot, so the target area shows the scene shortly
            // after the camera starts.
            if (Camera.FrameID == 50)
            {
                _TakeSnapShot = true;
            }
            // With StoreHitImages on, frames that contained a laser hit are copied into HitImages
            // for the debug browser.
            if (e.LaserDetected && TelmelinGlobal.StoreHitImages)
            {
                AddHitImage(e.FrameId, (Bitmap)e.Frame.Clone());
            }
            DisplayFrameRate++;
            if (_TakeSnapShot)
            {
                _TakeSnapShot = false;
                ChangePicBoxTargetAreaImage((Bitmap)e.Frame.Clone());
            }
            // The flag is cleared before measuring, so each request from btnAutoSensitivity_Click
            // yields exactly one value.
            if (_AutoSensitivity)
            {
                _AutoSensitivity = false;
                SetAutoSensitivity((Bitmap)e.Frame.Clone());
            }
            e.Frame.Dispose();
            // Debug timing: when the frame already has an entry in FrameTimeStamp, this handler's
            // entry and exit times are recorded beside it.
            if (LtsGlobal.FrameTimeTest && LtsGlobal.FrameTimeStamp.ContainsKey(e.FrameId))
            {
                LtsGlobal.FrameTimeStamp[e.FrameId].TelmelinNewFrame = frameEntered;
                LtsGlobal.FrameTimeStamp[e.FrameId].TelmelinNewFrameDone = Camera.TimeStamp;
            }
        }
        /// <summary>
        /// Stores a hit frame on the UI thread; frame ids are dictionary keys, so each must be new.
        /// When an eleventh frame arrives the lowest id, which is the oldest frame, is disposed and
        /// removed: adding ids 1 to 11 leaves 2 to 11.
        /// </summary>
        private void AddHitImage(long id, Bitmap img)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<long, Bitmap>(AddHitImage), id, img);
                return;
            }
            HitImages.Add(id, img);
            if (HitImages.Count > 10)
            {
                var tid = HitImages.Keys.Min();
                HitImages[tid].Dispose();
                HitImages[tid] = null;
                HitImages.Remove(tid);
            }
        }
        /// <summary>
        /// Shutdown: closes the camera and audio, saves parameters, closes the bridge, system and
        /// module managers, and writes the error log; a failure to close the module manager is only
        /// logged.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Camera != null)
            {
                CloseCamera();
            }
            if (TelmelinGlobal.AudioManager != null)
            {
                TelmelinGlobal.AudioManager.CloseAudio();
            }
            LtsParameters.SaveParameters();
            LtsGlobal.HiBridge.CloseBridge();
            LtsCalibration.OnCalibrationOffsetChangedEvent -= LtsCalibration_OnCalibrationOffsetChangedEvent;
            HiSystemManager.Close();
            LtsErrorLog.LogError("TELMELIN Closed");
            var hi = HiModuleManager.CloseManager();
            if (!hi.Status)
            {
                LtsErrorLog.LogError("Closing Module Manager Error: " + hi.Message);
            }
            TelmelinGlobal.SaveErrorLog();
        }
        /// <summary>
        /// Handles one detected laser hit on the UI thread. Hits inside a false detection area are
        /// dropped before anything is counted; the rest are calibrated, counted, sounded, stored
        /// and handed on for drawing and scoring.
        /// </summary>
        private void Camera_OnLaserDetected(object sender, LtsLaserDetectedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<LtsLaserDetectedEventArgs>(Camera_OnLaserDetected), sender, e);
                return;
            }
            long frameEntered = 0;
            if (Camera != null)
            {
                frameEntered = Camera.TimeStamp;
            }
            // Tested on the raw hit point, before calibration moves it.
            if (CheckFalseDetection(FalseDetectionTargets, new Point(e.HitPoint.X, e.HitPoint.Y)))
            {
                return;
            }
            // Plug-in mode leaves the point uncalibrated and plays no gun sound, so the point
            // passes on exactly as reported.
            if (!TelmelinGlobal.PlugInMode)
            {
                e.HitPoint.CalibrateHitPoint();
            }
            _HitCounter++;
            TelmelinGlobal.SessionCounter++;
            if (!TelmelinGlobal.PlugInMode)
            {
                TelmelinGlobal.PlayTelmelinSound(TelmelinGlobal.AudioManager.DefaultSoundGun, 0);
            }
            
            // During a no-shoot phase a shot still raises both counters but is not stored, drawn
            // or scored.
            if (DrillManager.DrillNoShootFlag)
            {
                return;
            }
            _LaserHits.Add(e.HitPoint);
            // The new thread calls ShowHitsV2, which at once queues itself back onto the UI
            // thread, so drawing and scoring run after this handler has returned.
            new System.Threading.Thread(() => ShowHitsV2(e.HitPoint)).Start();
            // Debug timing for this hit's frame, recorded only while a camera is present.
            if (LtsGlobal.FrameTimeTest && Camera != null && LtsGlobal.FrameTimeStamp.ContainsKey(e.HitPoint.FrameId))
            {
                LtsGlobal.FrameTimeStamp[e.HitPoint.FrameId].TelmelinLaserDetected = frameEntered;
                LtsGlobal.FrameTimeStamp[e.HitPoint.FrameId].TelmelinLaserDetectedDone = Camera.TimeStamp;
            }
        }
        private void UpdateHitCounter(int counter)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<int>(UpdateHitCounter), counter);
                return;
            }
            lblHitCounter.Text = string.Format("{0}", counter);
        }
        /// <summary>
        /// Shows a stored hit: updates the counter label and draws the calibrated point XC, YC
        /// straight onto the picture box. Scoring follows only outside plug-in mode and for
        /// registered users: against the projected scenario when one is open and custom drills are
        /// allowed, otherwise against CustomTargets; a running drill then receives the result.
        /// </summary>
        private void ShowHitsV2(LaserHitPoint lp)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<LaserHitPoint>(ShowHitsV2), lp);
                return;
            }

            lblHitCounter.Text = string.Format("{0}", _HitCounter);
            var hitRelativeToDetArea = new Point(lp.XC, lp.YC);
            // Drawn directly on the control; the next Paint wipes it, and DrawAll redraws all of
            // _LaserHits, so the mark survives repaints.
            DrawLaserPoint((float)lp.XC, (float)lp.YC);
            if (TelmelinGlobal.PlugInMode) return;

            if (!NormetixUser.RegisteredUser) return;


            DrillHitInfo dh = null;
            if (CurrentScenario.HasProjection && NormetixUser.HasCustomDrills)
            {
                dh = CurrentScenario.AddHitPoint(lp);
            }
            else
            {
                dh = CheckCustomTargetsHit(CustomTargets, hitRelativeToDetArea);
            }

            if (DrillManager.DrillRunning) DrillManager.Update(dh);
        }
        /// <summary>
        /// Checks the targets in list order and stops at the first one hit, so of two overlapping
        /// targets only the earlier scores. A plain hit plays the impact sound unless the target is
        /// a false detection one; a destroying hit plays the destroyed sound and either tells the
        /// scenario or repaints. When nothing is hit, the returned DrillHitInfo keeps its default
        /// values.
        /// </summary>
        private DrillHitInfo CheckCustomTargetsHit(List<LtsCustomTarget> targets, Point hitPoint)
        {
            DrillHitInfo dh = new DrillHitInfo();
            TargetHitStatusEnum ths;
            object objLock = new object();
            int soundDelay = 50;// Default sound delay in milliseconds
            foreach (var tg in targets)
            {
                lock (objLock)
                {
                    bool hitResult = tg.CheckHit(hitPoint, out ths);
                    if (hitResult)
                    {
                        if (ths == TargetHitStatusEnum.Hit)
                        {
                            if (!tg.FalseDetectionTarget)
                            {
                                TelmelinGlobal.PlayTelmelinSound(tg.ImpactSound, soundDelay);
                            }
                        }
                        else if (ths == TargetHitStatusEnum.HitAndDestroyed)
                        {
                            TelmelinGlobal.PlayTelmelinSound(tg.DestroyedSound, soundDelay);
                            if (CurrentScenario.HasProjection)
                            {
                                CurrentScenario.TargetBroken(tg);
                            }
                            else
                            {
                                picBoxTargetArea.Refresh();
                            }
                        }
                        dh.HitStatus = ths;
                        dh.HitValue = tg.HitValue;
                        dh.TgName = tg.Name;
                        break;
                    }
                }
            }
            return dh;
        }
        /// <summary>
        /// Returns true as soon as any false detection area claims the point; an empty list lets
        /// every hit through.
        /// </summary>
        private bool CheckFalseDetection(
            List<LtsFalseDetectionTarget> targets, Point hitPoint)
        {
            bool retVal = false;
            object objLock = new object();
            foreach (var tg in targets)
            {
                lock (objLock)
                {
                    if (tg.CheckFalseHit(hitPoint))
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Draws onto the control surface, which lasts only until the next repaint.
        /// </summary>
        private void DrawLaserPoint(float x, float y)
        {
            using (Graphics g = picBoxTargetArea.CreateGraphics())
            {
                DrawLaserPoint(g, x, y);
            }
        }
        /// <summary>
        /// Scales an image-pixel point to display pixels and draws a circle of LaserHitRadius
        /// around it, filled or outlined as the parameters say. Example: (400, 300) with ZoomXY 0.5
        /// and radius 6 gives a 12 by 12 box at (194, 144).
        /// </summary>
        private void DrawLaserPoint(Graphics g, float x, float y)
        {
            currX = (x * ZoomXY);
            currY = (y * ZoomXY);

            try
            {
                float r = LtsParameters.LaserHitRadius;
                if (LtsParameters.LaserHitFilled)
                {
                    g.FillEllipse(LtsParameters.LaserHitBrush, currX - r,
                        currY - r, 2 * r, 2 * r);
                }
                else
                {
                    g.DrawEllipse(LtsParameters.LaserHitPen, currX - r,
                        currY - r, 2 * r, 2 * r);
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(
                    "DrawLaserPoint Error...\r\n{0}",
                                e.Message), e);
            }
        }
        #endregion
        #region PIC_BOX_RELATED

        /// <summary>
        /// Sizes the picture box from the best known image size: the camera resolution first, then
        /// the current image, then the control's own size.
        /// </summary>
        private void SetTargetPicBoxSize()
        {
            if (Camera != null)
            {
                SetTargetPicBoxSize(Camera.Resolution.Width, Camera.Resolution.Height);
            }
            else if (picBoxTargetArea.Image != null)
            {
                SetTargetPicBoxSize(picBoxTargetArea.Image.Width, picBoxTargetArea.Image.Height);
            }
            else
            {
                SetTargetPicBoxSize(picBoxTargetArea.Width, picBoxTargetArea.Height);
            }
        }
        /// <summary>
        /// Fits a width by height image into the panel keeping its aspect ratio, with a 10 px
        /// margin and 25 px more at the bottom in debug mode for the console row. Example: 1280 by
        /// 720 in a 1262 by 869 client gives zw 1.022 and zh 0.838, so zoom 1.022 and a 1252 by 704
        /// box, and ZoomXY ends up about 0.978.
        /// </summary>
        private void SetTargetPicBoxSize(int width, int height)
        {
            try
            {
                int lbl = 0;
                if (DebugMode) lbl = 25;
                double zw = (double)width / (double)(pnlTarget.ClientSize.Width - 10);
                double zh = (double)height / (double)(pnlTarget.ClientSize.Height- 10 - lbl);
                // The larger ratio is used so the fitted image never exceeds the panel in either
                // direction.
                double zoom = Math.Max(zw, zh);
                Size Sz = new Size((int)(width / zoom), (int)(height / zoom));

                picBoxTargetArea.Size = Sz;
                float zX = (float)Sz.Width / (float)width;
                float zY = (float)Sz.Height / (float)height;
                ZoomXY = (zX + zY) / 2;
                // Integer rounding makes the two axis scales differ slightly; a gap over 0.002 is
                // reported in an error box, though ZoomXY has already been updated by then.
                float diff = Math.Abs(zY - zX);
                if (diff > 0.002f)
                {
                    throw new Exception($"ZoomXY Error {diff}");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("SetTargetPicBoxSize\r\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
        #region BUTTONS_EVENT_HANDLERES
        private void btnSnapshot_Click(object sender, EventArgs e)
        {
            _TakeSnapShot = true;
        }
        /// <summary>
        /// Marks a toolbar toggle as pressed with a lime background and black text, or clears that
        /// look; the sender must be a ToolStripButton.
        /// </summary>
        private void SetCheckedButton(object sender, bool isChecked)
        {
            var btn = (sender as ToolStripButton);
            btn.BackgroundImage = null;
            btn.ForeColor = System.Drawing.Color.SeaShell;
            if (isChecked)
            {
                btn.BackgroundImage = Properties.Resources.btnPressedBkgrLime;
                btn.ForeColor = System.Drawing.Color.Black;
            }
        }
        private void btnRefreshCamera_Click(object sender, EventArgs e)
        {
            RefreshCameraDevice(true);
        }

        /// <summary>
        /// manageStatus true also reacts to the search result with prompts; startup passes false.
        /// </summary>
        private void RefreshCameraDevice(bool manageStatus)
        {
            CameraStatus = RefreshCamera();
            if (manageStatus)
            {
                ManageCameraSearch();
            }
        }
        /// <summary>
        /// Opens settings with the current camera, which may be null; afterwards a snapshot
        /// refreshes the target image, the monitor is updated and the drill list is reloaded.
        /// </summary>
        private void btnTelmelinSettings_Click(object sender, EventArgs e)
        {
            frmTelmelinSettings hs = new frmTelmelinSettings(Camera);
            hs.ShowDialog();
            _TakeSnapShot = true;
            UpdateLhMonitor();
            ReloadShootingDrills();
        }
        /// <summary>
        /// Sends the percentage to the camera and sets the detection threshold on the 0 to 255
        /// scale: 97 gives 255 * 97 / 100 = 247.35, stored as 247. Nothing happens while no camera
        /// is open.
        /// </summary>
        private void sensitivityUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Camera != null)
            {
                Camera.ChangeDetectionSensitivity((int)sensitivityUpDown.Value);
                LtsDetection.DetectionArea.DetectionThreshold = (int)(255 * sensitivityUpDown.Value / 100);

            }
        }
        private void btnResetHits_Click(object sender, EventArgs e)
        {
            ResetTargets();
            ClearHits();
        }
        /// <summary>
        /// Forgets all hits and frees the stored hit images; the preview index is set to 0, and
        /// DoEvents lets the repaint happen at once.
        /// </summary>
        private void ClearHits()
        {
            _LaserHits.Clear();
            foreach (var hi in HitImages)
            {
                hi.Value.Dispose();
            }
            HitImages.Clear();
            HitPreviewIndex = 0;
            _HitCounter = 0;
            lblHitCounter.Text = "0";
            picBoxTargetArea.Refresh();
            Application.DoEvents();
        }
        /// <summary>
        /// Rebuilds the Edit Targets submenu with custom targets first and false detection areas
        /// after, numbered as one sequence: two custom targets and one area give 1, 2 and 3. Each
        /// item's Tag holds the target itself.
        /// </summary>
        private void RefreshTargetMenu()
        {
            int i = 1;
            ClearTargetMenuItems();
            foreach (var tg in CustomTargets)
            {
                var tgMenuItem = new ToolStripMenuItem();
                tgMenuItem.Tag = tg;

                tgMenuItem.Text = string.Format("{0} - {1}", i, tg.Name);
                menuEditOTC.DropDownItems.Add(tgMenuItem);
                tgMenuItem.Click += new EventHandler(newTargetMenuItem_Click);
                i++;
            }

            foreach (var tg in FalseDetectionTargets)
            {
                var tgMenuItem = new ToolStripMenuItem();

                tgMenuItem.Tag = tg;
                tgMenuItem.Text = string.Format("{0} - {1}", i, tg.Name);
                menuEditOTC.DropDownItems.Add(tgMenuItem);
                tgMenuItem.Click += new EventHandler(newTargetMenuItem_Click);
                i++;
            }
        }
        /// <summary>
        /// Handlers are detached from every item before the items are cleared.
        /// </summary>
        private void ClearTargetMenuItems()
        {
            foreach (var mnu in menuEditOTC.DropDownItems)
            {
                (mnu as ToolStripMenuItem).Click -= new EventHandler(newTargetMenuItem_Click);
            }
            menuEditOTC.DropDownItems.Clear();
        }
        /// <summary>
        /// Opens the editor for the target held in the clicked item's Tag.
        /// </summary>
        private void newTargetMenuItem_Click(object sender, EventArgs e)
        {
            LtsCustomTarget tg = ((sender as ToolStripMenuItem).Tag as LtsCustomTarget);
            OpenCustomTargetEditForm(tg);
        }
        /// <summary>
        /// Finds the item by reference to the target and renames it with its menu position and the
        /// target's possibly edited name.
        /// </summary>
        private void UpdateTargetMenuItem(LtsCustomTarget tg)
        {
            foreach (ToolStripMenuItem item in menuEditOTC.DropDownItems)
            {
                if (item.Tag == tg)
                {
                    item.Text = string.Format("{0} - {1}",
                        menuEditOTC.DropDownItems.IndexOf(item) + 1, tg.Name);
                    break;
                }
            }
        }
        /// <summary>
        /// The Editing flag stays on while the modal editor is open so drawing can mark the target;
        /// the editor can ask for repaints through its event, and afterwards the flag, the handler
        /// and the menu text are put back.
        /// </summary>
        private void OpenCustomTargetEditForm(LtsCustomTarget tg)
        {
            tg.Editing = true;
            picBoxTargetArea.Refresh();
            var frmTgEdit = new frmTargetEdit(tg);
            frmTgEdit.OnRefreshTargetsEvent += new EventHandler<EventArgs>(FrmTgEdit_OnRefreshTargetsEvent);
            frmTgEdit.CustomTargets = CustomTargets;
            frmTgEdit.ShowDialog();
            tg.Editing = false;
            frmTgEdit.OnRefreshTargetsEvent -= FrmTgEdit_OnRefreshTargetsEvent;
            UpdateTargetMenuItem(tg);
            picBoxTargetArea.Refresh();
        }
        private void FrmTgEdit_OnRefreshTargetsEvent(object sender, EventArgs e)
        {
            picBoxTargetArea.Refresh();
        }

        /// <summary>
        /// Left button, in priority order: place a copied target, simulate a hit with Shift in
        /// debug mode, add a polygon vertex, or start a rectangle, circle or detection-area drag.
        /// Right button closes a polygon, opens the paste menu in copy mode, or opens the target
        /// menu for the first target under the pointer.
        /// </summary>
        private void picBoxTargetArea_MouseDown(object sender, MouseEventArgs e)
        {
            // Converts the display point to image pixels once, for all the branches below.
            GetPixelZoomValue(e.Location, out int tX, out int tY);

            if (e.Button == MouseButtons.Left)
            {
                if (mCopyOtcTarget)
                {
                    PasteCopiedTarget();
                    return;
                }
                if (((ModifierKeys & Keys.Shift) == Keys.Shift) && DebugMode)
                {
                    // Simulated hits respect the no-shoot phase; with a camera the camera
                    // generates the hit, otherwise a hit point is built here and fed straight to
                    // Camera_OnLaserDetected.
                    if (DrillManager.DrillNoShootFlag) return;
                    if (Camera != null)
                    {
                        Camera.GenerateHit(tX, tY);
                    }
                    else
                    {
                        // Without a camera, Xr and Yr are made relative to the detection area's
                        // origin, and the frame id is the current millisecond, 0 to 999.
                        var lp = new LaserHitPoint(tX, tY)
                        {
                            X = tX,
                            Y = tY,
                            Xr = tX - LtsDetection.DetectionArea.X_From,
                            Yr = tY - LtsDetection.DetectionArea.Y_From,
                            FrameId = DateTime.Now.Millisecond
                        };
                        Camera_OnLaserDetected(null, new LtsLaserDetectedEventArgs(lp));
                    }
                }
                else if (addPolygonTargetFlag)
                {
                    // Polygon entry keeps one floating last vertex: the first click adds the
                    // clicked point, and every click fixes the floating vertex at the click and
                    // appends a new floating one. After clicks A and B the list holds A, B and a
                    // point that MouseMove keeps on the cursor.
                    var pc = polygonPoints.Count;
                    if (pc == 0)
                    {
                        polygonPoints.Add(new Point(tX, tY));
                        polygonPointsDrawing.Add(new Point(e.X, e.Y));
                    }
                    else
                    {
                        polygonPoints[pc - 1] = new Point(tX, tY);
                        polygonPointsDrawing[pc - 1] = new Point(e.X, e.Y);
                    }
                    polygonPointsDrawing.Add(new Point(e.X, e.Y));
                    polygonPoints.Add(new Point(tX, tY));
                }
                else if (DetectionAreaIsActive || addRecTargetFlag || addCircleTargetFlag)
                {
                    // Drag start; for a detection-area drag the current area is saved in
                    // detAreaOld and replaced by an empty one at the press point until MouseUp.
                    selectionPointStart = new Point(e.X, e.Y);
                    selectionArea = new Rectangle(e.X, e.Y, 0, 0);
                    DetectionAreaSelecting = true;
                    if (!addRecTargetFlag && !addCircleTargetFlag)
                    {
                        detAreaOld = LtsDetection.DetectionArea.AreaRec;
                        LtsDetection.DetectionArea.AreaRec = new Rectangle(e.X, e.Y, 0, 0);
                        picBoxTargetArea.Invalidate();
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (addPolygonTargetFlag)
                {
                    addPolygonTargetFlag = false;
                    var pc = polygonPoints.Count;
                    // The floating vertex is discarded, and at least three fixed vertices are
                    // needed, so two clicks followed by a right click add nothing. Both lists are
                    // cleared either way and polygon mode ends.
                    if (pc > 0) polygonPoints.Remove(polygonPoints.Last());
                    if (polygonPoints.Count > 2)
                    {
                        AddCustomTarget(new LtsPolygonTarget(polygonPoints));
                    }
                    polygonPointsDrawing.Clear();
                    polygonPoints.Clear();
                }
                else if (mCopyOtcTarget)
                {
                    //Paste Custom Target
                    contextMenuPaste.Show(picBoxTargetArea, e.X, e.Y);
                    // The image-pixel click point is kept in the paste item's Tag.
                    cmenuPasteOTC.Tag = new Point(tX, tY);
                    return;
                }
                else
                {
                    // The first target containing the point gets the context menu; the menu's Tag
                    // holds that target for the edit, copy and delete handlers.
                    foreach (var tg in CustomTargets)
                    {
                        if (tg.IsInsideTarget(new Point(tX, tY)))
                        {
                            contextMenuTarget.Tag = tg;
                            contextMenuTarget.Show(picBoxTargetArea, e.X, e.Y);
                            return;
                        }
                    }
                }
                picBoxTargetArea.Invalidate();
            }
        }
        /// <summary>
        /// Converts display pixels to image pixels by dividing by ZoomXY, rounding and adding 1:
        /// with ZoomXY 0.5, (100, 51) becomes (201, 103).
        /// </summary>
        private void GetPixelZoomValue(Point p, out int pixX, out int pixY)
        {
            pixX = 0;
            pixY = 0;
            pixX = (int)Math.Round(p.X / ZoomXY) + 1;
            pixY = (int)Math.Round(p.Y / ZoomXY) + 1;
        }
        /// <summary>
        /// Shows the pointer in image pixels, plus display pixels in debug mode, and updates
        /// whichever drawing is in progress: the drag rectangle or circle, the floating polygon
        /// vertex, or the copied target following the pointer.
        /// </summary>
        private void picBoxTargetArea_MouseMove(object sender, MouseEventArgs e)
        {
            // Positions outside the control, which still arrive while a button is held down, are
            // ignored.
            if ((e.X < 0 || e.X > picBoxTargetArea.Width)) return;
            if ((e.Y < 0 || e.Y > picBoxTargetArea.Height)) return;

            GetPixelZoomValue(e.Location, out int tX, out int tY);

            if (DebugMode)
            {
                lblMousePosition.Text = string.Format(
                    string.Format($"X:{tX}, Y:{tY} - [{e.Location.X},{e.Location.Y}]"));
            }
            else
            {
                lblMousePosition.Text = string.Format(
                    string.Format($"[X:{tX}, Y:{tY}]"));
            }
            if (e.Button == MouseButtons.Left && DetectionAreaSelecting)
            {
                var p = e.Location;
                // Min and Abs normalise the rectangle so dragging up or left works: start (60, 40)
                // and pointer (10, 10) give location (10, 10) and size 50 by 30.
                Point start = new Point(
                    Math.Min(this.selectionPointStart.X, p.X),
                    Math.Min(this.selectionPointStart.Y, p.Y)
                );
                Size size = new Size(
                    Math.Abs(this.selectionPointStart.X - p.X),
                    Math.Abs(this.selectionPointStart.Y - p.Y)
                );
                // For circles the distance to the pointer is the radius, so the box is twice that
                // wide and anchored at the start point: offsets of 30 and 40 give a distance of 50
                // and a 100 by 100 box.
                if (addCircleTargetFlag)
                {
                    var w = Math.Abs(selectionPointStart.X - p.X);
                    var h = Math.Abs(selectionPointStart.Y - p.Y);
                    var d = (Math.Floor(Math.Sqrt(w * w + h * h))) * 2;
                    size = new Size((int)d, (int)d);
                    this.selectionArea = new Rectangle(this.selectionPointStart, size);

                }
                else if (addRecTargetFlag || DetectionAreaSelecting)
                {
                    this.selectionArea = new Rectangle(start, size);
                }
                picBoxTargetArea.Refresh();
            }
            if (addPolygonTargetFlag)
            {
                var pc = polygonPoints.Count;
                if (pc == 0) return;
                polygonPoints[pc - 1] = new Point(tX, tY);
                polygonPointsDrawing[pc - 1] = new Point(e.X, e.Y);
                picBoxTargetArea.Refresh();
            }
            if (mCopyOtcTarget)
            {
                mOtcTargetToCopy.MoveTarget(new Point(tX, tY));
                picBoxTargetArea.Refresh();
            }
        }
        /// <summary>
        /// Completes a left-button drag by converting selectionArea from display to image pixels
        /// and creating a circle, a rectangle or false detection area, or a new detection area.
        /// </summary>
        private void picBoxTargetArea_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A detection-area drag under 20 by 20 display pixels counts as a click and
                    // restores the area saved on MouseDown.
                    if (DetectionAreaIsActive && DetectionAreaSelecting && !addRecTargetFlag && !addCircleTargetFlag
                        && selectionArea.Width < 20 && selectionArea.Height < 20)
                    {
                        DetectionAreaSelecting = false;
                        LtsDetection.DetectionArea.SetDetectionArea(
                            detAreaOld.X, detAreaOld.Width, detAreaOld.Y, detAreaOld.Height);
                        return;
                    }
                    if (DetectionAreaSelecting)
                    {

                        // Each value adds 1 before dividing by ZoomXY; with ZoomXY 0.5, a box at
                        // (10, 10) of 50 by 30 becomes (22, 22) of 102 by 62 image pixels.
                        int detW = (int)((selectionArea.Width + 1) / ZoomXY);
                        int detH = (int)((selectionArea.Height + 1) / ZoomXY);
                        int detX = (int)((selectionArea.Location.X + 1) / ZoomXY);
                        int detY = (int)((selectionArea.Location.Y + 1) / ZoomXY);
                        DetectionAreaSelecting = false;
                        int minTgSize = 10;
                        if (addCircleTargetFlag)
                        {
                            addCircleTargetFlag = false;

                            // The radius is half the box width in image pixels: a 100 px box at
                            // ZoomXY 0.5 gives (50 + 1) / 0.5 = 102. Circles and rectangles under
                            // 10 image pixels are discarded, with their mode flag already cleared.
                            int rad = (int)((selectionArea.Width / 2 + 1) / ZoomXY);
                            if (rad < minTgSize) return;
                            int cx = (int)((selectionPointStart.X + 1) / ZoomXY);
                            int cy = (int)((selectionPointStart.Y + 1) / ZoomXY);
                            AddCustomTarget(new LtsCircleTarget(cx, cy, rad));
                        }
                        else if (addRecTargetFlag)
                        {
                            addRecTargetFlag = false;

                            int tW = (int)((selectionArea.Size.Width + 1) / ZoomXY);
                            int tH = (int)((selectionArea.Size.Height + 1) / ZoomXY);
                            if (tW < minTgSize || tH < minTgSize) return;
                            int tX = (int)((selectionArea.Location.X + 1) / ZoomXY);
                            int tY = (int)((selectionArea.Location.Y + 1) / ZoomXY);
                            var t = new LtsRectangleTarget(tX, tY, tW, tH);
                            // A false detection rectangle goes to the false detection list instead
                            // of the scoring targets.
                            if (_AddRecTargetFD)
                            {
                                t.FalseDetectionTarget = _AddRecTargetFD;
                                AddFalseDetectionTarget(t);
                                _AddRecTargetFD = false;
                            }
                            else
                            {
                                AddCustomTarget(t);
                            }
                        }
                        else
                        {
                            // The new detection area is widened to the global minimum size
                            // wherever the drag was smaller.
                            if (detW < LtsGlobal.DetectionAreaMinWidth)
                            {
                                detW = LtsGlobal.DetectionAreaMinWidth;
                            }
                            if (detH < LtsGlobal.DetectionAreaMinHeight)
                            {
                                detH = LtsGlobal.DetectionAreaMinHeight;
                            }
                            LtsDetection.DetectionArea.SetDetectionArea(detX, detW, detY, detH);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                // Always repaints, so a cancelled or failed drag leaves no rubber band behind.
                picBoxTargetArea.Invalidate();
            }
        }
        /// <summary>
        /// Paints the drag preview and the open polygon outline, then the overlay, targets and
        /// hits; errors are logged rather than shown because Paint runs over and over.
        /// </summary>
        private void picBoxTargetArea_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (DetectionAreaSelecting)
                {
                    if (addCircleTargetFlag)
                    {
                        // The preview circle is centred on the press point with a radius of half
                        // the larger side of selectionArea, which matches the distance computed in
                        // MouseMove.
                        int r = Math.Max(selectionArea.Width, selectionArea.Height) / 2;
                        var rec = new Rectangle(selectionPointStart.X - r,
                            selectionPointStart.Y - r, r * 2, r * 2);
                        e.Graphics.DrawEllipse(LtsParameters.TargetPen, rec);
                    }
                    else if (addRecTargetFlag)
                    {
                        // For a false detection rectangle the shared target pen is set to red
                        // before drawing.
                        var tgPen = LtsParameters.TargetPen;
                        if (_AddRecTargetFD)
                        {
                            tgPen.Color = Color.Red;
                        }
                        e.Graphics.DrawRectangle(LtsParameters.TargetPen, selectionArea);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(
                            LtsParameters.DetectionAreaBorderPen, selectionArea);
                    }
                }
                if (addPolygonTargetFlag)
                {
                    e.Graphics.DrawLines(LtsParameters.TargetPen, polygonPointsDrawing.ToArray());
                }
                DrawAll(e.Graphics);
            }
            catch (Exception ex)
            {
                LtsErrorLog.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Draws everything that must survive repaints. The detection-area overlay is drawn
        /// whenever it is active; targets, false detection areas, hits and a copied target only
        /// while a camera is open.
        /// </summary>
        private void DrawAll(Graphics g)
        {
            if (DetectionAreaIsActive)
            {
                var detPoints = LtsDetection.DetectionArea.DisplayPoints(ZoomXY);
                
                // The path holds the detection area and the whole control; with the default
                // alternate fill the overlap cancels, so only the region outside the detection
                // area is shaded.
                using (GraphicsPath sPath = new GraphicsPath())
                {
                    sPath.AddRectangle(LtsDetection.DetectionArea.DisplayAreaRec(ZoomXY));
                    sPath.AddRectangle(picBoxTargetArea.ClientRectangle);
                    using (var shadowBrush = new SolidBrush(Color.Black))
                    {
                        g.FillPath(LtsParameters.DetectionAreaBrush, sPath);
                    }
                }
                g.DrawLines(LtsParameters.DetectionAreaBorderPen, detPoints);
            }

            if (Camera != null && Camera.IsOpen)
            {
                foreach (var tg in CustomTargets)
                {
                    tg.DrawTarget(g, ZoomXY, ZoomXY);
                }
                foreach (var tg in FalseDetectionTargets)
                {
                    tg.DrawTarget(g, ZoomXY, ZoomXY);
                }
                if (_LaserHits.Count > 0)
                {
                    foreach (var lp in _LaserHits)
                    {
                        DrawLaserPoint(g, (float)lp.XC, (float)lp.YC);
                    }
                }
                if (mCopyOtcTarget)
                {
                    mOtcTargetToCopy.DrawTarget(g, ZoomXY, ZoomXY);
                }
            }
        }
        /// <summary>
        /// Draws one custom target: filled with the edit brush while its editor is open, passed to
        /// DrawTargetBroken when destroyed, then outlined as a rectangle or circle.
        /// </summary>
        private void DrawCustomTarget(Graphics g, LtsCustomTarget tg)
        {
            if (tg.Editing)
            {
                if (tg.TargetShape == TargetShapeEnum.Rectangle)
                {
                    g.FillRectangle(LtsParameters.TargetEditBrush,
                        tg.DisplayAreaRec(ZoomXY, ZoomXY));
                }
                else if (tg.TargetShape == TargetShapeEnum.Circle)
                {
                    g.FillEllipse(LtsParameters.TargetEditBrush,
                        tg.DisplayAreaRec(ZoomXY, ZoomXY));
                }
            } 
            else if (tg.Destroyed)
            {
                DrawTargetBroken(g , tg);
            }

            if (tg.TargetShape == TargetShapeEnum.Rectangle)
            {
                var tgPen = LtsParameters.TargetPen;
                if (_AddRecTargetFD)
                {
                    tgPen.Color = Color.Red;
                }
                
                g.DrawRectangle(LtsParameters.TargetPen, tg.DisplayAreaRec(ZoomXY, ZoomXY));
            }
            else if (tg.TargetShape == TargetShapeEnum.Circle)
            {
                g.DrawEllipse(LtsParameters.TargetPen, tg.DisplayAreaRec(ZoomXY, ZoomXY));
            }
        }
        private void DrawTargetBroken(Graphics g , LtsCustomTarget tg)
        {
        }
        /// <summary>
        /// Restores every local target and, when a scenario is open, the scenario's targets too.
        /// </summary>
        private void ResetTargets()
        {
            foreach (var tg in CustomTargets)
            {
                tg.ResetTarget();

            }
            if (CurrentScenario.IsOpen)
                CurrentScenario.ResetTargets();
        }
        /// <summary>
        /// Removes every local target and false detection point, then rebuilds the menu and
        /// repaints.
        /// </summary>
        private void ClearTargets()
        {
            
            CustomTargets.Clear();
            LtsDetection.RemoveAllFalseDetectionPoints();
            ResetTargets();
            RefreshTargetMenu();
            picBoxTargetArea.Refresh();
        }
        #endregion
        #region OTHER_CONTROLS_EVENT_HANDLER
        /// <summary>
        /// Writes the slider value straight to the Pylon Gain parameter and saves it; other camera
        /// types leave the slider without effect.
        /// </summary>
        private void gainSelector_ValueChanged(object sender, EventArgs e)
        {
            if (Camera is LtsBaslerCamera)
            {
                (Camera as LtsBaslerCamera).CameraDevice.Parameters[Basler.Pylon.PLCamera.Gain].SetValue(gainSelector.Value);
                LtsParameters.SetParam(AppParametersEnum.CameraGain, gainSelector.Value);
            }
        }
        private void pnlTarget_Resize(object sender, EventArgs e)
        {
            SetTargetPicBoxSize();
        }
        private void cmbDetectionMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            LtsDetection.SetDetectionMode((enmDetectionMode)cmbDetectionMode.SelectedIndex);
        }
        /// <summary>
        /// Ctrl+Shift+F1 flips debug mode and sets service mode to the new debug state; KeyPreview
        /// on the form lets this work whatever control has focus.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift && e.KeyCode == Keys.F1)
            {
                TelmelinGlobal.ServiseModeOn = DebugMode ? false : true;
                SetDebugMode((DebugMode) ? false : true);
            }
        }
        /// <summary>
        /// Steps forward through the hits, clamped at the last one; a hit with no stored frame
        /// throws inside HitPreview and the empty catch passes over it.
        /// </summary>
        private void btnNextImage_Click(object sender, EventArgs e)
        {
            try
            {
                HitPreviewIndex++;
                if (HitPreviewIndex >= _LaserHits.Count)
                {
                    HitPreviewIndex = _LaserHits.Count - 1;
                }
                HitPreview(HitPreviewIndex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Steps back through the hits, clamped at index 0.
        /// </summary>
        private void btnPrevImage_Click(object sender, EventArgs e)
        {
            try
            {
                HitPreviewIndex--;
                if (HitPreviewIndex < 0)
                {
                    HitPreviewIndex = 0;
                }
                HitPreview(HitPreviewIndex);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Shows a clone of the frame stored for that hit, so the stored copy survives when the
        /// picture box later disposes what it shows.
        /// </summary>
        private void HitPreview(int idHit)
        {
            ChangePicBoxTargetAreaImage((Bitmap)HitImages[_LaserHits[idHit].FrameId].Clone());
        }
        /// <summary>
        /// Replaces the target image on the UI thread and takes ownership of newImg: the box is
        /// resized for its dimensions, and the old image is detached and then disposed.
        /// </summary>
        private void ChangePicBoxTargetAreaImage(Bitmap newImg)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Bitmap>(ChangePicBoxTargetAreaImage), newImg);
                return;
            }
            SetTargetPicBoxSize(newImg.Width, newImg.Height);
            Bitmap bOld = null;
            if (picBoxTargetArea.Image != null)
            {
                bOld = picBoxTargetArea.Image as Bitmap;
                picBoxTargetArea.Image = null;
            }
            picBoxTargetArea.Image = newImg;
            if (bOld != null)
            {
                bOld.Dispose();
                bOld = null;
            }
        }

        /// <summary>
        /// Stores the measured maximum, with values below 10 replaced by 50; the frame copy is
        /// freed here.
        /// </summary>
        private void SetAutoSensitivity(Bitmap frameImg)
        {
            _AutoSensitivityValue = LtsDetection.GetMaxSensitivity(frameImg);
            if (_AutoSensitivityValue < 10)
            {
                _AutoSensitivityValue = 50;
            }
            frameImg.Dispose();
        }


        /// <summary>
        /// Any existing target whose CheckTargetCollision throws blocks the add and shows the
        /// thrown message; otherwise the default impact and destroy sounds are set, the target is
        /// added and the menu rebuilt.
        /// </summary>
        public void AddCustomTarget(LtsCustomTarget target)
        {
            foreach (var ct in CustomTargets)
            {
                try
                {
                    ct.CheckTargetCollision(target);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Add Target", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            target.SetSounds(TelmelinGlobal.AudioManager.DefaultSoundTargetImpact,
                TelmelinGlobal.AudioManager.DefaultSoundTargetDestroy);
            CustomTargets.Add(target);
            RefreshTargetMenu();
        }
        /// <summary>
        /// The rectangle gets strength -1, and its location and size are copied into a new false
        /// detection area added to the list shared with LtsDetection.
        /// </summary>
        public void AddFalseDetectionTarget(LtsRectangleTarget target)
        {
            target.Strength = -1;
            var fdt = new LtsFalseDetectionTarget(
                target.TargetLocation.X,
                target.TargetLocation.Y, 
                target.TargetSize.Width, 
                target.TargetSize.Height);
            FalseDetectionTargets.Add(fdt);
            RefreshTargetMenu();
        }

        /// <summary>
        /// cmenuEditOTC's parent is contextMenuTarget, whose Tag was set to the clicked target in
        /// MouseDown.
        /// </summary>
        private void editTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LtsCustomTarget tg = (cmenuEditOTC.GetCurrentParent().Tag as LtsCustomTarget);
            OpenCustomTargetEditForm(tg);
        }

        private void deleteTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LtsCustomTarget tg = (cmenuEditOTC.GetCurrentParent().Tag as LtsCustomTarget);
            DeleteCustomTarget(tg);
        }
        /// <summary>
        /// Also deletes the target from the loaded scenario, if there is one, and then rebuilds the
        /// menu.
        /// </summary>
        private void DeleteCustomTarget(LtsCustomTarget tg)
        {
            CustomTargets.Remove(tg);
            if (CurrentScenario.Scenario != null)
            CurrentScenario.Scenario.DeleteTarget(tg, true);
            RefreshTargetMenu();
            picBoxTargetArea.Refresh();
            tg = null;
        }

        /// <summary>
        /// Rebuilds the drill list and keeps the previous selection when that index still exists,
        /// otherwise selects index 0; changing the selection runs
        /// cmbShootingDrills_SelectedIndexChanged.
        /// </summary>
        public void ReloadShootingDrills()
        {
            int curIndex = cmbShootingDrills.SelectedIndex;
            cmbShootingDrills.Items.Clear();
            DrillManager.ReloadDrills();
            foreach (ShootingMode s in DrillManager.Drills.Values)
            {
                cmbShootingDrills.Items.Add(s);
            }
            if (curIndex == -1 || curIndex >= cmbShootingDrills.Items.Count)
            {
                cmbShootingDrills.SelectedIndex = 0;
            }
            else
            {
                cmbShootingDrills.SelectedIndex = curIndex;
            }
        }
        /// <summary>
        /// Toggles the drill: a running drill is cancelled and the button reset, otherwise
        /// StartDrill runs and its errors are shown. With a projection open and no custom drill
        /// rights it does nothing.
        /// </summary>
        private void btnStartDrill_Click(object sender, System.EventArgs e)
        {
            if (CurrentScenario.HasProjection && !NormetixUser.HasCustomDrills) return;
            if (DrillManager.DrillRunning)
            {
                DrillManager.CancelDrill();
                btnStartDrill.Text = "Start Drill";
                btnStartDrill.ForeColor = System.Drawing.Color.Green;
                DrillManager.DrillRunning = false;
            }
            else
            {
                try
                {
                    StartDrill();
                }
                catch (Exception ex)
                {
                    ShowException(ex);
                }
            }
        }

        /// <summary>
        /// Counts the targets the drill will score against, either the projected scenario's or the
        /// local ones, and refuses a drill that needs targets when there are none. It then resets
        /// targets and hits, plays the countdown and starts the drill.
        /// </summary>
        private void StartDrill()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(StartDrill));
                return;
            }
            try
            {
                if (DrillManager.DrillRunning)
                    throw new Exception("Drill is already running...");
                ShootingMode shootingDrill = cmbShootingDrills.SelectedItem as ShootingMode;

                int targetsCount = 0;
                if (CurrentScenario.HasProjection)
                {
                    // Hide Targets applies to the projected scenario only.
                    CurrentScenario.HideTargets(chbHideTargets.Checked);
                    targetsCount = CurrentScenario.CustomTargets.Count;
                }
                else
                {
                    targetsCount = CustomTargets.Count;
                }

                if (shootingDrill.NeedTargets() && targetsCount == 0)
                    throw new Exception("No Targets Found!");
                ResetTargets();
                ClearHits();
                DrillStartCountDown(3);
                DrillManager.StartDrill(shootingDrill, targetsCount);
                btnStartDrill.Enabled = false;
                btnStartDrill.Text = "Stop Drill";
                btnStartDrill.ForeColor = System.Drawing.Color.Red;
                btnStartDrill.Enabled = true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Blocks the UI thread for the start sound, a 2 s pause and a 600 ms beep at 1500 Hz.
        /// </summary>
        private void DrillStartCountDown(int sec)
        {
            DrillManager.PlayStartSound();
            System.Threading.Thread.Sleep(2000);
            Console.Beep(1500, 600);
            Application.DoEvents();
        }
        /// <summary>
        /// Beeps and passes the result on; DisplayDrillResult moves itself to the UI thread.
        /// </summary>
        private void ShootingDrills_DrillFinished(object sender, DrillFinishedEventArgs e)
        {
            try
            {
                Console.Beep(1500, 600);
                DisplayDrillResult(e.DrillResult);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Resets the Start button and shows the result dialog modally, over the projector window
        /// when projecting and over this form otherwise. After it closes, the no-shoot flag is
        /// cleared and Auto Repeat starts the next run at once.
        /// </summary>
        private void DisplayDrillResult(ShootingDrillResult result)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action<ShootingDrillResult>(DisplayDrillResult), result);
                    return;
                }
                btnStartDrill.Text = "Start Drill";
                btnStartDrill.ForeColor = System.Drawing.Color.Green;
                if (CurrentScenario.HasProjection)
                {
                    frmDrillResult fr = new frmDrillResult(10, result, chbAutoCloseStats.Checked, false);
                    fr.ShowDialog(frmScenarioProjection);
                }
                else
                {
                    frmDrillResult fr = new frmDrillResult(10, result, chbAutoCloseStats.Checked,true);
                    fr.ShowDialog(this);
                }
                Application.DoEvents();
                DrillManager.DrillNoShootFlag = false;
                if (chbAutoRepeat.Checked)
                {
                    StartDrill();
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }
        /// <summary>
        /// Index 0 disables Start Drill and clears the no-shoot flag; any other index enables it.
        /// </summary>
        private void cmbShootingDrills_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnStartDrill.Enabled = true;
            if (cmbShootingDrills.SelectedIndex == 0)
            {
                btnStartDrill.Enabled = false;
                DrillManager.DrillNoShootFlag = false;
            }
        }

        /// <summary>
        /// Opens the projector for the loaded scenario on the chosen screen and remembers that
        /// screen's index; when a projection is already open it closes it instead. It returns false
        /// only when no scenario is loaded.
        /// </summary>
        private bool ActivateCustomDrill()
        {
            if (CurrentScenario.Scenario == null) return false;
            if (!CurrentScenario.HasProjection)
            {
                ProjectionScreen curScreen = new ProjectionScreen(Screen.PrimaryScreen);
                if (cmbDisplay.SelectedIndex != -1)
                {
                    curScreen = cmbDisplay.SelectedItem as ProjectionScreen;
                    LtsParameters.SetParam(AppParametersEnum.ProjectionScreenIndex, cmbDisplay.SelectedIndex);
                }

                frmScenarioProjection = new frmProjectorView(CurrentScenario.Scenario);
                frmScenarioProjection.FormClosing += FrmScenario_FormClosing;
                // The wheel handler lets the shooting distance change while projecting;
                // FrmScenario_FormClosing detaches it again.
                txtShootingDistance.MouseWheel += TxtShootingDistance_MouseWheel;
                frmScenarioProjection.Location = curScreen.ScreenInfo.WorkingArea.Location;
                frmScenarioProjection.Show();
                CurrentScenario.SetProjection(frmScenarioProjection);
                // Selects the drill that the scenario names, so scoring follows it.
                ShootingMode curMode = DrillManager.GetDrillById(CurrentScenario.Scenario.DrillId);
                cmbShootingDrills.SelectedItem = curMode;
                    return true;
            }
            else
            {
                CloseProjection();
            }
            return true;
        }

        /// <summary>
        /// Runs however the projector closes: detaches the handlers, tells the scenario there is no
        /// projection, and resets the distance panel and the Open Drill button.
        /// </summary>
        private void FrmScenario_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmScenarioProjection.FormClosing -= FrmScenario_FormClosing;
            txtShootingDistance.MouseWheel -= TxtShootingDistance_MouseWheel;
            CurrentScenario.SetProjection(null);
            pnlDistanceSettings.Visible = false;
            btnActivateDrill.Text = " Open Drill";
            btnActivateDrill.Enabled = true;
            btnActivateDrill.Image = Properties.Resources.ProjectionICO;

        }

        /// <summary>
        /// Close raises FrmScenario_FormClosing, which clears the scenario's projection, before the
        /// form is disposed and dropped.
        /// </summary>
        private void CloseProjection()
        {
            frmScenarioProjection.Close();
            frmScenarioProjection.Dispose();
            frmScenarioProjection = null;
        }
        private void btnDetectionArea_Click(object sender, EventArgs e)
        {
            if (!DetectionAreaIsActive)
            {
                DetectionAreaOnOff(true);
            }
            else
            {
                DetectionAreaOnOff(false);
            }
        }
        /// <summary>
        /// Switching off saves the current area and resets detection to the full camera resolution;
        /// switching on restores the saved area when auto-save is set, or otherwise a default built
        /// with argument 100. Without a camera only the flag, the button and the overlay change.
        /// </summary>
        private void DetectionAreaOnOff(bool onOff)
        {
            DetectionAreaIsActive = onOff;
            bool useSavedJson = LtsParameters.GetParam(AppParametersEnum.DetectionAreaAutoSave).ValueBool();
            if (Camera != null)
            {
                if (!onOff)
                {
                    //Set Detection Area to full Camera Resolution
                    LtsDetection.DetectionArea.SaveDetectionArea();
                    LtsDetection.DetectionArea.SetDetectionArea(Camera.Resolution);
                }
                else if (onOff & useSavedJson)
                {
                    LtsDetection.DetectionArea.GetSavedDetectionArea();
                }
                else if (onOff && !useSavedJson)
                {
                    LtsDetection.DetectionArea.SetDefaultDetectionArea(100);
                }
            }
            SetCheckedButton(btnDetectionArea, DetectionAreaIsActive);
            picBoxTargetArea.Invalidate();
        }
        /// <summary>
        /// The target-area preview is unchecked and locked while detection runs, so live frames
        /// stop replacing the target image.
        /// </summary>
        private void StartStopLaserDetection(bool onOff)
        {
            chbLiveViewTarget.Checked=false;
            chbLiveViewTarget.Enabled = !onOff;
            Camera.StartStopLaserDetection(onOff);
        }

        /// <summary>
        /// After the modules dialog closes, plug-in mode is switched on if any module process is
        /// running.
        /// </summary>
        private void btnStartNormetix_Click(object sender, EventArgs e)
        {
            frmModules fm = new frmModules();
            fm.ShowDialog();
            if (RunningModules())
            {
                SetPIMode(true);
            }
        }

        /// <summary>
        /// Takes four samples 750 ms apart, each asking the frame handler for one measurement, and
        /// averages them; a sample that gets no frame in time adds 0. Example: 190, 200, 205 and
        /// 205 sum to 800, 800 / 4 = 200, and 200 / 255 * 100 = 78.4, so 78 and a final value of
        /// 88.
        /// </summary>
        private void btnAutoSensitivity_Click(object sender, EventArgs e)
        {
            int cumVal = 0;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                for (int i = 1; i <= 4; i++)
                {
                    _AutoSensitivityValue = 0;
                    _AutoSensitivity = true;
                    Thread.Sleep(750);
                    cumVal += _AutoSensitivityValue;
                }
                int autoSen = (int)((cumVal / 4) / 255d * 100);
                sensitivityUpDown.Value = autoSen;
                // Above 90 the average stays set and a warning is shown; 50 or below is replaced
                // by 75; anything in between gets 10 added.
                if (autoSen > 90)
                {
                    MessageBox.Show("Detection area is to bright. Please change light conditions.",
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (autoSen <= 50)
                {
                    sensitivityUpDown.Value = 75;
                }
                else
                {
                    sensitivityUpDown.Value = autoSen + 10;
                }
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Only USB web cameras have a settings dialog here; every other state is reported as a
        /// closed camera.
        /// </summary>
        private void btnCameraSettings_Click(object sender, EventArgs e)
        {
            if (Camera != null && Camera is LtsUsbWebCamera)
            {
                Camera.DisplayCameraSettings();
            }
            else
            {
                MessageBox.Show("Camera is Closed.", "Camera Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void startCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private void resetOffsetToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void ResetCalibrationOffset()
        {
            LtsCalibration.ClearCalibration();
        }
        /// <summary>
        /// Closes any projection, clears the scenario and its hits, and resets the drill label and
        /// the Open Drill button.
        /// </summary>
        private void CloseScenario()
        {
            if (CurrentScenario.HasProjection)
            {
                CloseProjection();
            }
            CurrentScenario.CloseScenario();
            CurrentScenario.ClearHitPoints();
            CurrentScenario.Scenario = null;
            lblSelectedDrill.Text = "...";
            btnActivateDrill.Text = "  Open Drill";
            btnActivateDrill.Enabled = true;
            btnActivateDrill.Image = Properties.Resources.ProjectionICO;

        }
        #endregion


        #region CONSTANTS_FUNCTIONS
        /// <summary>
        /// Enter runs the console text as a command and replaces the text with the result.
        /// </summary>
        private void txtDebugConsole_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtDebugConsole.Text = ExecuteConsoleCommand(txtDebugConsole.Text.Trim());
                txtDebugConsole.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Commands take the form NAME:arg;arg. HI:1 or HI:0 frees the stored hit images and turns
        /// storing on or off; GH:x;y makes the camera generate a hit at x, y, and GH alone a hit
        /// without coordinates. Parse errors return the failure text; unrecognised names return the
        /// success text.
        /// </summary>
        private string ExecuteConsoleCommand(string command)
        {
            try
            {
                string[] cParts = command.Split(':');
                string cType = cParts[0].Trim().ToUpper().Replace(" ", "");
                string[] cProp = new string[0];

                if (cParts.Length > 1)
                {
                    cProp = cParts[1].Split(';');
                }
                if (cType == "HI")
                {
                    bool val = Convert.ToBoolean(int.Parse(cProp[0]));

                    foreach (var hi in HitImages)
                    {
                        hi.Value.Dispose();
                    }
                    HitImages.Clear();

                    TelmelinGlobal.StoreHitImages = val;
                }
                else if (cType == "GH")
                {
                    if (Camera == null) return "Camera not connected !!";
                    if (cProp.Length > 1)
                    {
                        int x = int.Parse(cProp[0]);
                        int y = int.Parse(cProp[1]);
                        Camera.GenerateHit(x, y);
                    }
                    else
                    {
                        Camera.GenerateHit();
                    }
                }
                return $"Command succesfully executed...";
            }
            catch
            {
                return "Command Failed !!";
            }
        }
        /// <summary>
        /// Writes each stored hit frame as its frame id with a .bmp extension into the images
        /// folder, then the time stamp log; errors are ignored.
        /// </summary>
        private void btnSaveHitImages_Click(object sender, EventArgs e)
        {
            try
            {
                if (HitImages.Count > 0)
                {
                    foreach (var hi in HitImages)
                    {
                        string fileName = string.Format("{0}\\{1}.bmp",
                            TelmelinGlobal.ImagesFolder, hi.Key);
                        using (FileStream fs = File.Create(fileName))
                        {
                            hi.Value.Save(fs, ImageFormat.Bmp);
                        }
                    }
                }
                SaveTimeStampLog();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the frame timing log, overwriting any earlier file, listing frames with a laser
        /// detection first and the rest after, then clears the timings. Nothing is written when
        /// there are no timings.
        /// </summary>
        public static void SaveTimeStampLog()
        {
            if (LtsGlobal.FrameTimeStamp.Count == 0) return;
            DateTime now = DateTime.Now;
            using (FileStream fs = new FileStream(
TelmelinGlobal.ErrLogFolder + "\\FrameTimeStamp_Log.txt", FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    foreach (var fts in LtsGlobal.FrameTimeStamp)
                    {
                        if (fts.Value.LaserDetected != 0)
                        {
                            sw.WriteLine($"FrameId: {fts.Key}");
                            sw.WriteLine($"Frame In Time: {fts.Value.FrameIn}");
                            sw.WriteLine($"Laser Detected Time: {fts.Value.LaserDetected}");
                            sw.WriteLine($"Telmelin LaserDetected: {fts.Value.TelmelinLaserDetected}");
                            sw.WriteLine($"Telmelin Laser Detected Done: {fts.Value.TelmelinLaserDetectedDone}");
                            sw.WriteLine($"Telmelin NewFrame: {fts.Value.TelmelinNewFrame}");
                            sw.WriteLine($"Telmelin NewFrame Done: {fts.Value.TelmelinNewFrameDone}");
                        }
                    }
                    foreach (var fts in LtsGlobal.FrameTimeStamp)
                    {
                        if (fts.Value.LaserDetected == 0)
                        {
                            sw.WriteLine($"FrameId: {fts.Key}");
                            sw.WriteLine($"Frame In Time: {fts.Value.FrameIn}");
                            sw.WriteLine($"Laser Detected Time: {fts.Value.LaserDetected}");
                            sw.WriteLine($"Telmelin LaserDetected: {fts.Value.TelmelinLaserDetected}");
                            sw.WriteLine($"Telmelin Laser Detected Done: {fts.Value.TelmelinLaserDetectedDone}");
                            sw.WriteLine($"Telmelin NewFrame: {fts.Value.TelmelinNewFrame}");
                            sw.WriteLine($"Telmelin NewFrame Done: {fts.Value.TelmelinNewFrameDone}");
                        }
                    }
                }
            }
            LtsGlobal.FrameTimeStamp.Clear();

        }

        private void btnDiagnostics_Click(object sender, EventArgs e)
        {
            try
            {
                (new frmDiagnostics(HitImages)).ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        public void SwitchOffPiMode()
        {
            SetPIMode(false);
        }
        public void SwitchOnPiMode()
        {
            SetPIMode(true);
        }
        /// <summary>
        /// Plug-in mode hands detection to external modules: sound, custom drills, target editing,
        /// drill activation and calibration are turned off. With an open camera the bridge data
        /// follows the mode; without one the target menu is disabled either way.
        /// </summary>
        public void SetPIMode(bool moduleMode = true)
        {
            TelmelinGlobal.PlugInMode = moduleMode;
            TelmelinGlobal.SoundEnabled = !(TelmelinGlobal.PlugInMode);
            btnCustomDrills.Enabled = !TelmelinGlobal.PlugInMode;
            btnOTC.Enabled = !TelmelinGlobal.PlugInMode;
            btnActivateDrill.Enabled = !TelmelinGlobal.PlugInMode;
            grBoxCalibration.Visible = !TelmelinGlobal.PlugInMode;


            if (!TelmelinGlobal.PlugInMode)
            {
                btnVsrSwitch.Image = Properties.Resources.switch_off;
                btnVsrSwitch.Text = "PI Off";
                btnVsrSwitch.ToolTipText = "Switch On Plug-In Mode";
            }
            else
            {
                btnVsrSwitch.ToolTipText = "Switch Off Plug-In Mode";
                btnVsrSwitch.Text = "PI On";
                btnVsrSwitch.Image = Properties.Resources.switch_on;
            }
            SetCheckedButton(btnVsrSwitch, TelmelinGlobal.PlugInMode);
            if (Camera != null && Camera.IsOpen)
            {
                Camera.EnableBridgeData = moduleMode;
            }
            else
            {
                btnOTC.Enabled = false;
            }
        }

        /// <summary>
        /// Saves the resolution index so the next camera selection restores it.
        /// </summary>
        private void cmbResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            LtsParameters.SetParam(AppParametersEnum.CameraResolution, cmbResolution.SelectedIndex);
        }

        private void btnUser_Click(object sender, EventArgs e)
        {
            var frm = new frmMyAccount();
            frm.ShowDialog();
            SetUserControls();
        }
        /// <summary>
        /// Unregistered users lose the camera, module, settings, drill and calibration controls.
        /// </summary>
        private void SetUserControls()
        {
            if (!NormetixUser.RegisteredUser)
            {
                EnableUser(false);
            }
            else
            {
                EnableUser();
            }
        }
        /// <summary>
        /// Disabling first stops a running camera.
        /// </summary>
        private void EnableUser(bool enable = true)
        {
            if (!enable && Camera != null && Camera.IsOpen)
            {
                StopCamera();
            }

            cmbCameras.Enabled = enable;
            cmbResolution.Enabled = enable;
            btnStartCamera.Enabled = enable;
            btnVsrSwitch.Enabled = enable;
            btnOTC.Enabled = enable;
            btnCustomDrills.Enabled = enable;
            btnNormetixModules.Enabled = enable;
            btnSettings.Enabled = enable;
            btnActivateDrill.Enabled = enable;
            grBoxCalibration.Enabled = enable;
        }

        /// <summary>
        /// Any open projection closes before the drill manager opens; if a drill is chosen, its
        /// scenario replaces CurrentScenario and its projection opens.
        /// </summary>
        private void btnCustomDrills_Click(object sender, EventArgs e)
        {
            try
            {
                if (CurrentScenario.HasProjection)
                {
                    CloseProjection();
                }
                var frmDrillMan = new frmDrillManager(CurrentScenario);
                frmDrillMan.ShowDialog();
                this.Focus();
                if (frmDrillMan.DrillSelected)
                {
                    if (CurrentScenario.HasProjection)
                    {
                        CloseProjection();
                    }
                    CurrentScenario = frmDrillMan.SelectedDrill;
                    lblSelectedDrill.Text = CurrentScenario.Scenario.Name;
                    OpenDrillProjection();
                }
                else
                {
                    lblSelectedDrill.Text = "...";
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }
        /// <summary>
        /// Uses the folder saved from the last opened scenario while it still exists, otherwise the
        /// default custom drills folder.
        /// </summary>
        private string GetCustomDrillFolder()
        {
            string curFolder = TelmelinGlobal.CustomDrillsFolder;
            string tgFolder = LtsParameters.GetParam(AppParametersEnum.CustomDrillsPath).ValueString().Trim();
            if (Directory.Exists(tgFolder))
            {
                curFolder = tgFolder;
            }
            return curFolder;
        }

        private void btnActivateDrill_Click(object sender, EventArgs e)
        {
            OpenDrillProjection();
        }
        /// <summary>
        /// Toggle for the drill projection. With no open scenario a file is picked first; an open
        /// scenario without a projection gets one, and precision target drills also show the
        /// distance panel filled from the saved width, screen distance and shooting distance, with
        /// the anchor set to Middle. An open projection instead closes the scenario and selects
        /// drill 0.
        /// </summary>
        private void OpenDrillProjection()
        {
            try
            {
                pnlDistanceSettings.Visible = false;
                if (!CurrentScenario.IsOpen)
                {
                    if (!OpenScenario())
                    {
                        return;
                    }
                }
                if (!CurrentScenario.HasProjection)
                {
                    if (ActivateCustomDrill())
                    {
                        if (this.CurrentScenario.Scenario.CustomDrillType == CustomDrillTypeEnum.PrecisionTargets)
                        {
                            SetUnitsMode();
                            pnlDistanceSettings.Visible = true;
                            // The saved value must hold three parts separated by ';'; fewer make
                            // the indexing below throw, which the catch shows.
                            var dh = LtsParameters.GetParam(
                                AppParametersEnum.DistanceValues).ValueString().Split(';');
                            txtProjectionWidth.Text = dh[0];
                            txtDistFromScreen.Text = dh[1];
                            txtShootingDistance.Text = dh[2];
                            cmbAnchor.SelectedIndex = 1;
                            ApplyDistance();
                        }
                        btnActivateDrill.Text = " Close Drill";
                        btnActivateDrill.Image = Properties.Resources.CancelICO;
                    }
                }
                else
                {
                    CloseScenario();
                    cmbShootingDrills.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                ShowException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Wheel down adds 1 and wheel up subtracts 1, then the value is rounded to a whole number
        /// and applied: 7.4 with wheel down becomes 8.
        /// </summary>
        private void TxtShootingDistance_MouseWheel(object sender, MouseEventArgs e)
        {
            float d = WinSupport.StringToFloat(txtShootingDistance.Text.Trim(), 2);
            if (e.Delta < 0)
            {
                d += 1;
            }
            else
            {
                d -= 1;
            }
            d = (float)Math.Round(d, 0 , MidpointRounding.AwayFromZero);
            txtShootingDistance.Text = $"{d:N0}";
            ApplyDistance();
        }

        /// <summary>
        /// Asks for a scenario file, closes any open one, remembers the folder, loads the file and
        /// resets the scenario's zoom and detection area. It returns true only when a file was
        /// chosen and loaded.
        /// </summary>
        private bool OpenScenario()
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = false;
                ofd.InitialDirectory = GetCustomDrillFolder();
                ofd.CheckFileExists = true;
                ofd.Filter = "Scenario files (*.hss)|*.hss|All files (*.*)|*.*";
                ofd.FilterIndex = 0;
                var result = ofd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    if (CurrentScenario.IsOpen)
                    {
                        CurrentScenario.CloseScenario();
                        CurrentScenario.Scenario = null;
                    }
                    var path = Path.GetDirectoryName(ofd.FileName);
                    LtsParameters.SetParam(AppParametersEnum.CustomDrillsPath, path);
                    CurrentScenario.Scenario = new LtsScenario();
                    CurrentScenario.Scenario.LoadScenario(ofd.FileName);
                    CurrentScenario.ResetZoomXYDetArea();
                    CurrentScenario.IsOpen = true;
                    lblSelectedDrill.Text = CurrentScenario.Scenario.Name;
                    btnActivateDrill.Enabled = true;
                }
                return (result == DialogResult.OK);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Flips between metric and US/Imperial and relabels the units; the numbers already entered
        /// are left as they are.
        /// </summary>
        private void btnSwitchUnits_Click(object sender, EventArgs e)
        {

            if (LtsParameters.MeasurementUnits == MeasurementUnitsEnum.Metric)
                LtsParameters.MeasurementUnits = MeasurementUnitsEnum.US_Imperial;
            else if (LtsParameters.MeasurementUnits == MeasurementUnitsEnum.US_Imperial)
                LtsParameters.MeasurementUnits = MeasurementUnitsEnum.Metric;
            SetUnitsMode();
        }

        private void SetUnitsMode()
        {
            if (LtsParameters.MeasurementUnits == MeasurementUnitsEnum.US_Imperial)
            {
                btnSwitchUnits.Text = "Metric";
                lblUnitPW.Text = "in";
                lblUnitSCDist.Text = "yd";
                lblUnitShootDist.Text = "yd";
            }
            else if (LtsParameters.MeasurementUnits == MeasurementUnitsEnum.Metric)
            {
                btnSwitchUnits.Text = "US/Imperial";
                lblUnitPW.Text = "cm";
                lblUnitSCDist.Text = "m";
                lblUnitShootDist.Text = "m";
            }
        }

        private void btnApplyDistance_Click(object sender, EventArgs e)
        {
            try
            {
                ApplyDistance();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Acts only with a projection open. A shooting distance below the screen distance is
        /// replaced by the screen distance and nothing is applied, so 5 and 3 turn the shooting box
        /// to 5; a screen distance below 1 is set to 1 with an error. Valid values are saved as
        /// pw;sd;shd and sent to the projector with the anchor index.
        /// </summary>
        private void ApplyDistance()
        {
            if (CurrentScenario.HasProjection)
            {
                var pw = WinSupport.StringToFloat(txtProjectionWidth.Text.Trim(), 2);
                var sd = WinSupport.StringToFloat(txtDistFromScreen.Text.Trim(), 2);
                var shd = WinSupport.StringToFloat(txtShootingDistance.Text.Trim(), 2);
                if (shd < sd)
                {
                    txtShootingDistance.Text = txtDistFromScreen.Text;
                    return;
                }
                if (sd < 1)
                {
                    MessageBox.Show("Minimum Distance from Screen is 1.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtDistFromScreen.Text = "1";
                    return;
                }
                LtsParameters.SetParam(AppParametersEnum.DistanceValues,
                    $"{pw};{sd};{shd}");
                frmScenarioProjection.ApplyDistance(pw,
                    sd, shd, cmbAnchor.SelectedIndex);
            }
        }

        /// <summary>
        /// Toggles detection from the camera's own status and then shows that status on the button.
        /// </summary>
        private void btnLaserDetection_Click(object sender, EventArgs e)
        {
            StartStopLaserDetection(!Camera.LaserDetectionStatus);
            SetCheckedButton(btnLaserDetection, Camera.LaserDetectionStatus);
        }

        private void btnMoveOffsetPlus_Click(object sender, EventArgs e)
        {
            MoveCalibration(1, 0);
        }
        private void btnMoveOffsetMinus_Click(object sender, EventArgs e)
        {
            MoveCalibration(-1, 0);
        }
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            MoveCalibration(-1, 1);
        }
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            MoveCalibration(1, 1);
        }
        /// <summary>
        /// xy 0 moves X and any other value moves Y; x5 multiplies the step, so Up with x5 calls
        /// MoveOffsetY(-5), which the offset label shows as 5 because it flips Y.
        /// </summary>
        private void MoveCalibration(int value, int xy)
        {
            if (chbX5.Checked)
            {
                value *= 5;
            }
            if (xy == 0)
            {
                LtsCalibration.MoveOffsetX(value);
            }
            else
            {
                LtsCalibration.MoveOffsetY(value);
            }
        }

        private void btnClearCalibration_Click(object sender, EventArgs e)
        {
            LtsCalibration.ClearCalibration();
        }

        /// <summary>
        /// The Tag holds link*version from CompareVsrVersions. After a successful download the
        /// downloaded file is run with UPDATE, the app folder, the file path and the version joined
        /// by '*' in one quoted argument, and the application exits.
        /// </summary>
        private void btnUpdateLTC_Click(object sender, EventArgs e)
        {
            string downloadedFile = string.Empty;
            var tag = btnUpdateLTC.Tag.ToString().Split('*');
            var res = MessageBox.Show("Update NORMETIX HUB now?",
                "NORMETIX HUB Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
            {
                var frmDownload = new frmUpdateDownload(tag[0]);
                frmDownload.ShowDialog();
                downloadedFile = frmDownload.DownloadedFilePath;
                string appFolder = TelmelinGlobal.ApplicationFolder;
                if (frmDownload.Success && File.Exists(downloadedFile))
                {
                    using (Process p = new Process())
                    {
                        p.StartInfo.FileName = downloadedFile;
                        p.StartInfo.Arguments = "\"UPDATE*" + appFolder + "*" + downloadedFile + "*" + tag[1] + "\"";
                        p.Start();
                    }
                    Application.Exit();
                    return;
                }
                MessageBox.Show("Update Download Failed!", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void menuAddOtcCircle_Click(object sender, EventArgs e)
        {
            addCircleTargetFlag = true;
        }

        private void menuOtcRectangle_Click(object sender, EventArgs e)
        {
            addRecTargetFlag = true;
        }

        /// <summary>
        /// Starts polygon entry with an empty vertex list.
        /// </summary>
        private void menuOtcPolygon_Click(object sender, EventArgs e)
        {
            addPolygonTargetFlag = true;
            polygonPoints.Clear();
        }

        private void menuDeleteAllOTC_Click(object sender, EventArgs e)
        {
            ClearTargets();
        }

        /// <summary>
        /// Clones the right-clicked target into copy mode; the clone follows the mouse and is added
        /// by a left click or by the paste menu.
        /// </summary>
        private void menuCopyOTC_Click(object sender, EventArgs e)
        {
            //Copy Custom Target
            LtsCustomTarget tg = (cmenuEditOTC.GetCurrentParent().Tag as LtsCustomTarget);
            mOtcTargetToCopy = null;
            mOtcTargetToCopy = tg.Clone();
            mCopyOtcTarget = true;
            cmenuPasteOTC.Enabled = mCopyOtcTarget;

        }
        /// <summary>
        /// Leaves copy mode and adds the clone through the usual collision check, so a colliding
        /// paste is refused with a warning.
        /// </summary>
        private void PasteCopiedTarget()
        {
            mCopyOtcTarget = false;
            cmenuPasteOTC.Enabled = mCopyOtcTarget;
            AddCustomTarget(mOtcTargetToCopy);
        }
        private void cMenuPaste_Click(object sender, EventArgs e)
        {
            PasteCopiedTarget();
        }

        private void btnVsrSwitch_Click(object sender, EventArgs e)
        {
            SetPIMode(!TelmelinGlobal.PlugInMode);
        }

        /// <summary>
        /// Reuses rectangle dragging; the flag makes MouseUp add a false detection area and makes
        /// Paint draw it in red.
        /// </summary>
        private void falseDetectionTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addRecTargetFlag = true;
            _AddRecTargetFD = true;
        }
    }
}
