/*
 * Wraps an open LtsScenario together with its projector window. Laser hits arrive through
 * AddHitPoint, are matched against the scenario's targets and are kept in a hit list that
 * SetProjection hands to the projector form by reference, so both see the same points. Hit
 * coordinates are measured in the detection area and scaled to the background image with
 * ZoomXDetArea and ZoomYDetArea, which ResetZoomXYDetArea recomputes. The constructor attaches to
 * static detection-area and calibration events, so each instance recalibrates its hits and
 * rescales when those change. Many members use Projection or Scenario directly, so both must be
 * set first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VirtualShootingRange
{
    public class TelmelinScenario
    {
        public LaserTrainingSystem.LtsScenario Scenario { get; set; }
        public List<LaserTrainingSystem.LtsCustomTarget> CustomTargets { get { return Scenario.ScenarioTargets; } }

        /// <summary>
        /// Null until SetProjection is called; HasProjection records whether it is set.
        /// </summary>
        private frmProjectorView Projection = null;

        public bool IsClosed { get { return !IsOpen; } }

        public bool HasProjection = false;
        public bool Calibrating = false;

        public bool IsOpen = false;

        /// <summary>
        /// Only ever cleared in place, never replaced, which keeps the projector's reference to it
        /// valid.
        /// </summary>
        private List<LaserTrainingSystem.LaserHitPoint> _LaserHits = new List<LaserTrainingSystem.LaserHitPoint>();

        /// <summary>
        /// Scale from detection-area pixels to background-image pixels. Stays 1 until
        /// ResetZoomXYDetArea first runs.
        /// </summary>
        public float ZoomXDetArea = 1;
        public float ZoomYDetArea = 1;

        public int DisplayIndex = -1;

        public TelmelinScenario()
        {
            LaserTrainingSystem.LtsDetection.DetectionArea.OnDetectionAreaChangedEvent += DetectionArea_OnDetectionAreaChangedEvent;
            LaserTrainingSystem.LtsCalibration.OnCalibrationOffsetChangedEvent += LtsCalibration_OnCalibrationOffsetChangedEvent;
        }

        private void LtsCalibration_OnCalibrationOffsetChangedEvent(object sender, EventArgs e)
        {
            // These events can arrive with no scenario loaded, hence the guard.
            if (Scenario == null) return;
            foreach (LaserTrainingSystem.LaserHitPoint lp in _LaserHits)
            {
                lp.CalibrateHitPoint();
            }

            // Precision targets also hold their own hits, which need recalibrating as well.
            if (Scenario.CustomDrillType == LaserTrainingSystem.CustomDrillTypeEnum.PrecisionTargets)
            {
                foreach (LaserTrainingSystem.LtsPrecisionTarget tg in Scenario.ScenarioTargets)
                {
                    tg.ReCalibrateHits();
                }

                if (HasProjection)
                {
                    Projection.RefreshPrecisionCalibration();
                }
            }
        }

        private void DetectionArea_OnDetectionAreaChangedEvent(object sender, EventArgs e)
        {
            // The zoom depends on the background image's size, so nothing is recomputed without
            // one.
            if (Scenario == null || Scenario.BackgroundImageRaw == null) return;

            ResetZoomXYDetArea();
        }

        public void HideTargets(bool hide)
        {
            // Throws if no projection has been set.
            Projection.HideTargets = hide;
        }

        public void DeleteScenario()
        {
            if (Scenario == null) return;
            // Only a Yes answer deletes, and the scenario is closed before it is deleted.
            if (MessageBox.Show("Are you sure, you want to delete Scenario: " + Scenario.Name + "?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                Scenario.Close();
                Scenario.DeleteScenario();
            }
        }

        public void ResetTargets()
        {
            // Unlike ClearHitPoints, this needs a loaded Scenario.
            foreach (LaserTrainingSystem.LtsCustomTarget tg in Scenario.ScenarioTargets)
            {
                tg.ResetTarget();
            }

            ClearHitPoints();
        }

        public void ClearHitPoints()
        {
            // Cleared before the null check, so stored hits are removed even when no scenario is
            // loaded.
            _LaserHits.Clear();
            if (Scenario == null) return;

            if (Scenario.CustomDrillType == LaserTrainingSystem.CustomDrillTypeEnum.PrecisionTargets)
            {
                foreach (LaserTrainingSystem.LtsPrecisionTarget tg in Scenario.ScenarioTargets)
                {
                    tg.TargetHits.Clear();
                }
            }

            if (HasProjection)
            {
                Projection.ClearHits();
            }
        }

        public void TargetBroken(LaserTrainingSystem.LtsCustomTarget tg)
        {
            DrawCustomTarget(tg);
        }

        private void DrawCustomTarget(LaserTrainingSystem.LtsCustomTarget tg)
        {
            if (HasProjection)
            {
                Projection.DrawTarget(tg);
            }
        }

        public void SetProjection(frmProjectorView displayForm)
        {
            Projection = displayForm;

            if (displayForm == null)
            {
                HasProjection = false;
                return;
            }

            // Shares the list rather than copying it.
            Projection.LaserHitPoints = _LaserHits;
            HasProjection = true;
        }

        public DrillHitInfo AddHitPoint(LaserTrainingSystem.LaserHitPoint lp)
        {
            try
            {
                DrillHitInfo di = new DrillHitInfo();
                // Without a projection, the hit is dropped and an empty result is returned.
                if (!HasProjection) return di;

                if (Scenario.CustomDrillType == LaserTrainingSystem.CustomDrillTypeEnum.PrecisionTargets)
                {
                    bool hit = false;
                    foreach (LaserTrainingSystem.LtsPrecisionTarget p in Scenario.ScenarioTargets)
                    {
                        // A hit claimed by any precision target is not added to the shared list;
                        // only misses are kept there. The first matching target stops the scan.
                        if (Projection.CheckPrecisionTargetHit(p, lp))
                        {
                            hit = true;
                            break;
                        }
                    }
                    if (!hit)
                    {
                        _LaserHits.Add(lp);
                    }
                }
                else
                {
                    // Example: a 1920-pixel-wide image over a 640-pixel-wide detection area gives
                    // ZoomXDetArea 3, so XrC 100 is tested at x 300. Fractions are cut off by the
                    // int cast.
                    di = CheckCustomTargetsHit(new Point((int)(lp.XrC * ZoomXDetArea), (int)(lp.YrC * ZoomYDetArea)));
                    _LaserHits.Add(lp);
                }

                Projection.Refresh();

                return di;
            }
            catch (Exception)
            {
                // Any failure, such as a null Scenario, gives an empty result instead of an
                // exception.
                return new DrillHitInfo();
            }
        }

        private DrillHitInfo CheckCustomTargetsHit(Point hitPoint)
        {
            DrillHitInfo di = new DrillHitInfo();

            object lockObject = new object();

            LaserTrainingSystem.TargetHitStatusEnum hitStatus;

            // Each sound starts 50 ms after the hit.
            int soundDelay = 50; // Milliseconds

            // Targets are checked in list order, and the first one that reports a hit ends the
            // search, so overlapping targets favour the earliest one.
            foreach (LaserTrainingSystem.LtsCustomTarget tg in CustomTargets)
            {
                lock (lockObject)
                {
                    if (tg.CheckHit(hitPoint, out hitStatus))
                    {

                        if (hitStatus == LaserTrainingSystem.TargetHitStatusEnum.Hit)
                        {
                            TelmelinGlobal.PlayTelmelinSound(tg.ImpactSound, soundDelay); 
                        }
                        else if (hitStatus == LaserTrainingSystem.TargetHitStatusEnum.HitAndDestroyed)
                        {
                            TelmelinGlobal.PlayTelmelinSound(tg.DestroyedSound, soundDelay); 
                            if (HasProjection)
                            {
                                TargetBroken(tg);
                            }
                        }
                        // Every status that CheckHit reports with a hit is recorded, not only the
                        // two that play sounds.
                        di.HitStatus = hitStatus;
                        di.HitValue = tg.HitValue;
                        di.TgName = tg.Name;
                        break;
                    }
                }
            }
            // With no hit, the default DrillHitInfo is returned.
            return di;
        }

        private LaserTrainingSystem.LaserHitPoint GetScenarioHitPoint(LaserTrainingSystem.LaserHitPoint lp)
        {
            return new LaserTrainingSystem.LaserHitPoint(lp.XrC * ZoomXDetArea, lp.YrC * ZoomYDetArea);
        }

        public void CloseScenario()
        {
            // Needs a loaded Scenario. Afterwards Scenario is null, so members that use it
            // directly will throw until a new one is set.
            Scenario.Close();
            IsOpen = false;
            Scenario = null;
        }

        public void ResetZoomXYDetArea()
        {
            // Float division: a zero-sized detection area gives infinity rather than an exception.
            ZoomXDetArea = (float)Scenario.BackgroundImageRaw.Width / (float)LaserTrainingSystem.LtsDetection.DetectionArea.Width;
            ZoomYDetArea = (float)Scenario.BackgroundImageRaw.Height / (float)LaserTrainingSystem.LtsDetection.DetectionArea.Height;
        }
    }
}
