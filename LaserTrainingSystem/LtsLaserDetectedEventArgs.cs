/*
 * Event data for a detected laser hit. The constructor sets only the hit point, so Frame stays
 * null until a caller assigns it.
 */
using System;
using System.Drawing;

namespace LaserTrainingSystem
{
    public class LtsLaserDetectedEventArgs : EventArgs
    {
        #region ***************************** PROPERTIES ***********************
        public Bitmap Frame { get; set; }
        public LaserHitPoint HitPoint { get; set; }
        #endregion

        public LtsLaserDetectedEventArgs(LaserHitPoint lhp)
        {
            HitPoint = lhp;
        }
    }
}
