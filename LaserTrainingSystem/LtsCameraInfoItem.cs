/*
 * Describes one camera, built from either a DirectShow filter entry or a Pylon camera info, and
 * fills AvailableResolutions with its selectable capture modes. Webcams get their modes from the
 * capabilities reported by VideoCaptureDevice. Pylon cameras are opened once, so their maximum
 * size and gain limit can be read and their parameters printed, and then get a mode list chosen by
 * model name or sensor size. CameraName starts as the trimmed input name, but the Pylon branch
 * replaces it with a model and serial label.
 */
using Accord.Video.DirectShow;
using Basler.Pylon;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LaserTrainingSystem
{
    public class LtsCameraInfoItem
    {
		/// <summary>
		/// Holds the FilterInfo or ICameraInfo the item was built from; the constructor casts it
		/// according to CameraType.
		/// </summary>
		public object CameraObject;

        /// <summary>
        /// Only the Pylon branch overwrites this default and the serial default below, so webcams
        /// keep "N/A" and "000".
        /// </summary>
        public string CameraModel { set; get; } = "N/A";

        public string CameraSerialNr { set; get; } = "000";

        /// <summary>
        /// Keeps the trimmed name as passed in, even after CameraName is replaced for Pylon
        /// cameras.
        /// </summary>
        public string CameraOriginalName { set; get; }

        /// <summary>
        /// Camera friendly name
        /// </summary>
        public string CameraName { set; get; }

        /// <summary>
        /// The constructor never assigns this or the alignment values below, so they stay 0 here.
        /// </summary>
        public long MaxOffsetX { set; get; }

        public long MaxOffsetY { set; get; }

        public long AlignYTop { set; get; }

        public long AlignYMiddle { set; get; }

        public long AlignYBottom { set; get; }

        public long AlignXLeft { set; get; }

        public long AlignXCenter { set; get; }

        public long AlignXRight { set; get; }
        /// <summary>
        /// Stays -1 unless the Pylon branch reads the camera's gain limit, so webcams keep -1.
        /// </summary>
        public int MaxGain { set; get; } = -1;

        public LtsCameraTypeEnum CameraType { set; get; }

        /// <summary>
        /// Null only for the skipped DirectShow entry, and empty when no mode passes the filters.
        /// </summary>
        public List<LtsCameraResolution> AvailableResolutions;

        public LtsCameraInfoItem(string cameraName, object cameraObject, LtsCameraTypeEnum camType)
        {
            // cameraName must be non-null; Trim throws otherwise.
            CameraOriginalName = cameraName.Trim();
            CameraName = CameraOriginalName;
            CameraObject = cameraObject;
            CameraType = camType;

            // A DirectShow entry naming the industrial source returns before AvailableResolutions
            // is created, leaving it null as a skip marker.
            if (camType == LtsCameraTypeEnum.UsbWebCam
                && CameraName.ToUpper().Contains("BASLER")
                && CameraName.ToUpper().Contains("SOURCE"))
            {                                
                return;
            }

            AvailableResolutions = new List<LtsCameraResolution>();

            if (CameraType == LtsCameraTypeEnum.UsbWebCam)
            {
                // The as cast yields null for any other object type, and reading MonikerString
                // then throws.
                FilterInfo selectedUsbCamera = cameraObject as Accord.Video.DirectShow.FilterInfo;
                VideoCaptureDevice lvsrc = new VideoCaptureDevice(selectedUsbCamera.MonikerString);

                foreach (VideoCapabilities item in lvsrc.VideoCapabilities)
                {
                    // Only modes of 30..60 fps and 640..1920 pixels wide are offered, listed
                    // widest first.
                    if (item.MaximumFrameRate >= 30 && item.MaximumFrameRate <= 60 && item.FrameSize.Width >= 640 && item.FrameSize.Width <= 1920)
                    {
                        // The capability object is kept with the mode; a 1280x720 mode at 30 fps
                        // is labelled "1280x720; 30fps".
                        AvailableResolutions.Add(new LtsCameraResolution(item, string.Format("{0}x{1}; {2}fps", item.FrameSize.Width, item.FrameSize.Height, item.MaximumFrameRate), item.FrameSize.Width, item.FrameSize.Height, item.MaximumFrameRate, 100));
                    }
                }

                // OrderByDescending is stable, so two 1280-wide modes keep the order the device
                // reported them in.
                AvailableResolutions = AvailableResolutions.OrderByDescending(x => x.Width).ToList();
            }
            else if (CameraType == LtsCameraTypeEnum.BaslerCam)
            {                
                // A direct cast, so a non-ICameraInfo object throws InvalidCastException.
                ICameraInfo selectedCamera = (ICameraInfo)cameraObject;

                CameraSerialNr = selectedCamera[CameraInfoKey.SerialNumber];
                // For example, model "daA1280-54um" with serial "12345" gives the CameraName
                // "DAA1280 - 12345".
                CameraModel = selectedCamera[CameraInfoKey.ModelName];
                // Display name is the model text before the first hyphen, upper-cased, plus the
                // serial number.
                CameraName = CameraModel.Split('-')[0].ToUpper() + " - " + CameraSerialNr;

                Console.WriteLine(selectedCamera[CameraInfoKey.FullName]);
                Console.WriteLine(selectedCamera[CameraInfoKey.VendorName]);

                // These are set inside the using block and read after it to pick the fallback
                // modes.
                long width = 0;
                long height = 0;
                int realGain = 0;

                try
                {
                    using (Camera camera = new Camera(selectedCamera))
                    {
                        // Parameters can only be read after Open succeeds; a failure here goes
                        // through the catch below and is rethrown.
                        camera.Open();

                        width = camera.Parameters[PLCamera.WidthMax].GetValue();
                        height = camera.Parameters[PLCamera.HeightMax].GetValue();

                        // Gain is driven to its maximum only to read that limit, then set back to
                        // 0, so the camera is left at zero gain.
                        camera.Parameters[PLCamera.Gain].SetToMaximum();
                        // The cast to int truncates the gain, so 23.9 becomes 23.
                        realGain = (int)camera.Parameters[PLCamera.Gain].GetValue();
                        camera.Parameters[PLCamera.Gain].SetValue(0);

                        MaxGain = realGain;

                        foreach (IParameter p in camera.Parameters)
                        {
                            Console.WriteLine(p.Name + ": " + p.ToString());
                        }

                        // Closes explicitly before the using block disposes the camera.
                        camera.Close();
                    }

                    // Known models get fixed mode lists; others fall back on their maximum sensor
                    // size, and a sensor smaller than 1280x720 gets no modes.
                    if (CameraModel.ToUpper() == "DAA1280-54UM")
                    {
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1280x720; 40 fps", 1280, 720, 40, 60));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "960x540; 40 fps", 960, 540, 40, 60));
                    }
                    else if (CameraModel.ToUpper() == "A2A1920-160UMBAS")
                    {
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1920x1080; 40 fps", 1920, 1080, 40, 100));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1600x900; 40 fps", 1600, 900, 40, 100));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1280x720; 40 fps", 1280, 720, 40, 100));
                    }
                    else if (CameraModel.ToUpper() == "DAA1920-160UM")
                    {
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1920x1080; 40 fps", 1920, 1080, 40, 100));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1600x900; 40 fps", 1600, 900, 40, 100));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1280x720; 40 fps", 1280, 720, 40, 100));
                    }
                    else if (CameraModel.ToUpper() == "DAA1440-220UM")
                    {
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1440x810; 40 fps", 1440, 810, 40, 100));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1280x720; 40 fps", 1280, 720, 40, 100));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "960x540; 40 fps", 960, 540, 40, 100));
                    }
                    else if (CameraModel.ToUpper() == "DAA3840-45UM")
                    {
                        AvailableResolutions.Add(new LtsCameraResolution(null, "3840x2160; 40 fps", 3840, 2160, 40, 50));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "2560x1440; 40 fps", 2560, 1440, 40, 60));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1920x1080; 40 fps", 1920, 1080, 40, 80));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1280x720; 40 fps", 1280, 720, 40, 80));
                    }
                    else if (width >= 1920 && height >= 1080)
                    {
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1920x1080; 40 fps", 1920, 1080, 40, 40));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1600x900; 40 fps", 1600, 900, 40, 40));
                    }
                    else if (width >= 1280 && height >= 720)
                    {
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1280x720; 40 fps", 1280, 720, 40, 40));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1280x720; 50 fps", 1280, 720, 50, 40));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "1280x720; 60 fps", 1280, 720, 60, 40));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "800x600; 40 fps", 800, 600, 40, 40));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "800x600; 50 fps", 800, 600, 50, 40));
                        AvailableResolutions.Add(new LtsCameraResolution(null, "800x600; 60 fps", 800, 600, 60, 40));
                    }
                }
                catch (Exception)
                {

                    // Rethrows with the original stack, so a camera that cannot be opened makes
                    // the whole constructor fail.
                    throw;
                }
            }
        }

        public override string ToString()
        {
            // Any string conversion of the item shows the display name rather than the type name.
            return CameraName;
        }
    }
}
