/*
 * Edits an LtsDetectionSettings object in place from a WinForms dialog. The constructor builds the
 * controls, then Init loads the settings into them. InitializeComponent must run first, because
 * Init fills and selects controls whose change handlers then fire. The schemes field is the same
 * dictionary as settings.byColorSettings.detections, so every profile edit lands directly in the
 * settings. The scheme combo and the profile list pick one ColorThresholds, which
 * UpdateColorThresholds loads into the sliders and number boxes; slider Scroll events reach the
 * profile through OnSliderValueChange, and box edits are routed through the slider handlers, while
 * luminosity, area and synchronous-detection edits call settings methods directly.
 */
using LaserTrainingSystem;
using System;
using System.Linq;
using System.Windows.Forms;

namespace VirtualShootingRange
{
    public partial class DetectionSettingsFrm : Form
    {
        /// <summary>
        /// Picks which min/max pair of the profile OnSliderValueChange writes.
        /// </summary>
        private enum ColorChannel
        {
            Red,
            Green,
            Blue
        }

        /// <summary>
        /// Kept so the handlers can push detection type, luminosity, area and sync changes; it is
        /// set once, in Init.
        /// </summary>
        private LtsDetectionSettings settings;
        /// <summary>
        /// Lookups read this dictionary with the scheme combo's selected position as the key and
        /// the profile list's position as the list index. They find the right list only while the
        /// keys run 0, 1, 2 in the order the combo lists them.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ColorThresholds>> schemes;

        public DetectionSettingsFrm(LtsDetectionSettings settings)
        {
            InitializeComponent();
            Init(settings);
        }

        private void Init(LtsDetectionSettings settings)
        {
            this.settings = settings;
            var algorithms = Enum.GetNames(typeof(LtsDetectionAlgorithmEnum));
            for (int algorithm = 0; algorithm < algorithms.Length; algorithm++)
            {
                // Each position is cast to the enum, so combo position i stands for enum value i.
                // detectionSettingsCB_SelectedIndexChanged casts back the same way, which holds
                // only while the enum values run from 0 without gaps.
                detectionSettingsCB.Items.Add(((LtsDetectionAlgorithmEnum)algorithm).ToString());
            }
            // Selecting raises detectionSettingsCB_SelectedIndexChanged, which writes the same
            // detection type back. If the stored name is not among the items, IndexOf gives -1 and
            // nothing is selected.
            detectionSettingsCB.SelectedIndex = detectionSettingsCB.Items.IndexOf(settings.detectionType.ToString());
            schemes = settings.byColorSettings.detections;
            // Combo items are the dictionary keys, in the dictionary's enumeration order.
            schemes.Keys.ToList().ForEach(key =>
            {
                detectionSchemeDB.Items.Add(key);
            });
            if (detectionSchemeDB.Items.Count > 0)
            {
                // Selecting raises detectionSchemeDB_SelectedIndexChanged, which fills the profile
                // list with the profile objects and selects the first. The block below then
                // replaces those items with plain numbers.
                detectionSchemeDB.SelectedIndex = 0;
            }
            else
            {
                detectionSchemeDB.SelectedIndex = -1;
            }
            if (detectionSchemeDB.SelectedIndex >= 0)
            {
                detectionProfiles.Items.Clear();
                int c = 0;
                foreach (var colorCondition in schemes[detectionSchemeDB.SelectedIndex])
                {
                    // Items are numbered in list order, so a list position is also the profile's
                    // index in the scheme; for example, three profiles give 0, 1, 2.
                    detectionProfiles.Items.Add(c);
                    c++;
                }
                if (detectionProfiles.Items.Count > 0)
                {
                    // Selecting raises detectionProfiles_SelectedIndexChanged, which loads this
                    // profile into the editors.
                    detectionProfiles.SelectedIndex = 0;
                }
            }
            // Run again in every case, so that with no scheme or no profile the colour editors end
            // up disabled.
            UpdateColorThresholds();
            // These match the enabled states to the designer's check box defaults before the
            // stored values arrive; the check box handlers keep them in step afterwards.
            areaCheckTB.Enabled = areaCheckCB.Checked;
            minLumTB.Enabled = lumCheckCB.Checked;
            maxLumTB.Enabled = lumCheckCB.Checked;
            // Each Value set below raises its handler and pushes to settings. The minimum goes
            // first with the designer maximum still in place, and the next line corrects it; the
            // check box's flag goes with them, so the stored flag is read first and set last.
            // NumericUpDown throws for luminosity outside 0..1 or a radius outside 0..100.
            bool luminosityValidation = settings.LuminosityValidation;
            minLumTB.Value = (decimal)settings.LuminosityMinThresholds;
            maxLumTB.Value = (decimal)settings.LuminosityMaxThresholds;
            lumCheckCB.Checked = luminosityValidation;
            // If the stored flag differs from the box, its handler pushes it with the radius still
            // at the designer default of 25. The next lines then load the stored radius, whose
            // handler pushes it again when it differs.
            areaCheckCB.Checked = settings.AreaCheck;
            areaCheckTB.Enabled = areaCheckCB.Checked;
            areaCheckTB.Value = (decimal)settings.AreaCheckSize;
            // The designer leaves this unchecked, so its handler, and the push to settings, fire
            // only when the stored value is true.
            syncDetectionCB.Checked = settings.SynchronousDetection;
        }

