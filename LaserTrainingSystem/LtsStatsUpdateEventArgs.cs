/*
 * Event data reporting loop statistics: frame rate and cycle time as doubles, and the maximum
 * cycle time as a long, all passed to the constructor.
 */
using System;

namespace LaserTrainingSystem
{
    public class LtsStatsUpdateEventArgs : EventArgs
    {
        #region ***************************** PROPERTIES ***********************
        public double FrameRate { get; set; }
        public double CycleTime { get; set; }
        public long CycleTimeMax { get; set; }
        #endregion

        public LtsStatsUpdateEventArgs(double fps, double ctime, long maxTime)
        {
            FrameRate = fps;
            CycleTime = ctime;
            CycleTimeMax = maxTime;
        }
    }
}
