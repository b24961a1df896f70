using Basler.Pylon;
using VelmelioBase.Logging;
using VelmelioBase.Performance;
using AlraDor.Camera;
using System;


namespace LaserTrainingSystem
{
    /// <summary>
    /// Wraps a raw pylon grab result so handlers can read it directly.
    /// </summary>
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
