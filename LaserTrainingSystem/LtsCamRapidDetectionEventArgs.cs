/*
 * Event data carrying a single long Cadency value for rapid-detection handlers, set by the
 * constructor and settable afterwards.
 */
using System;

using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace LaserTrainingSystem
{
    public class LtsCamRapidDetectionEventArgs : EventArgs
    {
        #region ***************************** PROPERTIES ***********************
        public long Cadency { get; set; }
        #endregion

        public LtsCamRapidDetectionEventArgs(long cadency)
        {
            Cadency = cadency;
        }
    }
}
