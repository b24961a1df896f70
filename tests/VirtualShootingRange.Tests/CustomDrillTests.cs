/*
 * Tests custom drills end to end: saving and reopening a drill in the drill manager, mapping
 * projected hits onto drawn and image targets, editing targets in the target editor, recalibration
 * and decimal input. Each test gets its own temporary folder, which also serves as the custom
 * drills and shooting modes folder, plus a parameter file there and a 640x360 detection area.
 * Scenario builds drills over a 1920x1080 background from Image169, so after ResetZoomXYDetArea
 * one area pixel maps to 3 image pixels. Forms are driven through reflection helpers that read
 * private fields and call private handlers by their full names.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlraDor.Security;
using LaserTrainingSystem;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// Custom drills: made and chosen in the drill manager, projected, hit through TelmelinScenario.
    /// </summary>
    public class CustomDrillTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-custom-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Both global folder paths are saved before the constructor points them at the test
        /// folder, so that Dispose can restore them.
        /// </summary>
        private readonly string mCustomDrillsFolder = TelmelinGlobal.CustomDrillsFolder, mShootingModesFolder = TelmelinGlobal.ShootingModesFolder;

        public CustomDrillTests()
        {
            Directory.CreateDirectory(mFolder);
            // The static key is set first, before InitParameters and before any drill is saved.
            HiSecurity.SetCryptoKey("TestCryptoKey-0123456789abcdefgh");
            LtsParameters.InitParameters(Path.Combine(mFolder, "hiprm.hpf"));
            // Sound effects load from Assets/FX next to the test assembly, and sound is then
            // switched off.
            TelmelinGlobal.AudioManager = new LtsAudioManager(Path.Combine(Path.GetDirectoryName(typeof(CustomDrillTests).Assembly.Location), "Assets", "FX"));
            TelmelinGlobal.CustomDrillsFolder = mFolder;
            TelmelinGlobal.ShootingModesFolder = mFolder;
            TelmelinGlobal.SoundEnabled = false;
            // A 640x360 camera area under a 1920x1080 image: one area pixel is 3 image pixels.
            LtsDetection.DetectionArea.SetDetectionArea(0, 640, 0, 360);
        }

        public void Dispose()
        {
            TelmelinGlobal.CustomDrillsFolder = mCustomDrillsFolder;
            TelmelinGlobal.ShootingModesFolder = mShootingModesFolder;
            Directory.Delete(mFolder, true);
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Unlike AccountTests.Click, the handler name is passed in full. The sender is null.
        /// </summary>
        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static void Mouse(object form, string handler, object sender, int x, int y)
        {
            // The given sender is passed on, so a handler shared by several boxes receives the box
            // under test.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { sender, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>
        /// Encodes a blank bitmap as PNG bytes. Different sizes give different arrays, which lets
        /// the tests tell targets apart by their images.
        /// </summary>
        private static byte[] Png(int width, int height)
        {
            using (var bmp = new Bitmap(width, height))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        private string Image169()
        {
            // Each call rewrites the same range.png in the test folder.
            string image = Path.Combine(mFolder, "range.png");
            File.WriteAllBytes(image, Png(1920, 1080));
            return image;
        }

        private LtsScenario Scenario(CustomDrillTypeEnum type, params LtsCustomTarget[] targets)
        {
            var scenario = new LtsScenario { CustomDrillType = type };
            scenario.AddImage(Image169());
            targets.ToList().ForEach(t => scenario.AddOrUpdateTarget(t));
            return scenario;
        }

        [Fact]
        public void ADrillSavedInTheManager_IsListedAgain_AndSelectedWithItsImagesTargetsAndShootingDrill()
        {
            byte[] bull = Png(40, 40), silhouette = Png(30, 60);
            var first = new frmDrillManager(new TelmelinScenario());
            first.Show();
            Field<TextBox>(first, "txtName").Text = "Bullseye";
            // The combo index is set to the enum value, so the list order must match
            // CustomDrillTypeEnum.
            Field<ComboBox>(first, "cmbType").SelectedIndex = (int)CustomDrillTypeEnum.PrecisionTargets;
            // The drill is edited through SelectedDrill.Scenario directly, before Save is clicked.
            LtsScenario drill = first.SelectedDrill.Scenario;
            drill.AddImage(Image169());
            drill.AddOrUpdateTarget(new LtsPrecisionTarget(bull, new Point(100, 200)));
            drill.AddOrUpdateTarget(new LtsPrecisionTarget(silhouette, new Point(900, 300)));
            ComboBox shootingDrills = Field<ComboBox>(first, "cmbShootingDrill");
            // Single fails if "10 Shots" is missing from the listed shooting modes or listed
            // twice.
            shootingDrills.SelectedItem = shootingDrills.Items.Cast<ShootingMode>().Single(s => s.DrillName == "10 Shots");
            Click(first, "btnSave_Click");
            first.Close();
            // After Close, the manager no longer holds a scenario.
            Assert.Null(first.SelectedDrill.Scenario);

            // A new manager must find the saved drill from the folder alone.
            var second = new frmDrillManager(new TelmelinScenario());
            second.Show();
            ListBox list = Field<ListBox>(second, "lstDrills");
            Assert.Equal(new[] { "Bullseye" }, list.Items.Cast<string>());
            list.SelectedIndex = 0;
            Click(second, "btnSelect_Click");

            Assert.True(second.DrillSelected);
            TelmelinScenario selected = second.SelectedDrill;
            Assert.True(selected.IsOpen);
            Assert.Equal("Bullseye", selected.Scenario.Name);
            Assert.Equal(CustomDrillTypeEnum.PrecisionTargets, selected.Scenario.CustomDrillType);
            // Choosing "10 Shots" is stored as the DrillId of ShotLimitShootingMode.
            Assert.Equal(new ShotLimitShootingMode().DrillId, selected.Scenario.DrillId);
            Assert.Equal(new Size(1920, 1080), selected.Scenario.BackgroundImageRaw.Size);
            Assert.Equal(new[] { bull, silhouette }, selected.CustomTargets.Cast<LtsPrecisionTarget>().Select(t => t.TargetImage));
            Assert.Equal(new Point(900, 300), selected.CustomTargets[1].TargetLocation);
            // 3 is 1920 image pixels divided by the 640-pixel-wide detection area.
            Assert.Equal(3f, selected.ZoomXDetArea);
            // Closed, so the scenario stops reacting to the static calibration events of later tests.
            selected.CloseScenario();
        }

        [Fact]
        public void AHitOnTheProjection_IsMappedOntoADrawnTarget_UntilItIsDestroyed()
        {
            var target = new LtsRectangleTarget(300, 300, 150, 150) { Strength = 2 };
            var drill = new TelmelinScenario { Scenario = Scenario(CustomDrillTypeEnum.CustomTargets, target) };
            // Called before projecting so that hits are scaled from area pixels to image pixels.
            drill.ResetZoomXYDetArea();
            using (var projection = new frmProjectorView(drill.Scenario))
            {
                drill.SetProjection(projection);
                // Area point (120,120) is image point (360,360), inside the target; (20,20) is not.
                Func<int, int, TargetHitStatusEnum> shoot = (x, y) => drill.AddHitPoint(new LaserHitPoint(x, y) { XrC = x, YrC = y }).HitStatus;

                // (20,20) becomes image point (60,60), above and left of the box at 300. Then come
                // three shots at (120,120): Hit, HitAndDestroyed as strength 2 runs out, and NoHit
                // once destroyed.
                Assert.Equal(TargetHitStatusEnum.NoHit, shoot(20, 20));
                Assert.Equal(TargetHitStatusEnum.Hit, shoot(120, 120));
                Assert.Equal(TargetHitStatusEnum.HitAndDestroyed, shoot(120, 120));
                Assert.Equal(TargetHitStatusEnum.NoHit, shoot(120, 120));
                Assert.True(target.Destroyed);
                drill.CloseScenario();
            }
        }

        [Fact]
        public void APrecisionTargetKeepsItsHit_AndGrowsWhenTheShootingDistanceShrinks()
        {
            // A 400x400 image target at the origin. Area point (1,1) becomes image point (3,3),
            // inside it.
            var target = new LtsPrecisionTarget(Png(400, 400), new Point(0, 0));
            var drill = new TelmelinScenario { Scenario = Scenario(CustomDrillTypeEnum.PrecisionTargets, target) };
            drill.ResetZoomXYDetArea();
            using (var projection = new frmProjectorView(drill.Scenario))
            {
                projection.Show();
                drill.SetProjection(projection);
                var box = Field<System.Collections.Generic.Dictionary<LtsPrecisionTarget, PrecisionTargetPicBox>>(projection, "PrecisionTargets")[target];
                LtsParameters.MeasurementUnits = MeasurementUnitsEnum.Metric;

                drill.AddHitPoint(new LaserHitPoint(1, 1) { XrC = 1, YrC = 1 });
                Assert.Single(target.TargetHits);

                // Only the third argument changes between the calls, from 25 to 10. The box must
                // be wider at 10, and neither the target nor the box may gain or lose its hit
                // through the resize.
                projection.ApplyDistance(100, 5, 25, 1);
                int far = box.Width;
                projection.ApplyDistance(100, 5, 10, 1);
                Assert.True(box.Width > far, $"{box.Width} > {far}");
                Assert.Single(target.TargetHits);
                Assert.Single(Field<System.Collections.Generic.List<PointF>>(box, "TargetHits"));
                drill.CloseScenario();
            }
        }

        [Fact]
        public void ATargetDeletedInTheEditor_LeavesTheLastOneInPlaceWhenMovedDown()
        {
            LtsCustomTarget[] targets = { new LtsRectangleTarget(100, 100, 50, 50), new LtsRectangleTarget(300, 100, 50, 50), new LtsRectangleTarget(500, 100, 50, 50) };
            using (var editor = new frmDrillTargets(new Bitmap(1920, 1080), targets.ToList(), 0))
            {
                editor.Show();
                DataGridView grid = Field<DataGridView>(editor, "mGridTargets");
                // After the middle row is deleted, row 1 is the last one, so moving it down must
                // leave the order unchanged.
                grid.Rows[1].Selected = true;
                Click(editor, "btnDelete_Click");
                grid.Rows[1].Selected = true;
                Click(editor, "btnMoveTargetDown_Click");
                Assert.Equal(new[] { targets[0], targets[2] }, editor.CustomTargets);
            }
        }

        [Fact]
        public void AnImageTargetDraggedAfterAMoveUp_KeepsTheOtherTargetsLocation()
        {
            var bull = new LtsPrecisionTarget(Png(40, 40), new Point(100, 200));
            var silhouette = new LtsPrecisionTarget(Png(30, 60), new Point(900, 300));
            using (var editor = new frmDrillTargets(new Bitmap(1920, 1080), new LtsCustomTarget[] { bull, silhouette }.ToList(), 1))
            {
                editor.Show();
                // Moving the second row up puts the silhouette first, so grid rows no longer match
                // the original indices.
                Field<DataGridView>(editor, "mGridTargets").Rows[1].Selected = true;
                Click(editor, "btnMoveTargetUp_Click");
                // The bull box is found by position: it sits at x 100, left of the silhouette at
                // 900.
                PictureBox bullBox = Field<PictureBox>(editor, "picImage").Controls.Cast<PictureBox>().OrderBy(b => b.Left).First();
                // A press and release on the bull box with no move in between. The other target's
                // location must stay untouched.
                Mouse(editor, "PictureBox_MouseDown", bullBox, 5, 5);
                Mouse(editor, "PictureBox_MouseUp", bullBox, 5, 5);
                Assert.Equal(new Point(900, 300), silhouette.TargetLocation);
            }
        }

        [Fact]
        public void ACircleChosenAfterThePolygon_IsDrawnByDragging()
        {
            using (var editor = new frmDrillTargets(new Bitmap(1920, 1080), new LtsCustomTarget[0].ToList(), 0))
            {
                editor.Show();
                PictureBox image = Field<PictureBox>(editor, "picImage");
                // The polygon tool is chosen first and the circle tool second. The drag from
                // (100,100) to (130,140) must then create exactly one circle.
                Click(editor, "btnAddPolygon_Click");
                Click(editor, "btnAddCircleTarget_Click");
                Mouse(editor, "picImage_MouseDown", image, 100, 100);
                Mouse(editor, "picImage_MouseMove", image, 130, 140);
                Mouse(editor, "picImage_MouseUp", image, 130, 140);
                Assert.IsType<LtsCircleTarget>(Assert.Single(editor.CustomTargets));
            }
        }

        [Fact]
        public void ACalibrationChange_RecalibratesAPrecisionDrillThatIsNotProjected()
        {
            var target = new LtsPrecisionTarget(Png(400, 400), new Point(0, 0));
            var hit = new LaserHitPoint(10, 10);
            // The hit is added straight to the target, and the drill is never projected.
            target.TargetHits.Add(hit);
            var drill = new TelmelinScenario { Scenario = Scenario(CustomDrillTypeEnum.PrecisionTargets, target) };
            try
            {
                // A +5 X offset moves the stored hit from 10 to 15.
                LtsCalibration.SetOffsetX(5);
                Assert.Equal(15, hit.XC);
            }
            finally
            {
                drill.CloseScenario();
                // Closing the drill and clearing the static calibration keep the offset from
                // reaching later tests.
                LtsCalibration.ClearCalibration();
            }
        }

        [Fact]
        public void AProjectionResizedAfterLoading_HitsAPrecisionTargetWhereItIsShown()
        {
            var target = new LtsPrecisionTarget(Png(400, 400), new Point(0, 0));
            var drill = new TelmelinScenario { Scenario = Scenario(CustomDrillTypeEnum.PrecisionTargets, target) };
            drill.ResetZoomXYDetArea();
            using (var projection = new frmProjectorView(drill.Scenario))
            {
                projection.Show();
                drill.SetProjection(projection);
                var box = Field<System.Collections.Generic.Dictionary<LtsPrecisionTarget, PrecisionTargetPicBox>>(projection, "PrecisionTargets")[target];
                // The window is set to Normal first so that the new client size takes effect.
                projection.WindowState = FormWindowState.Normal;
                projection.ClientSize = new Size(960, 540);

                // The 640x360 area now spans 960x540 display pixels: area point (200,150) is
                // display point (300,225), on the target box left where it was.
                Assert.True(box.Right > 300 && box.Bottom > 225, $"{box.Bounds}");
                drill.AddHitPoint(new LaserHitPoint(200, 150) { XrC = 200, YrC = 150 });
                Assert.Single(target.TargetHits);
                drill.CloseScenario();
            }
        }

        [Fact]
        public void AProjectionValueTypedWithTheOtherDecimalSeparator_KeepsItsValue()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as decimal separator, and the point form must still give the same
            // value.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(2.5f, WinSupport.StringToFloat("2,5"));
                Assert.Equal(2.5f, WinSupport.StringToFloat("2.5"));
            }
            finally
            {
                // The thread culture is restored so that later code on this thread parses with the
                // original culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
