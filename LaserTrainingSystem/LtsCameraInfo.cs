/*
 * Builds the list of cameras the program can open by querying the Basler Pylon camera finder first
 * and the DirectShow video input devices second. Each device found is wrapped in an
 * LtsCameraInfoItem tagged with its type. Each item is added both to its per-type list and to
 * AvailableAllCameras, so Basler cameras come first in the combined list. Display names are made
 * unique across both sources through one shared counter table, which UpdateAvailableCameras resets
 * before searching. Search outcomes are kept in two status objects that start as NotFound with an
 * empty message.
 */
using Accord.Video.DirectShow;
using Basler.Pylon;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LaserTrainingSystem
{
    public class LtsCameraInfo
    {
        public List<LtsCameraInfoItem> AvailableUSBCameras { set; get; } = new List<LtsCameraInfoItem>();
        public List<LtsCameraInfoItem> AvailableBaslerCameras { set; get; } = new List<LtsCameraInfoItem>();
        public List<LtsCameraInfoItem> AvailableAllCameras { set; get; } = new List<LtsCameraInfoItem>();

        public LtsCameraSearchResult BaslerCameraSearchStatus { set; get; }
        public LtsCameraSearchResult USBCameraSearchStatus { set; get; }

        /// <summary>
        /// Counts how often each raw device name has been seen during the current search;
        /// CheckCameraName reads and updates it, and it spans both camera sources.
        /// </summary>
        private Dictionary<string, int> CameraNames = new Dictionary<string, int>();

        public LtsCameraInfo()
        {
            BaslerCameraSearchStatus = new LtsCameraSearchResult(CameraSearchStatus.NotFound, string.Empty);
            USBCameraSearchStatus = new LtsCameraSearchResult(CameraSearchStatus.NotFound, string.Empty);
        }

        public void UpdateAvailableCameras()
        {
            try
            {
                CameraNames = new Dictionary<string, int>();

                //Basler Available USB type cameras
                List<LtsCameraInfoItem> baslerCameraInfo = GetBaslerCameras();
                // Status becomes OK only for a non-empty list. GetBaslerCameras returns the
                // cameras collected before any failure, so a partial list here also replaces the
                // error status it set.
                if (baslerCameraInfo.Count > 0)
                {
                    BaslerCameraSearchStatus.UpdateStatus(CameraSearchStatus.OK, string.Empty);
                }
                foreach (LtsCameraInfoItem cam in baslerCameraInfo)
                {
                    AvailableBaslerCameras.Add(cam);
                    AvailableAllCameras.Add(cam);
                }

                //Generic Available USB cameras
                List<LtsCameraInfoItem> usbCameraInfo = GetUSBCameras();
                if (usbCameraInfo.Count > 0)
                {
                    USBCameraSearchStatus.UpdateStatus(CameraSearchStatus.OK, string.Empty);
                }

                foreach (LtsCameraInfoItem cam in usbCameraInfo)
                {
                    AvailableUSBCameras.Add(cam);
                    AvailableAllCameras.Add(cam);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private List<LtsCameraInfoItem> GetBaslerCameras()
        {
            List<LtsCameraInfoItem> baslerCameraInfo = new List<LtsCameraInfoItem>();
            try
            {                
                var baslerUsbCameras = CameraFinder.Enumerate();
                foreach (ICameraInfo item in baslerUsbCameras)
                {
                    baslerCameraInfo.Add(new LtsCameraInfoItem(CheckCameraName(item[CameraInfoKey.FriendlyName]), item, LtsCameraTypeEnum.BaslerCam));
                }
            }
            catch (Exception ex)
            {
                // Errors whose source is the Pylon library are reported as MissingDrivers, any
                // other error as SearchError. Either way the cameras added before the failure are
                // still returned.
                if (ex.Source.Contains("Basler.Pylon"))
                {                    
                    BaslerCameraSearchStatus.UpdateStatus(CameraSearchStatus.MissingDrivers, ex.Message != null ? ex.Message : "");
                }
                else
                {
                    BaslerCameraSearchStatus.UpdateStatus(CameraSearchStatus.SearchError, ex.Message != null ? ex.Message : "");
                }
            }
            return baslerCameraInfo;
        }

        private List<LtsCameraInfoItem> GetUSBCameras()
        {
            List<LtsCameraInfoItem> usbCameraInfo = new List<LtsCameraInfoItem>();
            try
            {                
                var usbCameras = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                foreach (FilterInfo fItem in usbCameras)
                {
                    LtsCameraInfoItem camItem = new LtsCameraInfoItem(CheckCameraName(fItem.Name), fItem, LtsCameraTypeEnum.UsbWebCam);
                    // Devices whose AvailableResolutions is null are dropped. CheckCameraName has
                    // already counted their name, so a later device with the same name still gets
                    // a numbered suffix.
                    if (camItem.AvailableResolutions != null)
                    {
                        usbCameraInfo.Add(camItem);
                    }
                }                
            }
            catch (Exception ex)
            {
                USBCameraSearchStatus.UpdateStatus(CameraSearchStatus.SearchError, ex.Message != null ? ex.Message : "");
            }
            return usbCameraInfo;
        }

        /// <summary>
        /// Returns the name unchanged the first time it is seen and appends the occurrence number
        /// padded to two digits afterwards: three devices named Cam become Cam, Cam 02 and Cam 03.
        /// </summary>
        private string CheckCameraName(string origName)
        {
            string newName = origName;
            if(!CameraNames.ContainsKey(origName))
            {
                CameraNames.Add(origName, 1);
            }
            else
            {
                CameraNames[origName]++;
                newName = newName + " " + CameraNames[origName].ToString("00");
            }
            return newName;
        }
    }
}
