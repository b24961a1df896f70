/*
 * Holds frame-rate, detection-time and colour-map timing figures for a camera. Update overwrites
 * the frame totals and cycle values in one call and restarts the detection-time accumulator. As a
 * result, DetectionAvgTime covers only the samples since the last Update. ResetStats clears
 * everything except the cycle values.
 */
namespace LaserTrainingSystem
{
    using System.Collections.Generic;

    public class LtsStats
    {
        public List<string> Log { get; set; } = new List<string>();
        //CAMERA STATS
        /// <summary>
        /// Total time since start for all frames
        /// </summary>
        public double FramesTotalTime { get; private set; }
        /// <summary>
        /// Num of frames
        /// </summary>
        public long FramesTotalCount { get; private set; }
        /// <summary>
        /// Total time of last cycle
        /// </summary>
        public double FramesCycleTime { get; private set; }
        /// <summary>
        /// Num of frames in last cycle
        /// </summary>
        public long FramesCycleCount { get; private set; }


        /// <summary>
        /// Avg FPS since start
        /// </summary>
        public double FPS_Total
        {
            get
            {
                // Both operands become double, so a FramesTotalTime of 0 yields NaN or infinity
                // rather than an exception; LtsCamera seeds a time of 1 for this reason.
                return FramesTotalCount / FramesTotalTime;
            }
        }

        /// <summary>
        /// Avg FPS of current cycle
        /// </summary>
        public double FPS_Cycle
        {
            get
            {
                return FramesCycleCount / FramesCycleTime;
            }
        }
        /// <summary>
        /// Avg frame time per cycle since last cycle
        /// </summary>
        public double AvgFrameTime
        {
            get
            {
                // DetectionTotalTime holds the per-cycle total in ms from Update; for example,
                // 3410 over 341 frames gives 10 ms per frame.
                return DetectionTotalTime / FramesCycleCount;
            }
        }


        private double DetectionTotalTime { get; set; }
        private long FramesDetected { get; set; }
        private double detectionFrameTime { get; set; }
        public double DetectionFrameTime
        {
            get
            {
                return detectionFrameTime;
            }
            // Assigning adds to the running sum and counts a sample: setting 4 then 6 makes the
            // getter return 10 and DetectionAvgTime return 5.
            set
            {
                detectionFrameTime += value;
                FramesDetected++;
            }
        }
        private long DetectionFramesCount { get; set; }
        public double DetectionAvgTime {
            get
            {
                if (FramesDetected == 0)
                    return 0;
                return detectionFrameTime / FramesDetected;
            }
        }

        private double ColorMapTotalTime { get; set; }
        private long ColorMapUpdatesCount { get; set; }

        public double ColorMapAvgTime { get; private set; }



        //METHODS
        public void Update(long ttlFrames, long cycleFrames, double ttlTime, double cycleTime, long detectionTime)
        {
            FramesTotalCount = ttlFrames;
            FramesTotalTime = ttlTime;
            FramesCycleTime = cycleTime;
            FramesCycleCount = cycleFrames;
            DetectionTotalTime = detectionTime;
            ResetDetectionTime();
        }
        private void ResetDetectionTime()
        {
            detectionFrameTime = 0;
            FramesDetected = 0;
        }


        /// <summary>
        /// Adds to DetectionTotalTime, which the next Update or ResetStats overwrites.
        /// </summary>
        public void UpdateDetection(double time)
        {
            DetectionFramesCount++;
            DetectionTotalTime += time;
        }

        /// <summary>
        /// Keeps a running mean over all updates since the last ResetStats: 2 ms then 4 ms gives 3
        /// ms.
        /// </summary>
        public void UpdateColorMap(double time)
        {
            ColorMapUpdatesCount++;
            ColorMapTotalTime += time;
            ColorMapAvgTime = ColorMapTotalTime / ColorMapUpdatesCount;
        }

        /// <summary>
        /// FramesCycleTime and FramesCycleCount are left as they were.
        /// </summary>
        public void ResetStats()
        {
            Log.Clear();

            FramesTotalCount = 0;
            FramesTotalTime = 0;

            DetectionFramesCount = 0;
            DetectionTotalTime = 0;
            ResetDetectionTime();


            ColorMapUpdatesCount = 0;
            ColorMapTotalTime = 0;
            ColorMapAvgTime = 0;

        }


    }
}
