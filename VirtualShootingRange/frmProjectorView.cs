/*
 * Shows a scenario's background image stretched across a borderless, maximized form, draws targets
 * and laser hits over it, and in precision-target drills hosts one picture-box control per target.
 * Two scale pairs are kept: zoomX/zoomY map background-image pixels to display pixels for targets,
 * and zoomProjectionX/zoomProjectionY map detection-area hit coordinates to display pixels. Both
 * are recomputed on resize, and the projection pair also when the detection area changes. Incoming
 * hits go through AddHit or CheckPrecisionTargetHit, which test precision targets first and
 * otherwise draw the hit straight to the screen. The mouse wheel changes the simulated shooting
 * distance, which ApplyDistance turns into a target size in pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    public partial class frmProjectorView : System.Windows.Forms.Form
    {
        /// <summary>
        /// When true, DrawTargets draws only targets marked Destroyed.
        /// </summary>
        public bool HideTargets;
        /// <summary>
        /// This form only reads the list; DrawAll redraws every entry on each paint.
        /// </summary>
        public List<LaserHitPoint> LaserHitPoints = new List<LaserHitPoint>();
        /// <summary>
        /// Keyed lookups into this map throw KeyNotFoundException for a target that
        /// ReloadPrecisionTargets did not add.
        /// </summary>
        private Dictionary<LtsPrecisionTarget, PrecisionTargetPicBox> PrecisionTargets = new Dictionary<LtsPrecisionTarget, PrecisionTargetPicBox>();

        /// <summary>
        /// Stays 1 until the first Resize stores the picture box's real client size.
        /// </summary>
        private int mDisplayResolutionWidth = 1;
        private int mDisplayResolutionHeight = 1;

        /// <summary>
        /// Scales background-image pixels to display pixels: a 960-wide image on a 1920-wide box
        /// gives zoomX = 2.
        /// </summary>
        private float zoomX = 1.0f;
        private float zoomY = 1.0f;

        /// <summary>
        /// Scales hit coordinates XrC/YrC: a 640-wide detection area on a 1920-wide display gives
        /// 3, so a hit at x = 100 is drawn at x = 300.
        /// </summary>
        private float zoomProjectionX = 1.0f;
        private float zoomProjectionY = 1.0f;

        /// <summary>
        /// Private copy, so disposing the displayed bitmap in CleanPicBoxImage leaves the
        /// scenario's own image intact.
        /// </summary>
        private Bitmap imageToShow;
        private LtsScenario mScenario;

        // distance related
        private float screenSize = 100;
        private float distanceFromScreen = 5000; // mm
        private float shootingDistance = 5000; // mm
        /// <summary>
        /// These hold the last values given to ApplyDistance in the user's units, so each wheel
        /// step starts from them; conversion to millimetres happens only inside ApplyDistance.
        /// </summary>
        private int distanceAnchor = 1;
        private float distanceStep = 1.0f;
        /// <summary>
        /// Created only by ReloadPrecisionTargets, which ApplyDistance relies on having run.
        /// </summary>
        private Label mDistanceLabel;

        private Label mNoLicenseLabel;

        private int xOffset;
        private int yOffset;

        public frmProjectorView(LtsScenario scn)
        {
            // The clone is taken before InitializeComponent, because the Resize handler divides by
            // imageToShow's size.
            imageToShow = (Bitmap)scn.BackgroundImageRaw.Clone();
            InitializeComponent();
            mScenario = scn;
            // Both static subscriptions are removed again in FormClosing.
            LtsCalibration.OnCalibrationOffsetChangedEvent += LtsCalibration_OnCalibrationOffsetChangedEvent;
            LtsDetection.DetectionArea.OnDetectionAreaChangedEvent += DetectionArea_OnDetectionAreaChangedEvent;
        }

        private void frmProjectorView_Load(object sender, EventArgs e)
        {
            picProjectorView.Image = imageToShow;

            // Target controls and the distance label exist only for precision-target drills.
            if (mScenario.CustomDrillType == CustomDrillTypeEnum.PrecisionTargets)
            {
                ReloadPrecisionTargets();
            }

            // Recomputed here with the display size that Resize may already have stored.
            zoomProjectionX = (float)mDisplayResolutionWidth / (float)LtsDetection.DetectionArea.Width;
            zoomProjectionY = (float)mDisplayResolutionHeight / (float)LtsDetection.DetectionArea.Height;

            picProjectorView.MouseWheel += PicProjectorView_MouseWheel;

            NoLicenseLable();
        }

        private void DetectionArea_OnDetectionAreaChangedEvent(object sender, LtsDetectionAreaChangedEventArgs e)
        {
            // Uses the new detection-area size carried by the event rather than reading
            // DetectionArea again.
            zoomProjectionX = (float)mDisplayResolutionWidth / (float)e.Width;
            zoomProjectionY = (float)mDisplayResolutionHeight / (float)e.Height;
        }

        private void picProjectorView_Resize(object sender, EventArgs e)
        {
            // Both scale pairs depend on the display size, so both are refreshed together.
            mDisplayResolutionWidth = picProjectorView.ClientSize.Width;
            mDisplayResolutionHeight = picProjectorView.ClientSize.Height;

            zoomX = (float)mDisplayResolutionWidth / (float)imageToShow.Width;
            zoomY = (float)mDisplayResolutionHeight / (float)imageToShow.Height;
            zoomProjectionX = (float)mDisplayResolutionWidth / (float)LtsDetection.DetectionArea.Width;
            zoomProjectionY = (float)mDisplayResolutionHeight / (float)LtsDetection.DetectionArea.Height;
        }

        private void LtsCalibration_OnCalibrationOffsetChangedEvent(object sender, EventArgs e)
        {
            // Refresh repaints at once, so DrawAll redraws everything under the new calibration.
            picProjectorView.Refresh();
        }

        private void PicProjectorView_MouseWheel(object sender, MouseEventArgs e)
        {
            // Custom-target drills have no distance control.
            if (mScenario.CustomDrillType == CustomDrillTypeEnum.CustomTargets)
                return;

            // Scrolling down (negative Delta) moves the shooter farther back by one distanceStep.
            if (e.Delta < 0)
                shootingDistance += distanceStep;
            else
                shootingDistance -= distanceStep;

            // The shooter can never stand closer than the screen: with the screen at 5 and
            // shooting distance 5, a wheel-up gives 4, which is clamped back to 5.
            if (shootingDistance < distanceFromScreen)
                shootingDistance = distanceFromScreen;

            // Keeps the distance on whole units.
            shootingDistance = (float)Math.Round(shootingDistance, 0, MidpointRounding.AwayFromZero);

            ApplyDistance(screenSize, distanceFromScreen, shootingDistance, distanceAnchor);
        }

        /// <summary>
        /// Change the size of targets according to distance. Bigger than 100% they are being enlarged, smaller they are shrinked.
        /// </summary>
        /// <param name="scrSize"></param>
        /// <param name="distFromScreen"></param>
        /// <param name="shootDistance"></param>
        /// <param name="anchor"></param>
        public void ApplyDistance(float scrSize, float distFromScreen, float shootDistance, int anchor)
        {
            // Stored first so the next wheel step and the label use the new values.
            distanceAnchor = anchor;
            screenSize = scrSize;
            distanceFromScreen = distFromScreen;
            shootingDistance = shootDistance;

            string distanceUnits = " m";

            // The label shows the distance in the user's units, before any conversion.
            mDistanceLabel.Text = shootingDistance.ToString("N1");
            // Units other than US_Imperial and Metric are passed through unconverted and treated as
            // millimetres.
            if (LtsParameters.MeasurementUnits == MeasurementUnitsEnum.US_Imperial)
            {
                scrSize = WinSupport.InchToMillimeter(screenSize);
                distFromScreen = WinSupport.YardToMillimeter(distanceFromScreen);
                shootDistance = WinSupport.YardToMillimeter(shootingDistance);
                distanceUnits = " yd";
            }
            else if (LtsParameters.MeasurementUnits == MeasurementUnitsEnum.Metric)
            {
                // Metric input is taken as centimetres for the screen size and metres for the
                // distances, so a 200 cm screen becomes 2000 mm.
                scrSize *= 10;
                distFromScreen *= 1000;
                shootDistance *= 1000;
            }

            mDistanceLabel.Text += distanceUnits;

            float scrSizeInMm = scrSize;
            float distFromScreenInMm = distFromScreen;
            float shootDistanceInMm = shootDistance;

            // Only precision targets are resized; any other target type is skipped.
            foreach (LtsCustomTarget ct in mScenario.ScenarioTargets)
            {
                if (ct is LtsPrecisionTarget)
                {
                    LtsPrecisionTarget pt = ct as LtsPrecisionTarget;

                    // The degree and radian factors cancel and tan(atan(v)) = v, so this equals
                    // size × distFromScreen / shootDistance: a 100 mm target at 25000 mm with the
                    // screen at 5000 mm appears 20 mm wide on the screen.
                    double drittoInMm = Math.Tan(Math.Atan(pt.OriginalSizeInMillimeters / 2 / shootDistanceInMm) * 180 / Math.PI * (Math.PI / 180)) * distFromScreenInMm * 2; // 2 diameters
                    // scrSizeInMm / display width gives millimetres per pixel; 2000 mm over 1920
                    // px is about 1.04 mm/px, so 20 mm becomes 19.2, truncated to 19 px.
                    int changeSize = (int)(drittoInMm / (scrSizeInMm / (float)(mDisplayResolutionWidth))); // x / drittoSize == sizeInMm / screenInMm;

                    PrecisionTargets[pt].ChangeSizeByDistance(changeSize, anchor, shootDistanceInMm);
                }
            }
        }

        public void NoLicenseLable()
        {
            // Licensed users get no demo banner.
            if (NormetixUser.HasCustomDrills)
                return;

            mNoLicenseLabel = new Label();
            mNoLicenseLabel.Text = "Module is running in DEMO mode.";
            mNoLicenseLabel.BackColor = Color.White;
            mNoLicenseLabel.AutoSize = true;
            mNoLicenseLabel.Parent = picProjectorView;
            mNoLicenseLabel.Font = new Font(mNoLicenseLabel.Font.FontFamily, 16, FontStyle.Bold);
            mNoLicenseLabel.ForeColor = Color.Black;
            // The label is AutoSize, so its width after the font change is used to centre it
            // horizontally, 5 px from the top.
            int x = mNoLicenseLabel.Size.Width;
            int xx = picProjectorView.Width / 2 - x / 2;
            mNoLicenseLabel.Location = new Point(xx, 5);
        }

        public void ReloadPrecisionTargets()
        {
            // Starts from an empty map so Add in ShowPrecisionTarget does not meet keys from an
            // earlier load.
            PrecisionTargets = new Dictionary<LtsPrecisionTarget, PrecisionTargetPicBox>();
            // The foreach casts each scenario target to LtsPrecisionTarget, so every target must
            // be one.
            foreach (LtsPrecisionTarget pt in mScenario.ScenarioTargets)
            {
                ShowPrecisionTarget(pt);
            }

            // A new distance label is created on every reload.
            mDistanceLabel = new Label();
            mDistanceLabel.BackColor = Color.White;
            mDistanceLabel.Location = new Point(5, 5);
            mDistanceLabel.AutoSize = true;
            mDistanceLabel.Parent = picProjectorView;
            mDistanceLabel.Font = new Font(mDistanceLabel.Font.FontFamily, 18, FontStyle.Bold);
            mDistanceLabel.ForeColor = Color.Black;
        }

        private void ShowPrecisionTarget(LtsPrecisionTarget tg)
        {
            PrecisionTargetPicBox pb = new PrecisionTargetPicBox(tg);

            pb.BackColor = Color.Transparent;

            // Sizes the control from the display box, passing 0.3 as the factor.
            pb.SetDefaultSize(picProjectorView.Width, picProjectorView.Height, 0.3f);

            // Target positions are stored in background-image coordinates and scaled by
            // zoomX/zoomY.
            pb.Location = tg.GetTargetLocation(zoomX, zoomY);
            pb.Parent = picProjectorView;

            pb.BringToFront(); // Aby bolo vidiet do samostatneho controlu

            pb.UpdateTargetArea();

            // Add throws on a duplicate target.
            PrecisionTargets.Add(tg, pb);
        }

        private void CleanPicBoxImage()
        {
            System.Drawing.Bitmap bmp = null;
            // The image is detached before disposal so the picture box never paints a disposed
            // bitmap.
            if (picProjectorView.Image != null)
            {
                bmp = picProjectorView.Image as System.Drawing.Bitmap;
                picProjectorView.Image = null;
            }
            if (bmp != null)
            {
                bmp.Dispose();
            }
        }

        private void frmProjectorView_FormClosing(object sender, FormClosingEventArgs e)
        {
            LtsCalibration.OnCalibrationOffsetChangedEvent -= LtsCalibration_OnCalibrationOffsetChangedEvent;
            LtsDetection.DetectionArea.OnDetectionAreaChangedEvent -= DetectionArea_OnDetectionAreaChangedEvent;

            // Drops the label reference as the form closes.
            mDistanceLabel = null;

            CleanPicBoxImage();
        }

        private void frmProjectorView_KeyDown(object sender, KeyEventArgs e)
        {
            // The form has no border, so Escape is the keyboard way to close it.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        public void RefreshPrecisionCalibration()
        {
            // Re-positions each target's stored hits under the current projection scale.
            foreach (LtsPrecisionTarget pt in mScenario.ScenarioTargets)
            {
                PrecisionTargets[pt].ReCalibrateHits(pt.TargetHits, zoomProjectionX, zoomProjectionY);
            }
        }

        public void DrawLaserPoint(Graphics g, LaserHitPoint lp)
        {
            // XrC/YrC are in detection-area coordinates; the overload below scales them.
            DrawLaserPoint(g, (float)lp.XrC, (float)lp.YrC);
        }

        private void DrawLaserPoint(Graphics g, float x, float y)
        {
            float radius = LtsParameters.LaserHitRadius;

            x *= zoomProjectionX;
            y *= zoomProjectionY;

            // The circle is centred on the scaled point: radius 5 at (300, 150) gives a box from
            // 295 to 305 horizontally.
            g.DrawEllipse(LtsParameters.LaserHitPen, x - radius, y - radius, 2 * radius, 2 * radius);

            if (LtsParameters.LaserHitFilled)
            {
                g.FillEllipse(LtsParameters.LaserHitBrush, x - radius, y - radius, 2 * radius, 2 * radius);
            }
        }

        public void AddHit(LaserHitPoint hitPoint)
        {
            bool preTargetHit = false;

            // Coordinates must be displayed properly
            int _x = (int)(hitPoint.XrC * zoomProjectionX);
            int _y = (int)(hitPoint.YrC * zoomProjectionY);

            if (mScenario.CustomDrillType == CustomDrillTypeEnum.PrecisionTargets)
            {
                // Hit tests use display coordinates, the same space the target controls live in.
                Point p = new Point(_x, _y);
                PointF pp;

                // The first target that reports a hit wins; break keeps it to one sound.
                foreach (KeyValuePair<LtsPrecisionTarget, PrecisionTargetPicBox> ptPair in PrecisionTargets)
                {
                    if (ptPair.Value.IsHit(p, out pp))
                    {
                        preTargetHit = true;

                        // Unlike CheckPrecisionTargetHit, this does not add the hit to the
                        // target's TargetHits.
                        TelmelinGlobal.PlayTelmelinSound(ptPair.Key.ImpactSound, 50); // Precision target sound

                        break;
                    }
                }
            }

            if (!preTargetHit)
            {
                // A miss is drawn straight to the screen and not stored, so the next repaint shows
                // it only if the caller has added it to LaserHitPoints.
                using (Graphics g = picProjectorView.CreateGraphics())
                {
                    DrawLaserPoint(g, hitPoint);
                }
            }
        }

        /// <summary>
        /// Tests a single given target and records a hit in its TargetHits, where
        /// RefreshPrecisionCalibration can re-place it; returns whether it was hit.
        /// </summary>
        public bool CheckPrecisionTargetHit(LtsPrecisionTarget pt, LaserHitPoint hitPoint )
        {
            bool targetHit = false;

            // Coordinates must be displayed properly
            int _x = (int)(hitPoint.XrC * zoomProjectionX);
            int _y = (int)(hitPoint.YrC * zoomProjectionY);

            Point p = new Point(_x, _y);
            PointF pp;

            if (PrecisionTargets[pt].IsHit(p, out pp))
            {
                pt.TargetHits.Add(hitPoint);
                targetHit = true;
                TelmelinGlobal.PlayTelmelinSound(pt.ImpactSound, 50); // Precision target sound
            }
               
            if (!targetHit)
            {
                using (Graphics g = picProjectorView.CreateGraphics())
                {
                    DrawLaserPoint(g, hitPoint);
                }
            }

            return targetHit;
        }

        public void ClearHits()
        {
            // The target controls' hits are cleared, but LaserHitPoints is left as it is, so its
            // entries reappear on the repaint.
            if (mScenario.CustomDrillType == CustomDrillTypeEnum.PrecisionTargets)
            {
                foreach (KeyValuePair<LtsPrecisionTarget, PrecisionTargetPicBox> ptPair in PrecisionTargets)
                {
                    ptPair.Value.ClearHits();
                }
            }
            picProjectorView.Refresh();
        }
    

        public void DrawTarget(LtsCustomTarget tg)
        {
            // Drawn directly and not kept, so the next paint redraws only what DrawTargets draws.
            using (Graphics g = picProjectorView.CreateGraphics())
            {
                tg.DrawTarget(g, zoomX, zoomY);
            }
        }

        private void DrawTargets(Graphics g = null)
        {
            foreach (LtsCustomTarget ct in mScenario.ScenarioTargets)
            {
                // Destroyed targets are always drawn; the others only while HideTargets is false.
                if (ct.Destroyed || !HideTargets)
                {
                    ct.DrawTarget(g, zoomX, zoomY);
                }
            }
        }

        private void picProjectorView_Paint(object sender, PaintEventArgs e)
        {
            DrawAll(e.Graphics);
        }

        private void DrawAll(Graphics g)
        {
            // Targets are drawn first so hit markers appear on top of them.
            DrawTargets(g);

            foreach (LaserHitPoint lp in LaserHitPoints)
            {
                DrawLaserPoint(g, lp);
            }

            foreach (KeyValuePair<LtsPrecisionTarget, PrecisionTargetPicBox> ptPair in PrecisionTargets)
            {
                // Each target control draws its own hits.
                ptPair.Value.DrawHitPoints();
            }
        }

        private void picProjectorView_MouseDown(object sender, MouseEventArgs e)
        {
            // Any click forces a repaint, which wipes out hits drawn directly but not stored.
            picProjectorView.Invalidate();
        }
    }
}
