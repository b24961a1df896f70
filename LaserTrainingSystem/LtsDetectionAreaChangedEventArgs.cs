/*
 * Event data giving the detection area's new width and height, both set through the constructor.
 */
using System;

namespace LaserTrainingSystem
{
    public class LtsDetectionAreaChangedEventArgs : EventArgs
    {
        #region ***************************** PROPERTIES ***********************
        public int Width { get; set; }
        public int Height { get; set; }
        #endregion

        public LtsDetectionAreaChangedEventArgs(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
