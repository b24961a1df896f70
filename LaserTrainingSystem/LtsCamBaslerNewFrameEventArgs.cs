/*
 * Event data that passes one Basler pylon grab result to new-frame handlers; the property stays
 * settable after construction.
 */
using Basler.Pylon;
using System;


namespace LaserTrainingSystem
{
    public class LtsCamBaslerNewFrameEventArgs : EventArgs
    {
        #region ***************************** PROPERTIES ***********************
        public IGrabResult GrabResult { get; set; }
        #endregion

        public LtsCamBaslerNewFrameEventArgs(IGrabResult grabResult)
        {
            GrabResult = grabResult;
        }
    }
}
