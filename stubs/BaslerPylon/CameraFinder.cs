// Stand-in for the camera enumeration of the industrial camera SDK (Basler.Pylon): CameraFinder,
// ICameraInfo and CameraInfoKey. Each folder named in the PYLON_STANDIN_FOLDERS setting (an
// environment variable, folders separated by the path separator) is one camera that plays the
// image files of that folder, as a daA1280-54um (a model the program configures in full). Without
// the setting the SDK counts as not installed.
using System;
using System.Collections.Generic;
using System.IO;

namespace Basler.Pylon
{
    public static class CameraInfoKey
    {
        public const string FriendlyName = "FriendlyName";
        public const string SerialNumber = "SerialNumber";
        public const string ModelName = "ModelName";
        public const string FullName = "FullName";
        public const string VendorName = "VendorName";
    }

    public interface ICameraInfo
    {
        string this[string key] { get; }
    }

    public static class CameraFinder
    {
        public const string FoldersSetting = "PYLON_STANDIN_FOLDERS";

        /// <summary>
        /// One camera per configured folder; FullName is the folder the camera plays.
        /// </summary>
        public static List<ICameraInfo> Enumerate()
        {
            string folders = Environment.GetEnvironmentVariable(FoldersSetting);
            if (folders == null)
            {
                throw new InvalidOperationException("The camera runtime is not installed (" + FoldersSetting + " is not set).");
            }

            var cameras = new List<ICameraInfo>();
            foreach (string folder in folders.Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string serial = (40000001 + cameras.Count).ToString();
                cameras.Add(new CameraInfo(new Dictionary<string, string>
                {
                    { CameraInfoKey.FriendlyName, "daA1280-54um (" + serial + ")" },
                    { CameraInfoKey.SerialNumber, serial },
                    { CameraInfoKey.ModelName, "daA1280-54um" },
                    { CameraInfoKey.FullName, Path.GetFullPath(folder) },
                    { CameraInfoKey.VendorName, "Stand-in" }
                }));
            }
            return cameras;
        }

        private class CameraInfo : ICameraInfo
        {
            private readonly Dictionary<string, string> values;

            public CameraInfo(Dictionary<string, string> values)
            {
                this.values = values;
            }

            public string this[string key] => values[key];
        }
    }
}