        /// <summary>
        /// Loads the selected profile into the colour editors, or disables them and clears the
        /// operator when either selection is -1. Setting the use check boxes and the operator
        /// raises their handlers, which write the same values back to the profile.
        /// </summary>
        private void UpdateColorThresholds()
        {
            if (detectionSchemeDB.SelectedIndex < 0 || detectionProfiles.SelectedIndex < 0)
            {
                bMinSlider.Enabled = false;
                bMaxSlider.Enabled = false;
                gMaxSlider.Enabled = false;
                gMinSlider.Enabled = false;
                rMaxSlider.Enabled = false;
                rMinSlider.Enabled = false;
                useRedCB.Enabled = false;
                useGreenCB.Enabled = false;
                useBlueCB.Enabled = false;
                gMinTB.Enabled = false;
                gMaxTB.Enabled = false;
                bMinTB.Enabled = false;
                bMaxTB.Enabled = false;
                rMinTB.Enabled = false;
                rMaxTB.Enabled = false;
                operatorCB.Enabled = false;
                operatorCB.SelectedIndex = -1;
                Console.WriteLine("Indexes are out of range cant update tresholds");
                return;
            }
            operatorCB.Enabled = true;
            useRedCB.Enabled = true;
            useGreenCB.Enabled = true;
            useBlueCB.Enabled = true;
            // The first index picks the scheme by key and the second picks the profile by
            // position, under the rule given for schemes.
            ColorThresholds colorthreshold = schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex];

            // The operator combo lists And then Or, so (int)opp must be 0 or 1 here.
            operatorCB.SelectedIndex = (int)colorthreshold.opp;
            useRedCB.Checked = colorthreshold.useRed;
            useBlueCB.Checked = colorthreshold.useBlue;
            useGreenCB.Checked = colorthreshold.useGreen;

            bMinSlider.Enabled = colorthreshold.useBlue;
            bMaxSlider.Enabled = colorthreshold.useBlue;
            gMaxSlider.Enabled = colorthreshold.useGreen;
            gMinSlider.Enabled = colorthreshold.useGreen;
            rMaxSlider.Enabled = colorthreshold.useRed;
            rMinSlider.Enabled = colorthreshold.useRed;

