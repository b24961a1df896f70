// Stand-in for the camera parameter name table of the industrial camera SDK (Basler.Pylon).
namespace Basler.Pylon
{
    public static class PLCamera
    {
        public static readonly FloatName Gain = new FloatName("Gain");
        public static readonly FloatName AcquisitionFrameRate = new FloatName("AcquisitionFrameRate");
        public static readonly FloatName ExposureTime = new FloatName("ExposureTime");
        public static readonly FloatName AutoExposureTimeLowerLimit = new FloatName("AutoExposureTimeLowerLimit");
        public static readonly FloatName AutoExposureTimeUpperLimit = new FloatName("AutoExposureTimeUpperLimit");
        public static readonly IntegerName Width = new IntegerName("Width");
        public static readonly IntegerName Height = new IntegerName("Height");
        public static readonly IntegerName OffsetX = new IntegerName("OffsetX");
        public static readonly IntegerName OffsetY = new IntegerName("OffsetY");
        public static readonly IntegerName WidthMax = new IntegerName("WidthMax");
        public static readonly IntegerName HeightMax = new IntegerName("HeightMax");
        public static readonly BooleanName AcquisitionFrameRateEnable = new BooleanName("AcquisitionFrameRateEnable");
        public static readonly GainAutoEnum GainAuto = new GainAutoEnum();
        public static readonly ExposureAutoEnum ExposureAuto = new ExposureAutoEnum();
        public static readonly ExposureModeEnum ExposureMode = new ExposureModeEnum();
        public static readonly AcquisitionModeEnum AcquisitionMode = new AcquisitionModeEnum();

        /// <summary>
        /// Each of these classes names only one value, though the parameter accepts more (see
        /// Camera); the SDK's classes name every value, such as Once and Continuous for GainAuto.
        /// </summary>
        public class GainAutoEnum : EnumName
        {
            public readonly string Off = "Off";

            public GainAutoEnum() : base("GainAuto")
            {
            }
        }

        public class ExposureAutoEnum : EnumName
        {
            public readonly string Off = "Off";

            public ExposureAutoEnum() : base("ExposureAuto")
            {
            }
        }

        public class ExposureModeEnum : EnumName
        {
            public readonly string Timed = "Timed";

            public ExposureModeEnum() : base("ExposureMode")
            {
            }
        }

        public class AcquisitionModeEnum : EnumName
        {
            public readonly string SingleFrame = "SingleFrame";

            public AcquisitionModeEnum() : base("AcquisitionMode")
            {
            }
        }
    }
}
