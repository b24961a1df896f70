/*
 * Lets the user browse the .hss files of the custom-drill folder and open, create, edit, save,
 * delete or pick one, all acting on the LtsScenario inside the TelmelinScenario passed in. Opening
 * or starting a drill first closes whatever scenario that object holds, then installs a new
 * LtsScenario; the editing handlers write straight into it. The mLoading flag mutes the list and
 * type handlers while the code itself fills controls. Closing without Select closes the scenario
 * again, so the caller gets a loaded drill back only when DrillSelected is true.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    /// <summary>
    /// Lists, creates, edits, deletes and selects the custom drills (.hss) of the custom-drills
    /// folder. The drill being worked on is the Scenario of the TelmelinScenario handed in, which
    /// is also the SelectedDrill given back.
    /// </summary>
    public partial class frmDrillManager : Form
    {
        /// <summary>
        /// Set only by Select; the caller reads it after the dialog has closed.
        /// </summary>
        public bool DrillSelected { get; private set; }
        public TelmelinScenario SelectedDrill { get; private set; }

        /// <summary>
        /// True while controls are filled from code, so their change handlers neither open a file
        /// nor clear targets.
        /// </summary>
        private bool mLoading;

        public frmDrillManager(TelmelinScenario current)
        {
            InitializeComponent();
            SelectedDrill = current;
        }

        /// <summary>
        /// Null when the handed-in object holds no scenario; after Load one is always in place,
        /// either the one already held or one made by NewDrill.
        /// </summary>
        private LtsScenario Drill { get { return SelectedDrill.Scenario; } }

        private void frmDrillManager_Load(object sender, EventArgs e)
        {
            cmbType.Items.AddRange(Enum.GetNames(typeof(CustomDrillTypeEnum)));
            foreach (ShootingMode s in new ShootingDrillManager().Drills.Values)
            {
                cmbShootingDrill.Items.Add(s);
            }
            // The drill already held, if any, is selected in the list by its full path, so the
            // dialog opens on it without loading it from disk again.
            string currentFile = Drill != null ? Drill.ScenarioFullPath : null;
            ReloadDrillList(currentFile);
            // With no match, for example nothing held or a drill stored outside the folder, a
            // blank new drill is started.
            if (lstDrills.SelectedIndex == -1)
            {
                NewDrill();
            }
        }

        private void ReloadDrillList(string selectFile)
        {
            mLoading = true;
            lstDrills.Items.Clear();
            string folder = TelmelinGlobal.GetCustomDrillFolder();
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.hss"))
                {
                    lstDrills.Items.Add(Path.GetFileNameWithoutExtension(file));
                    // Full paths are compared as exact strings, so paths that differ only in
                    // letter case do not match.
                    if (selectFile != null && Path.GetFullPath(file) == Path.GetFullPath(selectFile))
                    {
                        // This selection raises SelectedIndexChanged, which mLoading turns into a
                        // no-op, so the drill in memory is shown rather than reopened.
                        lstDrills.SelectedIndex = lstDrills.Items.Count - 1;
                    }
                }
            }
            mLoading = false;
            if (lstDrills.SelectedIndex != -1 && Drill != null)
            {
                ShowDrill();
            }
        }

        private string GetDrillFile(string name)
        {
            // The file name is the drill name as typed: "Rifle 1" gives "Rifle 1.hss" in the
            // custom-drill folder.
            return Path.Combine(TelmelinGlobal.GetCustomDrillFolder(), name + ".hss");
        }

        private void CloseDrill()
        {
            if (Drill == null) return;
            // An open scenario is closed through the TelmelinScenario; otherwise the bare
            // LtsScenario is closed and detached here.
            if (SelectedDrill.IsOpen)
            {
                SelectedDrill.CloseScenario();
            }
            else
            {
                Drill.Close();
                SelectedDrill.Scenario = null;
            }
            // Hit points are cleared in both cases, since they belong to the drill just closed.
            SelectedDrill.ClearHitPoints();
        }

        private void OpenDrill(string file)
        {
            CloseDrill();
            SelectedDrill.Scenario = new LtsScenario();
            Drill.LoadScenario(file);
            // Called after loading, and again after saving, so the zoom and detection-area state
            // matches the drill now held.
            SelectedDrill.ResetZoomXYDetArea();
            // IsOpen marks a drill backed by a file; Delete and Select both check it.
            SelectedDrill.IsOpen = true;
            ShowDrill();
        }

        private void NewDrill()
        {
            CloseDrill();
            SelectedDrill.Scenario = new LtsScenario();
            Drill.Name = string.Empty;
            Drill.Description = string.Empty;
            // Clearing the selection lets a later click on any list item raise
            // SelectedIndexChanged and open that file.
            lstDrills.ClearSelected();
            ShowDrill();
        }

        private void ShowDrill()
        {
            mLoading = true;
            txtName.Text = Drill.Name;
            txtDescription.Text = Drill.Description;
            // The type items were added from Enum.GetNames in declaration order, so the enum value
            // is used directly as the index; this needs the values to run 0, 1, 2 in that order.
            cmbType.SelectedIndex = (int)Drill.CustomDrillType;
            ShowImageSize();
            cmbShootingDrill.SelectedIndex = -1;
            foreach (ShootingMode s in cmbShootingDrill.Items)
            {
                if (s.DrillId == Drill.DrillId)
                {
                    cmbShootingDrill.SelectedItem = s;
                }
            }
            // With no shooting drill matching the drill's DrillId, the first one is chosen, so
            // Save records some shooting drill whenever any exist.
            if (cmbShootingDrill.SelectedIndex == -1 && cmbShootingDrill.Items.Count > 0)
            {
                cmbShootingDrill.SelectedIndex = 0;
            }
            ShowTargetCount();
            mLoading = false;
        }

        private void ShowImageSize()
        {
            lblImage.Text = Drill.BackgroundImageRaw == null ? "No image" :
                $"{Drill.BackgroundImageRaw.Width} x {Drill.BackgroundImageRaw.Height}";
        }

        private void ShowTargetCount()
        {
            lblTargets.Text = $"{Drill.ScenarioTargets.Count} target(s)";
        }

        private void lstDrills_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mLoading || lstDrills.SelectedIndex == -1) return;
            try
            {
                OpenDrill(GetDrillFile(lstDrills.SelectedItem.ToString()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mLoading) return;
            // Drawn targets and precision targets do not mix in one drill.
            Drill.CustomDrillType = (CustomDrillTypeEnum)cmbType.SelectedIndex;
            // Targets are cleared at once, before any save, and the label drops to "0 target(s)".
            Drill.ClearTargets();
            ShowTargetCount();
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Image files (*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp|All files (*.*)|*.*";
            if (ofd.ShowDialog() != DialogResult.OK) return;
            try
            {
                Drill.AddImage(ofd.FileName);
            }
            catch (Exception ex)
            {
                // After a failed image load the drill is closed; the size label is refreshed
                // either way.
                Drill.Close();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ShowImageSize();
        }

        private void btnTargets_Click(object sender, EventArgs e)
        {
            if (Drill.BackgroundImageRaw == null)
            {
                MessageBox.Show("Select the background image first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // frmDrillTargets gets mode 1 for precision targets and 0 for every other type.
            int mode = Drill.CustomDrillType == CustomDrillTypeEnum.PrecisionTargets ? 1 : 0;
            frmDrillTargets ft = new frmDrillTargets(Drill.BackgroundImageRaw, Drill.ScenarioTargets, mode);
            ft.ShowDialog(this);
            // The target list is rebuilt from what the targets dialog hands back, however that
            // dialog was closed.
            Drill.ClearTargets();
            foreach (LtsCustomTarget tg in ft.CustomTargets)
            {
                Drill.AddOrUpdateTarget(tg);
            }
            ShowTargetCount();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            NewDrill();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (Drill.BackgroundImageRaw == null)
                {
                    MessageBox.Show("Select the background image first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Drill.Name = txtName.Text.Trim();
                Drill.Description = txtDescription.Text.Trim();
                if (cmbShootingDrill.SelectedItem is ShootingMode s)
                {
                    Drill.AddDrillToScenario(s.DrillId);
                }
                // A drill gets its path only on its first save, from the name typed then; a drill
                // first saved as "A" and later renamed "B" still writes A.hss.
                if (string.IsNullOrEmpty(Drill.ScenarioFullPath))
                {
                    Directory.CreateDirectory(TelmelinGlobal.GetCustomDrillFolder());
                    Drill.ScenarioFullPath = GetDrillFile(Drill.Name);
                }
                Drill.SaveScenario(Drill.ScenarioFullPath);
                SelectedDrill.ResetZoomXYDetArea();
                SelectedDrill.IsOpen = true;
                // Reloading selects the saved file in the list under mLoading, so the drill in
                // memory is shown, not reopened.
                ReloadDrillList(Drill.ScenarioFullPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only a drill marked open, and so backed by a file, can be deleted.
            if (!SelectedDrill.IsOpen) return;
            SelectedDrill.DeleteScenario();
            // The file being gone is the test for a successful delete; if it still exists, the
            // form is left as it was.
            if (!File.Exists(Drill.ScenarioFullPath))
            {
                SelectedDrill.IsOpen = false;
                SelectedDrill.Scenario = null;
                ReloadDrillList(null);
                NewDrill();
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // A new drill that was never saved is not open and cannot be selected.
            if (!SelectedDrill.IsOpen)
            {
                MessageBox.Show("Save or choose a drill first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DrillSelected = true;
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmDrillManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without Select, the drill worked on here is closed and leaves the handed-in object.
            if (!DrillSelected)
            {
                CloseDrill();
            }
        }
    }
}
