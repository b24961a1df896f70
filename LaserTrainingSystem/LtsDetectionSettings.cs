namespace LaserTrainingSystem
{
    /// <summary>
    /// Settings of one detection system. A null area means the shared LtsDetection.DetectionArea,
    /// so the threshold set through any settings object reaches the detection that runs.
    /// </summary>
    public class LtsDetectionSettings
    {
        public LtsDetectionArea DetectionArea { get; }

        public LtsDetectionAlgorithmEnum DetectionAlgorithm { get; set; }

        /// <summary>
        /// The same setting as DetectionAlgorithm.
        /// </summary>
        public LtsDetectionAlgorithmEnum detectionType
        {
            get { return DetectionAlgorithm; }
            set { DetectionAlgorithm = value; }
        }

        public ByColorDetectionSettings byColorSettings { get; } = new ByColorDetectionSettings();

        public bool LuminosityValidation { get; private set; } = true;
        public double LuminosityMinThresholds { get; private set; } = 0;
        public double LuminosityMaxThresholds { get; private set; } = 1;
        public bool AreaCheck { get; private set; } = false;
        public int AreaCheckSize { get; private set; } = 0;
        public bool SynchronousDetection { get; private set; } = false;

        public LtsDetectionSettings(LtsDetectionArea detectionArea, LtsDetectionAlgorithmEnum algorithm)
        {
            DetectionArea = detectionArea ?? LtsDetection.DetectionArea;
            DetectionAlgorithm = algorithm;
        }

        /// <summary>
        /// value is the sensitivity in percent; the threshold is on the 0..255 luminosity scale.
        /// </summary>
        public void ChangeDetectionSensitivity(int value)
        {
            DetectionArea.DetectionThreshold = 255 * value / 100;
        }

        public void ChangeLuminosityValidationSettings(bool luminosityValidation, double minThreshold, double maxThreshold)
        {
            LuminosityValidation = luminosityValidation;
            LuminosityMinThresholds = minThreshold;
            LuminosityMaxThresholds = maxThreshold;
        }

        public void ChangeAreaValidationSettings(bool areaCheck, int areaCheckSize)
        {
            AreaCheck = areaCheck;
            AreaCheckSize = areaCheckSize;
        }

        public void SyncDetectionValueChanged(bool synchronous)
        {
            SynchronousDetection = synchronous;
        }
    }
}
