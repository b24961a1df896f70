/*
 * Builds its editors in code and writes each change straight into LtsParameters, the audio manager
 * or the camera; parameters are saved once as the form closes. AddParamRow creates one label and
 * editor per parameter according to its kind, and AddSoundRow creates a sound list and volume box
 * per category. Camera controls are filled while mLoading is set, so their change handlers skip
 * during loading. The drill editor lists the .smd files in the shooting modes folder and keeps a
 * DrillId-to-path map, so saves and deletes go to the file a drill was read from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LaserTrainingSystem;
using VirtualShootingRange.Forms.CameraSetup;

namespace VirtualShootingRange
{
    /// <summary>
    /// Application settings (LtsParameters), default sounds, industrial camera settings,
    /// detection settings, camera drivers and the shooting drill editor.
    /// </summary>
    public partial class frmTelmelinSettings : Form
    {
        /// <summary>
        /// Chooses the editor AddParamRow builds: Int and Float share a NumericUpDown with 0 or 1
        /// decimal places, Bool gets a CheckBox, Color a swatch button, and Folder a text box with
        /// a browse button.
        /// </summary>
        private enum ParamKind
        {
            Int,
            Float,
            Bool,
            Color,
            Folder
        }

        private LtsCamera Camera;
        /// <summary>
        /// Set while LoadCameraSettings fills the camera controls, so their change handlers return
        /// without pushing the loaded values back.
        /// </summary>
        private bool mLoading;
        /// <summary>
        /// Maps DrillId text to the file it was read from; ReloadDrillList rebuilds it, and when
        /// two files share a DrillId the later one listed keeps the entry.
        /// </summary>
        private Dictionary<string, string> mDrillFiles = new Dictionary<string, string>();

        public frmTelmelinSettings(LtsCamera camera)
        {
            InitializeComponent();
            Camera = camera;

            // y is the top of the next row on the page; each Add*Row call draws at y and adds 28,
            // giving rows at 10, 38, 66 and so on.
            int y = 10;
            AddParamRow(pageGeneral, ref y, "Target strength (default)", AppParametersEnum.TargetStrength, ParamKind.Int);
            AddParamRow(pageGeneral, ref y, "Target hit value (default)", AppParametersEnum.TargetHitValue, ParamKind.Int);
            AddParamRow(pageGeneral, ref y, "Target colour", AppParametersEnum.TargetColor, ParamKind.Color);
            AddParamRow(pageGeneral, ref y, "Target edit colour", AppParametersEnum.TargetEditColor, ParamKind.Color);
            AddParamRow(pageGeneral, ref y, "Target border size", AppParametersEnum.TargetBorderSize, ParamKind.Float);
            AddParamRow(pageGeneral, ref y, "Laser hit colour", AppParametersEnum.LaserHitColor, ParamKind.Color);
            AddParamRow(pageGeneral, ref y, "Laser hit pen size", AppParametersEnum.LaserHitPenSize, ParamKind.Float);
            AddParamRow(pageGeneral, ref y, "Laser hit radius", AppParametersEnum.LaserHitRadius, ParamKind.Float);
            AddParamRow(pageGeneral, ref y, "Laser hit filled", AppParametersEnum.LaserHitFilled, ParamKind.Bool);
            AddParamRow(pageGeneral, ref y, "Detection area colour", AppParametersEnum.DetectionAreaBackgroundColor, ParamKind.Color);
            AddParamRow(pageGeneral, ref y, "Detection area border colour", AppParametersEnum.DetectionAreaBorderColor, ParamKind.Color);
            AddParamRow(pageGeneral, ref y, "Frames for live camera", AppParametersEnum.FramesForLiveCamera, ParamKind.Int);
            AddParamRow(pageGeneral, ref y, "Detection area auto-save", AppParametersEnum.DetectionAreaAutoSave, ParamKind.Bool);
            AddParamRow(pageGeneral, ref y, "Custom drills folder", AppParametersEnum.CustomDrillsPath, ParamKind.Folder);
            AddParamRow(pageGeneral, ref y, "Target library folder", AppParametersEnum.TargetLibraryPath, ParamKind.Folder);

            // Sound rows start again at the top of their own page.
            y = 10;
            // Each row gets a setter, so choosing a sound writes the matching default on the audio
            // manager.
            AddSoundRow(ref y, "Gun", SoundCategoryEnum.Gun, TelmelinGlobal.AudioManager.DefaultSoundGun,
                s => TelmelinGlobal.AudioManager.DefaultSoundGun = s);
            AddSoundRow(ref y, "Target impact", SoundCategoryEnum.Impact, TelmelinGlobal.AudioManager.DefaultSoundTargetImpact,
                s => TelmelinGlobal.AudioManager.DefaultSoundTargetImpact = s);
            AddSoundRow(ref y, "Target destroyed", SoundCategoryEnum.TargetEnd, TelmelinGlobal.AudioManager.DefaultSoundTargetDestroy,
                s => TelmelinGlobal.AudioManager.DefaultSoundTargetDestroy = s);

            LoadCameraSettings();

            // Drill types are listed by enum name and parsed back from that name when a drill is
            // saved.
            cmbDrillType.Items.AddRange(Enum.GetNames(typeof(ShootingModeEnum)));
            cmbDrillType.SelectedIndex = 0;
            // Null means no drill is selected after loading.
            ReloadDrillList(null);
        }

        #region Settings

        private void AddParamRow(Control page, ref int y, string text, AppParametersEnum param, ParamKind kind)
        {
            // The label sits 3 pixels lower than the 22-pixel editor at y so its text lines up
            // with the editor.
            page.Controls.Add(new Label { Text = text, Location = new Point(10, y + 3), Size = new Size(200, 20) });
            Control c = null;
            switch (kind)
            {
                case ParamKind.Int:
                case ParamKind.Float:
                    // Every numeric parameter gets the range -1 to 1000; a stored value outside it
                    // makes the Value assignment below throw.
                    var nud = new NumericUpDown { Minimum = -1, Maximum = 1000 };
                    nud.DecimalPlaces = kind == ParamKind.Float ? 1 : 0;
                    nud.Value = kind == ParamKind.Float ? (decimal)LtsParameters.GetParam(param).ValueFloat() :
                        LtsParameters.GetParam(param).ValueInt();
                    // The handler captures param and kind, so each editor writes only its own
                    // parameter, boxed as float or int to match its kind.
                    nud.ValueChanged += (s, e) => LtsParameters.SetParam(param,
                        kind == ParamKind.Float ? (object)(float)nud.Value : (int)nud.Value);
                    c = nud;
                    break;
                case ParamKind.Bool:
                    var chb = new CheckBox { Checked = LtsParameters.GetParam(param).ValueBool() };
                    chb.CheckedChanged += (s, e) => LtsParameters.SetParam(param, chb.Checked);
                    c = chb;
                    break;
                case ParamKind.Color:
                    var btnColor = new Button { BackColor = LtsParameters.GetParam(param).ValueColor(), FlatStyle = FlatStyle.Flat };
                    btnColor.Click += (s, e) =>
                    {
                        Color old = LtsParameters.GetParam(param).ValueColor();
                        // The dialog opens on the stored colour; Cancel leaves both the parameter
                        // and the swatch unchanged.
                        ColorDialog cd = new ColorDialog { Color = old };
                        if (cd.ShowDialog() != DialogResult.OK) return;
                        // The dialog has no alpha, so the stored transparency is kept.
                        Color newColor = Color.FromArgb(old.A, cd.Color);
                        LtsParameters.SetParam(param, newColor);
                        btnColor.BackColor = newColor;
                    };
                    c = btnColor;
                    break;
                case ParamKind.Folder:
                    var txt = new TextBox { Text = LtsParameters.GetParam(param).ValueString() };
                    // The trimmed folder text is stored on every change; a folder picked with the
                    // browse button goes through this same handler.
                    txt.TextChanged += (s, e) => LtsParameters.SetParam(param, txt.Text.Trim());
                    // x 420 places the browse button just right of the 195-pixel text box that
                    // starts at x 220.
                    var btnBrowse = new Button { Text = "...", Location = new Point(420, y), Size = new Size(30, 22) };
                    btnBrowse.Click += (s, e) =>
                    {
                        FolderBrowserDialog fbd = new FolderBrowserDialog { SelectedPath = txt.Text };
                        if (fbd.ShowDialog() == DialogResult.OK) txt.Text = fbd.SelectedPath;
                    };
                    page.Controls.Add(btnBrowse);
                    c = txt;
                    break;
            }
            c.Name = param.ToString();
            c.Location = new Point(220, y);
            // Folder editors are 195 pixels wide to leave room for the browse button; all others
            // are 100.
            c.Size = new Size(kind == ParamKind.Folder ? 195 : 100, 22);
            page.Controls.Add(c);
            y += 28;
        }

        private void AddSoundRow(ref int y, string text, SoundCategoryEnum category, LtsSound current, Action<LtsSound> setDefault)
        {
            pageSounds.Controls.Add(new Label { Text = text, Location = new Point(10, y + 3), Size = new Size(150, 20) });
            var cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(160, y), Size = new Size(180, 22) };
            // Only sounds of this row's category from the shared LtsFXSounds list are offered.
            cmb.Items.AddRange(LtsAudioManager.LtsFXSounds.Where(x => x.SoundCategory == category).ToArray());
            // If current is null or not in the list, nothing is selected.
            cmb.SelectedItem = current;
            var nud = new NumericUpDown { Minimum = 0, Maximum = 10, Location = new Point(350, y), Size = new Size(60, 22) };
            // The volume box runs from 0 to 10 and stays at 0 when there is no current sound.
            if (current != null) nud.Value = current.VolumeRelative;
            // A newly chosen sound first takes the volume shown in the box and then becomes the
            // default.
            cmb.SelectedIndexChanged += (s, e) =>
            {
                var snd = (LtsSound)cmb.SelectedItem;
                snd.VolumeRelative = (int)nud.Value;
                setDefault(snd);
            };
            nud.ValueChanged += (s, e) =>
            {
                // Volume changes go to the selected sound object without calling setDefault; with
                // nothing selected they stay only in the box.
                if (cmb.SelectedItem is LtsSound snd) snd.VolumeRelative = (int)nud.Value;
            };
            pageSounds.Controls.Add(cmb);
            pageSounds.Controls.Add(nud);
            y += 28;
        }

        #endregion

        #region Camera

        private void LoadCameraSettings()
        {
            mLoading = true;
            // The industrial camera group is enabled only for this camera type; for other cameras
            // its controls keep their designer values.
            var basler = Camera as LtsBaslerCamera;
            grpIndustrialCamera.Enabled = basler != null;
            if (basler != null)
            {
                cmbFPS.SelectedItem = basler.FPS.ToString();
                // A FullAuto value of -1 checks full auto, a positive value fills nudSPS, and 0
                // leaves nudSPS as it is.
                int sps = LtsParameters.GetParam(AppParametersEnum.FullAuto).ValueInt();
                chbFullAuto.Checked = sps == -1;
                if (sps > 0) nudSPS.Value = sps;
                // The stored offsets are used directly as list positions, so they must be valid
                // indexes of the align combos.
                cmbAlignX.SelectedIndex = LtsParameters.GetParam(AppParametersEnum.CameraOffsetX).ValueInt();
                cmbAlignY.SelectedIndex = LtsParameters.GetParam(AppParametersEnum.CameraOffsetY).ValueInt();
            }
            mLoading = false;
        }

        private void cmbFPS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mLoading) return;
            // The selected FPS item's text is parsed back to an int.
            Camera.ChangeFPS(int.Parse(cmbFPS.SelectedItem.ToString()));
            // The frames to skip between shots follow the frame rate.
            Camera.ChangeSPS(Camera.SPS);
        }

        private void SPS_Changed(object sender, EventArgs e)
        {
            if (mLoading) return;
            // Full auto is stored and applied as -1; otherwise the box value, such as 5, is used.
            int sps = chbFullAuto.Checked ? -1 : (int)nudSPS.Value;
            LtsParameters.SetParam(AppParametersEnum.FullAuto, sps);
            Camera.ChangeSPS(sps);
        }

        private void cmbAlignX_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mLoading) return;
            // The offset is saved to the parameters first and then applied to the camera.
            LtsParameters.SetParam(AppParametersEnum.CameraOffsetX, cmbAlignX.SelectedIndex);
            ((LtsBaslerCamera)Camera).ChangeAlignX(cmbAlignX.SelectedIndex);
        }

        private void cmbAlignY_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mLoading) return;
            LtsParameters.SetParam(AppParametersEnum.CameraOffsetY, cmbAlignY.SelectedIndex);
            ((LtsBaslerCamera)Camera).ChangeAlignY(cmbAlignY.SelectedIndex);
        }

        private void btnDetectionSettings_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks; after it closes, the detection type then in
            // LtsDetection.DetectionSettings is stored as its int value.
            new DetectionSettingsFrm(LtsDetection.DetectionSettings).ShowDialog(this);
            LtsParameters.SetParam(AppParametersEnum.DetectionAlgorythm, (int)LtsDetection.DetectionSettings.detectionType);
        }

        private void btnCameraDrivers_Click(object sender, EventArgs e)
        {
            new frmCameraSetup().ShowDialog(this);
        }

        #endregion

        #region Drill editor

        private void ReloadDrillList(string selectFile)
        {
            lstDrills.Items.Clear();
            mDrillFiles.Clear();
            // If the folder is missing, the list and the map stay empty.
            if (!Directory.Exists(TelmelinGlobal.ShootingModesFolder)) return;
            foreach (string file in Directory.GetFiles(TelmelinGlobal.ShootingModesFolder))
            {
                // ToUpper makes the test case-insensitive, so ".smd" and ".SMD" both pass.
                if (Path.GetExtension(file).ToUpper() != ".SMD") continue;
                ShootingMode drill = ShootingMode.GetDrillFromFile(file);
                mDrillFiles[drill.DrillId.ToString()] = file;
                lstDrills.Items.Add(drill);
                // Selecting the matching drill fires lstDrills_SelectedIndexChanged, which refills
                // the editor fields.
                if (file == selectFile) lstDrills.SelectedItem = drill;
            }
        }

        private void lstDrills_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, as after New, the fields keep their current values.
            if (!(lstDrills.SelectedItem is ShootingMode drill)) return;
            txtDrillName.Text = drill.DrillName;
            cmbDrillType.SelectedItem = drill.ShootingModeType.ToString();
            nudTimeLimit.Value = drill.DrillTimeLimit;
            nudScoreToReach.Value = drill.ScoreToReach;
            nudShotLimit.Value = drill.ShotLimit;
        }

        private void btnNewDrill_Click(object sender, EventArgs e)
        {
            // Clearing the selection makes the next save create a new file; the time, score and
            // shot limits keep their current values.
            lstDrills.ClearSelected();
            txtDrillName.Text = string.Empty;
            cmbDrillType.SelectedIndex = 0;
        }

        private void btnSaveDrill_Click(object sender, EventArgs e)
        {
            try
            {
                var type = (ShootingModeEnum)Enum.Parse(typeof(ShootingModeEnum), cmbDrillType.SelectedItem.ToString());
                // A new drill keeps the fresh DrillId and gets "<DrillId>.smd"; a selected drill
                // gets its old DrillId and file back below, so the save overwrites it.
                ShootingMode drill = ShootingMode.CreateEmptyDrill(type);
                string file = Path.Combine(TelmelinGlobal.ShootingModesFolder, drill.DrillId + ".smd");
                if (lstDrills.SelectedItem is ShootingMode edited)
                {
                    drill.DrillId = edited.DrillId;
                    file = mDrillFiles[edited.DrillId.ToString()];
                }
                drill.DrillName = txtDrillName.Text.Trim();
                drill.DrillTimeLimit = (int)nudTimeLimit.Value;
                drill.ScoreToReach = (int)nudScoreToReach.Value;
                drill.ShotLimit = (int)nudShotLimit.Value;
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(TelmelinGlobal.ShootingModesFolder);
                drill.SaveDrill(file);
                // Reloading with the saved path selects that drill again.
                ReloadDrillList(file);
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing drill type selection or a write error, is only
                // shown, and the list is not reloaded.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDeleteDrill_Click(object sender, EventArgs e)
        {
            if (!(lstDrills.SelectedItem is ShootingMode drill)) return;
            if (MessageBox.Show("Are you sure, you want to delete Drill: " + drill.DrillName + "?", "Warning",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes) return;
            // The file path comes from the map, not from the drill's name; the list is then
            // reloaded with nothing selected.
            File.Delete(mDrillFiles[drill.DrillId.ToString()]);
            ReloadDrillList(null);
        }

        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmTelmelinSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // All parameter changes made through this form are written out here in one step.
            LtsParameters.SaveParameters();
        }
    }
}
