/*
 * Shared application state: service objects that start null and must be assigned before use,
 * folder and file paths, and runtime switches. Paths under AppDataFolder sit in per-user local
 * application data; the rest are built from the executable's folder. Static field initializers run
 * in textual order, so each path must be declared below the fields it is built from, as every one
 * here is.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Basler.Pylon;
using System.Windows;
using System.Windows.Forms;
using AlraDor;
using LaserTrainingSystem;
using System.IO.Compression;
using System.Reflection;

namespace VirtualShootingRange
{
    internal static class TelmelinGlobal
    {
        public static LtsAudioManager AudioManager = null; //Play Sound Manager

        public static HiApi Hi_Api = null;
        public static HiProducts Hi_Products = null;
        public static Version VsrVersion = null;

        /// <summary>
        /// Does nothing while SoundEnabled is false; otherwise AudioManager must already be set.
        /// soundDelay is passed on unchanged.
        /// </summary>
        public static void PlayTelmelinSound(LtsSound sound, int soundDelay = 0)
        {
            if (SoundEnabled)
            {
                AudioManager.PlayAudioAsync(sound, soundDelay); 
            }
        }

        public static void SaveErrorLog()
        {
            // Logs the hit count first, so it is included in the saved file.
            LtsErrorLog.LogError("Session Hits: " + SessionCounter.ToString());
            DateTime dt = DateTime.Now;
            // Two-digit year, month and day, so every save on the same day uses the same file
            // name.
            string dateStr = dt.ToString("yyMMdd");
            LtsErrorLog.SaveErrLog(ErrLogFolder + @"\" + dateStr + @"_Log.txt");
        }

        //Modules
        public static List<string> RunningModules = new List<string>();

        public static string AppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\AlraDor\NORMETIX\Normetix-HUB";

        //Drills Folder
        public static string GetCustomDrillFolder()
        {
            // The configured path wins only if it names an existing folder; otherwise the default
            // under AppDataFolder is used.
            string folder = CustomDrillsFolder;

            string customDrillsFolder = LtsParameters.GetParam(AppParametersEnum.CustomDrillsPath).ValueString().Trim();
            if (Directory.Exists(customDrillsFolder))
            {
                folder = customDrillsFolder;
            }

            return folder;
        }

        //Target Library
        public static string GetTargetLibraryFolder()
        {
            string folder = TargetLibraryFolder;

            // Same rule as GetCustomDrillFolder, but the default is under the program's Assets
            // folder.
            string targetsFolder = LtsParameters.GetParam(AppParametersEnum.TargetLibraryPath).ValueString().Trim();
            if (Directory.Exists(targetsFolder))
            {
                folder = targetsFolder;
            }

            return folder;
        }

        //License
        public static AlraDor.HiLicense Hi_License = null;

        //Calibration
        public static Pen CalibrationPointBorder = new Pen(new SolidBrush(Color.Yellow), 3);
        public static float CalibrationPointSize = 20;

        //UI
        public static Color LabelBkgColor = Color.FromArgb(80, 80, 80);

        //Folders

        public static string ShootingModesFolder = AppDataFolder + @"\CustomDrills\ShModes";

        public static string CustomDrillsFolder = AppDataFolder + @"\CustomDrills";

        public static string ImagesFolder = AppDataFolder + @"\LsrImages";

        //Program Folders
        public static string ApplicationFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

        /// <summary>
        /// GetTempPath ends with a separator, so plain concatenation gives a subfolder of the temp
        /// folder.
        /// </summary>
        public static string ApplicationTempFolder = System.IO.Path.GetTempPath() + @"Normetix-HUB";

        public static string DriversFilePath = ApplicationFolder + @"\Install\Drivers";

        /// <summary>
        /// This is the parent of the program's own folder, not a subfolder of it.
        /// </summary>
        public static string ModulesFolder = Directory.GetParent(ApplicationFolder).FullName;
        public static string ModuleInstaller = ApplicationFolder + @"\Install\Module\ModuleInstaller.exe";

        public static string FxFilesFolder = ApplicationFolder + @"\Assets\FX";

        public static string TargetLibraryFolder = ApplicationFolder + @"\Assets\Targets";

        //Error Log
        public static string ErrLogFolder = AppDataFolder + @"\LHubLog";
        public static string ErrorLogFile = ErrLogFolder + @"\ErrLog.txt";

        // Files
        public static string ProductListFile = AppDataFolder + @"\ltsprod.dat";
        public static string ModuleManagerFile = AppDataFolder + @"\mmdf.dat";
        public static string LicenseFile = AppDataFolder + @"\hsrlts.lic";
        public static string ParamFile = AppDataFolder + @"\hiprm.hpf";

        //Global Variables
        public static bool StoreHitImages = true;
        public static bool SoundEnabled = true;
        public static bool PlugInMode = false;

        public static bool ServiseModeOn = false; //service Mode

        /// <summary>
        /// SaveErrorLog writes its current value into the log.
        /// </summary>
        public static int SessionCounter = 0;

        public static MeasurementUnitsEnum MeasurementUnits = MeasurementUnitsEnum.Metric;

    }
}
