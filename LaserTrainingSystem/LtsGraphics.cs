/*
 * Draws laser hits, calibration crosses and targets onto a caller-supplied Graphics. Input
 * coordinates are scaled by two factors set with SetSizeKoef, and both factors start at 1. Hit
 * appearance comes from LtsParameters and the cross from LtsGlobal. Any drawing failure is
 * rethrown as a new exception with a short message and the original as its inner exception.
 * Targets draw themselves, given the same two factors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LaserTrainingSystem
{
    public class LtsGraphics
    {
        public void SetSizeKoef(float xK, float yK)
        {
            xKoef = xK;
            yKoef = yK;
        }
        public Graphics MyGraphics { get; set; }
        public void DrawLaserPoint(Graphics g, float x, float y)
        {
            // draw hit point
            x = x * xKoef;
            // Only the centre is scaled and the radius is not: with factors 2 and 0.5, a hit at
            // (100, 50) lands at (200, 25) with a circle of the same size.
            y = y * yKoef;
            try
            {
                float hitPointRadius = LtsParameters.LaserHitRadius;
                g.DrawEllipse(LtsParameters.LaserHitPen, x - hitPointRadius, y - hitPointRadius, 2 * hitPointRadius, 2 * hitPointRadius);
                if (LtsParameters.LaserHitFilled)
                {
                    g.FillEllipse(LtsParameters.LaserHitBrush, x - hitPointRadius, y - hitPointRadius, 2 * hitPointRadius, 2 * hitPointRadius);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("DrawLaserPoint Error...\r\n{0}", ex.Message), ex);
            }
        }
        public void DrawCalibrationPoint(Graphics g, float x, float y)
        {
            x = x * xKoef;
            y = y * yKoef;
            try
            {
                // The cross arms reach this far each way from the scaled centre and are not scaled
                // themselves.
                float hitPointRadius = LtsGlobal.CalibrationPointSize;
                PointF p = new PointF(x, y);
                g.DrawLine(LtsGlobal.CalibrationPointBorder, new PointF(p.X - hitPointRadius, p.Y), new PointF(p.X + hitPointRadius, p.Y));
                g.DrawLine(LtsGlobal.CalibrationPointBorder, new PointF(p.X, p.Y - hitPointRadius), new PointF(p.X, p.Y + hitPointRadius));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("DrawLaserPoint Error...\r\n{0}", ex.Message), ex);
            }
        }

        public void DrawAllTargets(Graphics g, List<LtsCustomTarget> targets)
        {
            foreach (LtsCustomTarget tg in targets)
            {
                // Each target receives the factors rather than pre-scaled points, so it does its
                // own coordinate scaling.
                tg.DrawTarget(g, xKoef, yKoef);
            }
        }

        private float xKoef = 1F;
        private float yKoef = 1F;

        public void DrawCustomTarget(Graphics g, LtsCustomTarget tg)
        {
        }
        private void DrawTargetBroken(Graphics g, LtsCustomTarget tg)
        {

        }
    }
}
