/*
 * Exposes the application's persisted settings as static properties backed by one parameter store
 * tied to a file, together with pens and brushes built from those settings. InitParameters must
 * run first: it creates the store, registers the defaults and then loads the file. Before that,
 * the store is null and the drawing properties are unset. Getters read the store on every call and
 * cache nothing. Setters go through SetParam, which stores the value and then rebuilds every pen
 * and brush, so a Pen read earlier may be outdated after any change.
 */
using AlraDor.HiParameters;
using System.Drawing;



namespace LaserTrainingSystem
{
    public static class LtsParameters
    {
        #region ***************************** PROPERTIES ***********************

        public static Pen TargetPen { get; set; }
        public static Brush TargetDestroyedBrush { get; set; }
        public static Brush TargetEditBrush { get; set; }

        /// <summary>
        /// Null until InitParameters runs; every GetParam, SetParam, load and save call goes
        /// through it.
        /// </summary>
        private static HiAppParameters appParameters;

        #region *********************** PUBLIC PARAMETER ACCESS ***********************

        /// <summary>
        /// Read-only here; changing it takes SetParam with the enum key.
        /// </summary>
        public static bool LaserHitFilled
        {
            get { return GetParam(AppParametersEnum.LaserHitFilled).ValueBool(); }
        }

        public static float LaserHitRadius
        {
            get { return GetParam(AppParametersEnum.LaserHitRadius).ValueFloat(); }
            // Going through SetParam means all drawing objects are rebuilt, not only the hit ones.
            set { SetParam(AppParametersEnum.LaserHitRadius, value); }
        }

        public static float TargetBorderSize
        {
            get { return GetParam(AppParametersEnum.TargetBorderSize).ValueFloat(); }
            // UpdateObjects reads this value as TargetPen's width, so a change affects every
            // target outline drawn afterwards.
            set { SetParam(AppParametersEnum.TargetBorderSize, value);}
        }

        public static MeasurementUnitsEnum MeasurementUnits
        {
            // The value is stored as an int, and the cast succeeds even for a number that has no
            // matching enum member.
            get { return (MeasurementUnitsEnum)GetParam(AppParametersEnum.MeasurementUnits).ValueInt(); }
            set { SetParam(AppParametersEnum.MeasurementUnits, (int)value); }
        }

        /// <summary>
        /// This value is not persisted. UpdateObjects overwrites it from the store, so a direct
        /// assignment lasts only until the next SetParam or load.
        /// </summary>
        public static int FramesForLiveCamera { get; set; }

        public static Pen LaserHitPen { get; set; }
        public static Brush LaserHitBrush { get; set; }

        /// <summary>
        /// These pens and brushes, like the target ones, are replaced wholesale by UpdateObjects,
        /// so direct assignments are lost on the next SetParam or load.
        /// </summary>
        public static Pen DetectionAreaBorderPen { get; set; }
        public static Brush DetectionAreaBrush { get; set; }

        #endregion

        #endregion
        #region ***************************** METHODS ***********************

        /// <summary>
        /// The store must exist before CreateParameters registers defaults, and loading comes last.
        /// </summary>
        public static void InitParameters(string paramFilePath)
        {
            appParameters = new HiAppParameters(paramFilePath);
            CreateParameters();
            LoadParameters();
        }

        /// <summary>
        /// It can be called again later to reread the file. It ends by rebuilding the pens and
        /// brushes, so drawing objects fetched earlier become outdated.
        /// </summary>
        public static void LoadParameters()
        {
            // load parameters
            appParameters.LoadParameters();

            // if parameter file was empty - recreate
            if (appParameters.IsEmpty)
            {
                // create appParameters
                CreateParameters();
                // create xml
                SaveParameters();
            }
            // update objects
            UpdateObjects();
        }

        public static void SaveParameters()
        {
            appParameters.SaveParameters();
        }

        public static HiParameter GetParam(AppParametersEnum param)
        {
            // Throws NullReferenceException if called before InitParameters has created the store.
            return appParameters.GetParam(param);  
        }

        public static void SetParam(AppParametersEnum param, object value)
        {
            // Every change, even to an unrelated value such as a path, rebuilds all pens and
            // brushes afterwards.
            appParameters.SetParam(param, value);
            UpdateObjects();
        }

        /// <summary>
        /// Rebuilds drawing objects from current values; old pens and brushes are replaced without
        /// being disposed, since a paint or the camera thread may still be drawing with them.
        /// </summary>
        private static void UpdateObjects()
        {
            // color
            SolidBrush tgBrush = new SolidBrush(GetParam(AppParametersEnum.TargetColor).ValueColor());
            float penSize = GetParam(AppParametersEnum.TargetBorderSize).ValueFloat();
            TargetPen = new Pen(tgBrush, penSize);
            tgBrush.Dispose();
            // This brush uses a fixed colour, alpha 150 over pure red, and does not depend on any
            // stored parameter.
            TargetDestroyedBrush = new SolidBrush(Color.FromArgb(150, 255, 0, 0));
            TargetEditBrush = new SolidBrush(GetParam(AppParametersEnum.TargetEditColor).ValueColor());

            // laser color
            LaserHitBrush = new SolidBrush(GetParam(AppParametersEnum.LaserHitColor).ValueColor());
            // The hit pen takes its colour from the hit brush, so one LaserHitColor setting drives
            // both outline and fill.
            LaserHitPen = new Pen(LaserHitBrush, GetParam(AppParametersEnum.LaserHitPenSize).ValueFloat());

            // detection area color
            DetectionAreaBrush = new SolidBrush(GetParam(AppParametersEnum.DetectionAreaBackgroundColor).ValueColor());
            // The border width is fixed at 2; only its colour is configurable.
            DetectionAreaBorderPen = new Pen(GetParam(AppParametersEnum.DetectionAreaBorderColor).ValueColor(), 2);

            FramesForLiveCamera = GetParam(AppParametersEnum.FramesForLiveCamera).ValueInt();

        }

