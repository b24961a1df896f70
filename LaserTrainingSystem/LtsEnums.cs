/*
 * Enumerations shared across the application for agenda modes, application parameter keys, camera
 * search results, camera and detection types, units, sound categories and target shapes. None of
 * them sets explicit values, so each member's integer is its position counted from 0. Reordering
 * or inserting members changes the integer of any value stored as a number.
 */
namespace LaserTrainingSystem
{
    public enum AgendaModeEnum
    {
        None,
        Preview,
        Edit,
        CreateNew
    }

    /// <summary>
    /// Names the application settings, ranging from target drawing through the detection area,
    /// camera and calibration to paths and default sounds.
    /// </summary>
    public enum AppParametersEnum
    {
        TargetStrength,
        TargetHitValue,
        TargetColor,
        TargetDestroyedColor,
        TargetEditColor,
        TargetBorderSize,
        LaserHitColor,
        LaserHitPenSize,
        LaserHitRadius,
        LaserHitFilled,
        DetectionAreaBackgroundColor,
        DetectionAreaBorderColor,
        FramesForLiveCamera,
        DetectionAreaAutoSave,
        DetectionMode,
        DetectionAreaX,
        DetectionAreaY,
        DetectionAreaWidth,
        DetectionAreaHeight,
        DetectionAlgorythm,
        ProjectionScreenIndex,
        CameraGain,
        CameraOffsetX,
        CameraOffsetY,
        CameraResolution,
        CameraSPS,
        CalibrationOffsetX,
        CalibrationOffsetY,
        MeasurementUnits,
        DistanceValues,
        CustomDrillsPath,
        ShootingModesPath,
        TargetLibraryPath,
        DefaultSoundGun,
        DefaultSoundTgImpact,
        DefaultSoundTgDestroyed,
        FullAuto
    }

    /// <summary>
    /// OK is 0, so a default-initialised status reads as success.
    /// </summary>
    public enum CameraSearchStatus
    {
        OK,
        NotFound,
        MissingDrivers,
        SearchError,
        USBCameraSearchError
    }

    public enum CustomDrillTypeEnum
    {
        CustomTargets,
        PrecisionTargets
    }

    public enum LtsBaslerModelEnum
    {
        Basler
    }

    public enum LtsCameraTypeEnum
    {
        UsbWebCam,
        BaslerCam
    }

    public enum LtsDetectionAlgorithmEnum
    {
        Brightness,
        ByLuminosity
    }

    public enum MeasurementUnitsEnum
    {
        US_Imperial,
        Metric
    }

    public enum Operators
    {
        And,
        Or
    }

    public enum SoundCategoryEnum
    {
        None,
        Gun,
        Impact,
        TargetEnd,
        General
    }

    public enum TargetShapeEnum
    {
        Rectangle,
        Circle,
        Polygon,
        Precision
    }

    public enum enmDetectionAlgorithm
    {
        Parallel,
        Sync,
        Sync2,
        Test
    }

    /// <summary>
    /// Modes run from Precise (0) to Good (2).
    /// </summary>
    public enum enmDetectionMode
    {
        Precise,
        VeryGood,
        Good
    }
}