            // Assigning Value raises no Scroll; loading the boxes below writes the same values back.
            // TrackBar and these NumericUpDowns throw outside 0..255, so profile limits must stay
            // in that range.
            bMinSlider.Value = colorthreshold.minBlue;
            bMaxSlider.Value = colorthreshold.maxBlue;
            rMinSlider.Value = colorthreshold.minRed;
            rMaxSlider.Value = colorthreshold.maxRed;
            gMinSlider.Value = colorthreshold.minGreen;
            gMaxSlider.Value = colorthreshold.maxGreen;
            // The boxes are enabled for every loaded profile; only the sliders follow the
            // channel's use flag.
            rMinTB.Enabled = true;
            rMaxTB.Enabled = true;
            rMinTB.Value = colorthreshold.minRed;
            rMaxTB.Value = colorthreshold.maxRed;
            bMinTB.Enabled = true;
            bMaxTB.Enabled = true;
            bMinTB.Value = colorthreshold.minBlue;
            bMaxTB.Value = colorthreshold.maxBlue;
            gMinTB.Enabled = true;
            gMaxTB.Enabled = true;
            gMinTB.Value = colorthreshold.minGreen;
            gMaxTB.Value = colorthreshold.maxGreen;
        }

        private void detectionSettingsCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Casts the position back to the enum under the mapping built in Init.
            settings.detectionType = (LtsDetectionAlgorithmEnum)detectionSettingsCB.SelectedIndex;
        }

        /// <summary>
        /// Asks the settings for a new group and uses the returned key both as the combo item and
        /// as the position to select, so that key must equal the combo's item count before the add.
        /// </summary>
        private void addSchemeBtn_Click(object sender, EventArgs e)
        {
            var selectedIndex = settings.byColorSettings.AddDetectionGroup();
            detectionSchemeDB.Items.Add(selectedIndex);
            // This raises detectionSchemeDB_SelectedIndexChanged, which lists whatever the new
            // group holds; the lines after it reset the list to a single entry.
            detectionSchemeDB.SelectedIndex = selectedIndex;
            detectionProfiles.Items.Clear();
            detectionProfiles.Items.Add("0");
            // The profile must be in the list before the selection on the next line, because
            // selecting raises detectionProfiles_SelectedIndexChanged and UpdateColorThresholds
            // then reads position 0. The group at this key must already hold a list.
            settings.byColorSettings.detections[selectedIndex].Add(new ColorThresholds(selectedIndex));
            detectionProfiles.SelectedIndex = 0;
        }

        private void addProfileScheme_Click(object sender, EventArgs e)
        {
            if (detectionSchemeDB.SelectedIndex < 0)
            {
                MessageBox.Show("No detection scheme selected", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The new label is the previous item count; for example, a list showing 0 and 1 gets 2
            // at position 2. This keeps labels, positions and profile indexes in step only while
            // the list and the scheme's profiles have the same count.
            schemes[detectionSchemeDB.SelectedIndex].Add(new ColorThresholds(detectionSchemeDB.SelectedIndex));
            int selected = detectionProfiles.Items.Add(detectionProfiles.Items.Count);
            // Selecting raises detectionProfiles_SelectedIndexChanged, so the new profile's values
            // load into the editors.
            detectionProfiles.SelectedIndex = selected;
        }

        private void detectionSchemeDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            detectionProfiles.Items.Clear();
            // Cleared first so an empty scheme leaves no stale profiles. With no selection,
            // UpdateColorThresholds disables the editors.
            if (detectionSchemeDB.SelectedIndex < 0) return;
            foreach (var group in schemes[detectionSchemeDB.SelectedIndex])
            {
                // Here the items are the profile objects themselves, unlike the numbers added
                // elsewhere; only their positions are used.
                detectionProfiles.Items.Add(group);
            }
            if (detectionProfiles.Items.Count > 0) detectionProfiles.SelectedIndex = 0;
            // Selecting on the line above already loads the first profile; this call matters when
            // the scheme has no profiles and nothing was selected.
            UpdateColorThresholds();
        }

        private void useRedCB_CheckedChanged(object sender, EventArgs e)
        {
            // The guard tests item counts rather than selections. It relies on a profile being
            // selected whenever both lists have items, which the loaders ensure by selecting
            // position 0. The green and blue handlers below follow the same pattern.
            if (detectionSchemeDB.Items.Count <= 0 || detectionProfiles.Items.Count <= 0) return;
            // Keeps the slider pair's enabled state in step with the flag, as UpdateColorThresholds
            // does on load.
            rMinSlider.Enabled = useRedCB.Checked;
            rMaxSlider.Enabled = useRedCB.Checked;
            schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].useRed = useRedCB.Checked;
        }

        private void useGreenCB_CheckedChanged(object sender, EventArgs e)
        {
            if (detectionSchemeDB.Items.Count <= 0 || detectionProfiles.Items.Count <= 0) return;
            gMinSlider.Enabled = useGreenCB.Checked;
            gMaxSlider.Enabled = useGreenCB.Checked;
            schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].useGreen = useGreenCB.Checked;
        }

        private void useBlueCB_CheckedChanged(object sender, EventArgs e)
        {
            if (detectionSchemeDB.Items.Count <= 0 || detectionProfiles.Items.Count <= 0) return;
            bMinSlider.Enabled = useBlueCB.Checked;
            bMaxSlider.Enabled = useBlueCB.Checked;
            schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].useBlue = useBlueCB.Checked;
        }

        /// <summary>
        /// Each of the six Scroll handlers forwards its slider's value, with the channel and
        /// whether it is the upper limit.
        /// </summary>
        private void rMinSlider_Scroll(object sender, EventArgs e)
        {
            OnSliderValueChange(ColorChannel.Red, false, rMinSlider.Value);
        }

        private void rMaxSlider_Scroll(object sender, EventArgs e)
        {
            OnSliderValueChange(ColorChannel.Red, true, rMaxSlider.Value);
        }

        private void gMinSlider_Scroll(object sender, EventArgs e)
        {
            OnSliderValueChange(ColorChannel.Green, false, gMinSlider.Value);
        }

        private void gMaxSlider_Scroll(object sender, EventArgs e)
        {
            OnSliderValueChange(ColorChannel.Green, true, gMaxSlider.Value);
        }

        private void bMinSlider_Scroll(object sender, EventArgs e)
        {
            OnSliderValueChange(ColorChannel.Blue, false, bMinSlider.Value);
        }

        private void bMaxSlider_Scroll(object sender, EventArgs e)
        {
            OnSliderValueChange(ColorChannel.Blue, true, bMaxSlider.Value);
        }

        /// <summary>
        /// There is no index check here because the sliders and boxes are disabled whenever either
        /// index is -1, so Scroll only arrives with a valid profile. Setting the box raises its
        /// ValueChanged only when the value differs, so this does not loop.
        /// </summary>
        private void OnSliderValueChange(ColorChannel channel, bool max, int val)
        {
            switch (channel)
            {
                case ColorChannel.Red:
                    if (max)
                    {
                        // Example: dragging the red max slider from 100 to 120 stores 120, and
                        // moving the box from 100 to 120 raises rMaxTB_ValueChanged. That handler
                        // sets the slider to 120 again and calls back here once; this second pass
                        // stores 120 and leaves the box unchanged, so no further event follows.
                        schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].maxRed = val;
                        rMaxTB.Value = val;
                    }
                    else
                    {
                        schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].minRed = val;
                        rMinTB.Value = val;
                    }
                    break;

                case ColorChannel.Green:
                    if (max)
                    {
                        schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].maxGreen = val;
                        gMaxTB.Value = val;
                    }
                    else
                    {
                        schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].minGreen = val;
                        gMinTB.Value = val;
                    }
                    break;

                case ColorChannel.Blue:
                    if (max)
                    {
                        schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].maxBlue = val;
                        bMaxTB.Value = val;
                    }
                    else
                    {
                        schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].minBlue = val;
                        bMinTB.Value = val;
                    }
                    break;
            }
        }

        private void detectionProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateColorThresholds();
        }

        private void rMinTB_ValueChanged(object sender, EventArgs e)
        {
            // The boxes have no decimals and share the slider's 0..255 range, so the cast keeps
            // the value exactly. A typed value reaches the profile as a slider move does.
            rMinSlider.Value = (int)rMinTB.Value;
            rMinSlider_Scroll(sender, e);
        }

        private void rMaxTB_ValueChanged(object sender, EventArgs e)
        {
            rMaxSlider.Value = (int)rMaxTB.Value;
            rMaxSlider_Scroll(sender, e);
        }

        private void gMinTB_ValueChanged(object sender, EventArgs e)
        {
            gMinSlider.Value = (int)gMinTB.Value;
            gMinSlider_Scroll(sender, e);
        }

        private void gMaxTB_ValueChanged(object sender, EventArgs e)
        {
            gMaxSlider.Value = (int)gMaxTB.Value;
            gMaxSlider_Scroll(sender, e);
        }

        private void bMinTB_ValueChanged(object sender, EventArgs e)
        {
            bMinSlider.Value = (int)bMinTB.Value;
            bMinSlider_Scroll(sender, e);
        }

        private void bMaxTB_ValueChanged(object sender, EventArgs e)
        {
            bMaxSlider.Value = (int)bMaxTB.Value;
            bMaxSlider_Scroll(sender, e);
        }

        private void operatorCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // UpdateColorThresholds sets the combo to -1 when nothing is selected, and this guard
            // stops that from reaching a profile.
            if (detectionSchemeDB.SelectedIndex < 0 || detectionProfiles.SelectedIndex < 0) return;
            // Position 0 (And) and position 1 (Or) are cast straight to Operators.
            schemes[detectionSchemeDB.SelectedIndex][detectionProfiles.SelectedIndex].opp = (Operators)operatorCB.SelectedIndex;
        }

        private void lumCheckCB_CheckedChanged(object sender, EventArgs e)
        {
            minLumTB.Enabled = lumCheckCB.Checked;
            maxLumTB.Enabled = lumCheckCB.Checked;
            // All three luminosity handlers send the flag and both limits as currently shown, so
            // the settings get the full set whichever control changed. The boxes hold four decimal
            // places and convert to double; for example, 0.4000 arrives as 0.4.
            settings.ChangeLuminosityValidationSettings(lumCheckCB.Checked, (double)minLumTB.Value, (double)maxLumTB.Value);
        }

        private void minLumTB_ValueChanged(object sender, EventArgs e)
        {
            settings.ChangeLuminosityValidationSettings(lumCheckCB.Checked, (double)minLumTB.Value, (double)maxLumTB.Value);
        }

        private void maxLumTB_ValueChanged(object sender, EventArgs e)
        {
            settings.ChangeLuminosityValidationSettings(lumCheckCB.Checked, (double)minLumTB.Value, (double)maxLumTB.Value);
        }

        private void areaCheckCB_CheckedChanged(object sender, EventArgs e)
        {
            areaCheckTB.Enabled = areaCheckCB.Checked;
            // The radius box has no decimal places, so the cast to int keeps the value exactly;
            // for example, 25 stays 25. Both area handlers send the flag and the radius together.
            settings.ChangeAreaValidationSettings(areaCheckCB.Checked, (int)areaCheckTB.Value);
        }

        private void areaCheckTB_ValueChanged(object sender, EventArgs e)
        {
            settings.ChangeAreaValidationSettings(areaCheckCB.Checked, (int)areaCheckTB.Value);
        }

        private void syncDetectionCB_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the check state straight to the settings on every change, including the one
            // raised from Init.
            settings.SyncDetectionValueChanged(syncDetectionCB.Checked);
        }
    }
}