        /// <summary>
        /// Registers each setting with its default value. The default's runtime type is what the
        /// store receives, so the (float) casts make those defaults floats rather than ints,
        /// matching the ValueFloat reads above.
        /// </summary>
        public static void CreateParameters()
        {
            
            // Parameters for targets
            appParameters.AddNewParameter(AppParametersEnum.TargetStrength, 3);
            appParameters.AddNewParameter(AppParametersEnum.TargetHitValue, 1);
            appParameters.AddNewParameter(AppParametersEnum.TargetColor, Color.FromArgb(255, 0, 255, 0));
            appParameters.AddNewParameter(AppParametersEnum.TargetDestroyedColor, Color.FromArgb(45,255,255,50));
            appParameters.AddNewParameter(AppParametersEnum.TargetEditColor, Color.FromArgb(120, 255, 50, 50));
            appParameters.AddNewParameter(AppParametersEnum.TargetBorderSize, (float)1);


            // Parameters for laser hit
            appParameters.AddNewParameter(AppParametersEnum.LaserHitColor, Color.FromArgb(255, 255, 128, 255));
            appParameters.AddNewParameter(AppParametersEnum.LaserHitPenSize, (float)2);
            appParameters.AddNewParameter(AppParametersEnum.LaserHitRadius, (float)3);
            appParameters.AddNewParameter(AppParametersEnum.LaserHitFilled, false);

            // Parameters for detection area
            appParameters.AddNewParameter(AppParametersEnum.DetectionAreaBackgroundColor, Color.FromArgb(75, 72, 145, 220)); 
            appParameters.AddNewParameter(AppParametersEnum.DetectionAreaBorderColor, Color.FromArgb(255, 255, 255, 255));

            // Parameter for LTS
            appParameters.AddNewParameter(AppParametersEnum.FramesForLiveCamera, 15);
            appParameters.AddNewParameter(AppParametersEnum.DetectionAreaAutoSave, true);
            // Enum settings are stored as their int value, as MeasurementUnits is below.
            appParameters.AddNewParameter(AppParametersEnum.DetectionMode, (int)enmDetectionMode.Precise);

            // The stored default detection area is 0 by 0 at the origin.
            appParameters.AddNewParameter(AppParametersEnum.DetectionAreaX, 0);
            appParameters.AddNewParameter(AppParametersEnum.DetectionAreaY, 0);
            appParameters.AddNewParameter(AppParametersEnum.DetectionAreaWidth, 0);
            appParameters.AddNewParameter(AppParametersEnum.DetectionAreaHeight, 0);

            appParameters.AddNewParameter(AppParametersEnum.DetectionAlgorythm, 0);

            appParameters.AddNewParameter(AppParametersEnum.ProjectionScreenIndex, 0);

            appParameters.AddNewParameter(AppParametersEnum.CameraGain, 0);

            appParameters.AddNewParameter(AppParametersEnum.CameraOffsetX, 1);
            appParameters.AddNewParameter(AppParametersEnum.CameraOffsetY, 1);
            appParameters.AddNewParameter(AppParametersEnum.CameraResolution, 0);
            appParameters.AddNewParameter(AppParametersEnum.CameraSPS, 8);
            appParameters.AddNewParameter(AppParametersEnum.FullAuto, 10);

            appParameters.AddNewParameter(AppParametersEnum.CalibrationOffsetX, 0);
            appParameters.AddNewParameter(AppParametersEnum.CalibrationOffsetY, 0);
            appParameters.AddNewParameter(AppParametersEnum.MeasurementUnits, (int)MeasurementUnitsEnum.Metric);
            // Three distance values are kept together in one semicolon-separated string.
            appParameters.AddNewParameter(AppParametersEnum.DistanceValues, @"100;5;5");

            appParameters.AddNewParameter(AppParametersEnum.CustomDrillsPath, string.Empty);
            appParameters.AddNewParameter(AppParametersEnum.ShootingModesPath, string.Empty);
            appParameters.AddNewParameter(AppParametersEnum.TargetLibraryPath, string.Empty);

            // Default sounds use the NAME:volume form that LtsSound.SoundString produces, such as
            // 9MM at relative volume 10.
            appParameters.AddNewParameter(AppParametersEnum.DefaultSoundGun, @"9MM:10");
            appParameters.AddNewParameter(AppParametersEnum.DefaultSoundTgImpact, @"METAL:10");
            appParameters.AddNewParameter(AppParametersEnum.DefaultSoundTgDestroyed, @"BROKENGLASS:10");
        }

        #endregion
    }

}
