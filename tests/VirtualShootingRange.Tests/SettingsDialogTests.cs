/*
 * Drives frmTelmelinSettings and DetectionSettingsFrm through their controls, keeping parameters
 * and drills in a per-test temporary folder. The settings dialog is built with a null argument and
 * shown in the constructor. Dispose disposes it and restores ShootingModesFolder. Each test
 * changes a control and then reads the effect from LtsParameters, the settings object or a new
 * ShootingDrillManager, so it checks what the dialog writes rather than what it shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlraDor.Security;
using LaserTrainingSystem;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// The settings dialog: application settings and the shooting drill editor.
    /// </summary>
    public class SettingsDialogTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-settings-" + Guid.NewGuid().ToString("N"));
        private readonly string mShootingModesFolder = TelmelinGlobal.ShootingModesFolder;
        private readonly frmTelmelinSettings mDialog;

        public SettingsDialogTests()
        {
            Directory.CreateDirectory(mFolder);
            HiSecurity.SetCryptoKey("TestCryptoKey-0123456789abcdefgh");
            // The parameters file lives in the temporary folder; the restart test re-reads this
            // same file.
            LtsParameters.InitParameters(Path.Combine(mFolder, "hiprm.hpf"));
            TelmelinGlobal.AudioManager = new LtsAudioManager(Path.Combine(Path.GetDirectoryName(typeof(SettingsDialogTests).Assembly.Location), "Assets", "FX"));
            TelmelinGlobal.ShootingModesFolder = mFolder;
            mDialog = new frmTelmelinSettings(null);
            mDialog.Show();
        }

        public void Dispose()
        {
            mDialog.Dispose();
            TelmelinGlobal.ShootingModesFolder = mShootingModesFolder;
            Directory.Delete(mFolder, true);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(frmTelmelinSettings).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mDialog);
        }

        [Fact]
        public void AChangedSetting_TakesEffectAtOnce_AndSurvivesARestart()
        {
            // The control is found on the General page under the name of the LaserHitRadius enum
            // member.
            var radius = (NumericUpDown)Field<TabPage>("pageGeneral").Controls[nameof(AppParametersEnum.LaserHitRadius)];
            radius.Value = 8;
            // The new value reaches LtsParameters as soon as the control changes, before the
            // dialog is closed.
            Assert.Equal(8f, LtsParameters.LaserHitRadius);

            mDialog.Close();
            // Reading the same file again stands for a restart, so the 8 must have been written to
            // disk.
            LtsParameters.InitParameters(Path.Combine(mFolder, "hiprm.hpf"));
            Assert.Equal(8f, LtsParameters.LaserHitRadius);
        }

        [Fact]
        public void DetectionSettings_ATypedColourLimitIsStored_AndTheLuminosityCheckIsKept()
        {
            var settings = new LtsDetectionSettings(null, LtsDetectionAlgorithmEnum.ByLuminosity);
            // AddDetectionGroup returns the key of the new group; one threshold is added so that
            // index 0 exists.
            int scheme = settings.byColorSettings.AddDetectionGroup();
            settings.byColorSettings.detections[scheme].Add(new ColorThresholds(scheme));
            // Luminosity validation is off with limits 0.2 and 0.8; the form must leave these as
            // they are.
            settings.ChangeLuminosityValidationSettings(false, 0.2, 0.8);

            using (var form = new DetectionSettingsFrm(settings))
            {
                // Controls.Find searches nested controls, and the value typed into rMinTB must end
                // up as minRed of the first threshold.
                form.Show();
                ((NumericUpDown)form.Controls.Find("rMinTB", true)[0]).Value = 120;
            }

            Assert.Equal(120, settings.byColorSettings.detections[scheme][0].minRed);
            Assert.False(settings.LuminosityValidation);
            Assert.Equal(0.2, settings.LuminosityMinThresholds);
        }

        [Fact]
        public void ADrillMadeInTheEditor_IsReloadedByTheDrillManager_AndEndsAtItsShotLimit()
        {
            // Fields are filled by reflection, and the drill type is chosen by its enum name.
            Field<TextBox>("txtDrillName").Text = "Three Shots";
            Field<ComboBox>("cmbDrillType").SelectedItem = nameof(ShootingModeEnum.ShotLimit);
            Field<NumericUpDown>("nudShotLimit").Value = 3;
            // The save handler is called directly with a null sender.
            typeof(frmTelmelinSettings).GetMethod("btnSaveDrill_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mDialog, new object[] { null, EventArgs.Empty });

            // A new manager reads ShootingModesFolder, which is this test's folder, and so sees
            // the drill just saved.
            var manager = new ShootingDrillManager();
            ShootingMode drill = manager.Drills.Values.Single(d => d.DrillName == "Three Shots");
            Assert.IsType<ShotLimitShootingMode>(drill);
            manager.StartDrill(drill, 0);
            // Empty hits count as shots: after two the drill runs, and the third reaches the limit
            // of 3.
            manager.Update(new DrillHitInfo());
            manager.Update(new DrillHitInfo());
            Assert.True(manager.DrillRunning);
            manager.Update(new DrillHitInfo());
            Assert.False(manager.DrillRunning);
        }
    }
}
