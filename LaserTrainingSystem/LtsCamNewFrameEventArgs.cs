/*
 * Event data for a new camera frame: its numeric id, the bitmap itself and whether a laser was
 * found in it. All three are set by the constructor and stay settable.
 */
using System;

namespace LaserTrainingSystem
{
    public class LtsCamNewFrameEventArgs : EventArgs
    {
        #region ***************************** PROPERTIES ***********************
        public long FrameId { get; set; }
        public System.Drawing.Bitmap Frame { get; set; }
        public bool LaserDetected { get; set; }
        #endregion

        public LtsCamNewFrameEventArgs(long id, System.Drawing.Bitmap frame, bool laserDetected)
        {
            FrameId = id;
            Frame = frame;
            LaserDetected = laserDetected;
        }
    }
}
