/*
 * Tests that LtsParameters keeps values across a reload of its settings file, which stands for a
 * restart. It also tests that an empty file is rewritten with defaults and that LtsCalibration
 * turns the average miss of five shots into an offset applied to later hits.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace LaserTrainingSystem.Tests
{
    /// <summary>
    /// The settings file (LtsParameters over HiAppParameters) and the calibration offsets kept in it.
    /// </summary>
    [Collection("LtsParameters")]
    public class SettingsTests : LtsTestFolder
    {
        /// <summary>
        /// The file lives in the per-test folder, and InitParameters on this path reloads it.
        /// </summary>
        private string ParamFile => Path.Combine(Folder, "hiprm.hpf");

        [Fact]
        public void ChangedSettings_SurviveARestart()
        {
            // Values of several kinds are stored: a float, a colour with alpha, a string and an
            // int.
            LtsParameters.LaserHitRadius = 5.5f;
            LtsParameters.SetParam(AppParametersEnum.TargetColor, Color.FromArgb(200, 10, 20, 30));
            LtsParameters.SetParam(AppParametersEnum.DistanceValues, "120;4;7");
            LtsParameters.SetParam(AppParametersEnum.CameraGain, 12);
            LtsParameters.SaveParameters();
            // This change comes after the save, so the reload must drop it and return 12.
            LtsParameters.SetParam(AppParametersEnum.CameraGain, 99);

            LtsParameters.InitParameters(ParamFile);

            Assert.Equal(5.5f, LtsParameters.LaserHitRadius);
            // ToArgb compares channels and alpha only.
            Assert.Equal(Color.FromArgb(200, 10, 20, 30).ToArgb(), ((SolidBrush)LtsParameters.TargetPen.Brush).Color.ToArgb());
            Assert.Equal("120;4;7", LtsParameters.GetParam(AppParametersEnum.DistanceValues).ValueString());
            Assert.Equal(12, LtsParameters.GetParam(AppParametersEnum.CameraGain).ValueInt());
            // DetectionAreaAutoSave is never set here, so it must read its default, true.
            Assert.True(LtsParameters.GetParam(AppParametersEnum.DetectionAreaAutoSave).ValueBool());
        }

        [Fact]
        public void AnEmptySettingsFile_IsRewrittenWithTheDefaults()
        {
            File.WriteAllText(ParamFile, "");

            LtsParameters.InitParameters(ParamFile);

            // The rewritten file must contain the default TargetStrength of 3.
            Assert.Contains("Name=\"TargetStrength\" Value=\"3\"", File.ReadAllText(ParamFile));
        }

        [Fact]
        public void Calibration_AveragesTheMissOfFiveShots_AndOffsetsLaterHits()
        {
            LtsCalibration.NewCalibration();
            LtsCalibration.SetCalibrationPoint(100, 100);
            // Measured from (100, 100), the misses are x −3, −4, −4, −5, −5 (mean −4.2) and y +2,
            // +2, +1, +3, +2 (mean +2). The whole offset is therefore +4 in X and −2 in Y.
            foreach (var shot in new[] { new Point(97, 102), new Point(96, 102), new Point(96, 101), new Point(95, 103), new Point(95, 102) })
            {
                LtsCalibration.AddCalibrationPoint(new LaserHitPoint(shot.X, shot.Y));
            }
            var hit = new LaserHitPoint(300, 200) { Xr = 100, Yr = 50 };
            // With that offset, (300, 200) becomes (304, 198), and the area-relative (100, 50)
            // becomes (104, 48).
            hit.CalibrateHitPoint();

            Assert.Equal(new[] { 304, 198, 104, 48 }, new[] { hit.XC, hit.YC, hit.XrC, hit.YrC });
            Assert.Equal(4, LtsParameters.GetParam(AppParametersEnum.CalibrationOffsetX).ValueInt());
            // The calibration is cleared so that later tests see no offset.
            LtsCalibration.ClearCalibration();
        }
    }
}
