
/*
 * Plain record of timing values for one frame, keyed by FrameId; only the id is set at
 * construction, and every other value stays 0 until assigned.
 */
namespace LaserTrainingSystem
{
    /// <summary>
    /// Holds per-frame timing values keyed by FrameId.
    /// </summary>
    public class LtsFrameTimeStamp
    {
        public long FrameId { get; set; }
        public long FrameIn { get; set; }
        public long LaserDetected { get; set; }
        public long TelmelinLaserDetected { get; set; }
        public long TelmelinLaserDetectedDone { get; set; }
        public long TelmelinNewFrame { get; set; }
        public long TelmelinNewFrameDone { get; set; }

        public LtsFrameTimeStamp(long id)
        {
            FrameId = id;
        }
    }

}
