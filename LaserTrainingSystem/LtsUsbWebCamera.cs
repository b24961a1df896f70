/*
 * Drives a USB camera through Accord's DirectShow VideoCaptureDevice, wrapped in an
 * AsyncVideoSource so frames arrive on another thread. StartCamera repeatedly opens the source and
 * waits for the base class to report a first frame. Each frame is cloned and handed to the base
 * OnNewFrame, which does detection and statistics. StopCamera and DestroyCamera detach the handler
 * and stop the source. UpdateColorMap separately copies a frame's raw pixel bytes into a reusable
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Accord.Video;
using Accord.Video.DirectShow;

namespace LaserTrainingSystem
{
    public class LtsUsbWebCamera : LtsCamera, ILtsCamera
    {
        //EVENT STATS
        public LtsStats VCD_Stats { get; set; }

        //COLOR MAP
        private byte[,] mColorMapSchema;
        private byte[] mColorMapSchema1D;
        private bool mDetectLaser;
        private bool mUpdateColorMap;



        VideoCaptureDevice _VCD;
        public bool DetectLaser
        {
            get
            {
                return mDetectLaser;
            }
            set
            {
                mDetectLaser = value;
            }
        }

        public AsyncVideoSource CameraDevice { get; set; }
        /// <summary>
        /// Returns false until a device has been created by OpenCamera or OpenVideoSource.
        /// </summary>
        public bool IsRunning { get
            {
                if (_VCD == null)
                    return false;
                return _VCD.IsRunning;
            }   }

        long hitID = 0;
        int CheckCounter = 0;

        Stopwatch mStopWatchDetection = new Stopwatch();
        // Shot detection sensitivity
        public int DetectionSensitivity { get; set; } = 2000000;
        Dictionary<Bitmap, byte[]> bitmapsDetected = new Dictionary<Bitmap, byte[]>();



        public LtsUsbWebCamera(LtsCameraInfoItem CameraObject, LtsCameraResolution cameraResolution) : base(CameraObject, cameraResolution)
        {
            VCD_Stats = new LtsStats();

        }
        /// <summary>
        /// The casts truncate toward zero, so 10.9 becomes 10.
        /// </summary>
        public void SetDetectionArea(float xStart, float xEnd, float yStart, float yEnd)
        {
            SetDetectionArea((int)xStart, (int)xEnd, (int)yStart, (int)yEnd);
        }

        public void SetCameraProperty()
        {
            int setting;
            CameraControlFlags controlFlags;
            _VCD.GetCameraProperty(CameraControlProperty.Exposure, out setting, out controlFlags);
        }


        public override void DisplayCameraSettings()
        {
            _VCD.DisplayPropertyPage(IntPtr.Zero);
        }

        /// <summary>
        /// Creates and configures the device without starting capture or attaching the frame
        /// handler; StartCamera builds its own device regardless.
        /// </summary>
        public bool OpenCamera()
        {
            try
            {
                _VCD = null;
                _VCD = new VideoCaptureDevice((SelectedCamera.CameraObject as FilterInfo).MonikerString);
                _VCD.VideoResolution = (Resolution.VideoResolution as VideoCapabilities);

                VCD_Stats.ResetStats();
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Open Camera:\r\n" + ex.Message, ex);
                
            }
            
        }

        private bool OpenVideoSource()
        {

            // Closing first detaches the handler from any previous source, so frames are not
            // delivered twice.
            CloseVideoSource();


            _VCD = null;
            _VCD = new VideoCaptureDevice((SelectedCamera.CameraObject as FilterInfo).MonikerString);
            _VCD.VideoResolution = (Resolution.VideoResolution as VideoCapabilities);

            VCD_Stats.ResetStats();

            // Setting FrameID to 0 makes the next OnNewFrame run its first-frame setup again.
            FrameID = 0;
            mFrameCounter = 0;
            mLastHitFrameID = 0;

            CameraDevice = new AsyncVideoSource(_VCD);
            CameraDevice.NewFrame += new NewFrameEventHandler(AsyncVCD_NewFrame);
            // start the video source
            CameraDevice.Start();
            return CameraDevice.IsRunning;

        }

        /// <summary>
        /// Makes up to five attempts, each reopening the source and waiting one second for
        /// FramesFired, which the base class sets on the first frame. A camera that delivers
        /// nothing gives false after about five seconds.
        /// </summary>
        public bool StartCamera()
        {

            bool CameraRunning = false;
            for (int i = 0; !CameraRunning && i < 5; i++)
            {
                OpenVideoSource();
                System.Threading.Thread.Sleep(1000);
                if (FramesFired)
                    CameraRunning = true;
            }

            return CameraRunning;
        }

        public bool StopCamera()
        {
            try
            {

                return CloseVideoSource();

            }
            catch (Exception ex)
            {
                throw new Exception("StopCameraException\r\n" + ex.Message);
            }
        }
        /// <summary>
        /// The handler is removed before stopping, so no new frame reaches OnNewFrame during
        /// shutdown; the short sleep gives a frame already in progress time to finish. Removal with
        /// a new delegate works because delegates compare by target and method.
        /// </summary>
        private bool CloseVideoSource()
        {
            if (CameraDevice != null)
            {
                CameraDevice.NewFrame -= new NewFrameEventHandler(AsyncVCD_NewFrame);
                System.Threading.Thread.Sleep(100);

                CameraDevice.SignalToStop();

                // wait for it to stop, which should be almost instant
                CameraDevice.WaitForStop();

                if (CameraDevice.IsRunning)
                {
                    CameraDevice.Stop();
                }

                // If the source is still running, false is returned and CameraDevice is kept, so a
                // later call can retry.
                if (CameraDevice.IsRunning)
                    return false;

                mStopWatch.Stop();
                CameraDevice = null;
                // Cleared so the next StartCamera waits for a fresh frame rather than seeing the
                // old flag.
                FramesFired = false;
                return true;
            }

            return true;
        }

        public override void DestroyCamera()
        {
            try
            {
                CloseVideoSource();
                CameraDevice = null;
            }
            catch (Exception ex)
            {
                throw new Exception("Destroy Camera:\r\n" + ex.Message, ex);
            }
        }






		private void AsyncVCD_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {

           // The source's frame is cloned so the base class works on a bitmap this class controls.
           // This clone is disposed once OnNewFrame returns, and OnNewFrame clones again for what
           // it publishes.
           using (Bitmap bmpMv = (Bitmap)eventArgs.Frame.Clone())
            {
                OnNewFrame(bmpMv,null);
            }

        }







        /// <summary>
        /// Update ColorMap for laser hit detection
        /// </summary>
        /// <param name="image"></param>
        public void UpdateColorMap(Bitmap image)
        {
            if (image == null)
                return;

            Stopwatch SW = new Stopwatch();
            SW.Start();
            try
            {
                using (Bitmap frame = (Bitmap)image.Clone())
                {
                    Rectangle rect = new Rectangle(0, 0, frame.Width, frame.Height);
                    BitmapData srcData = frame.LockBits(
                                    rect,
                                    ImageLockMode.ReadOnly,
                                    frame.PixelFormat);

                    IntPtr ptr = srcData.Scan0;
                    // Rows may be padded, so the copy takes Stride × Height; for a 640×480 24-bit
                    // image with stride 1920, that is 921600 bytes.
                    int bytes = srcData.Stride * frame.Height;

                    // The buffer is reused when it is big enough, so after a smaller frame its
                    // tail still holds bytes from an earlier one.
                    if (mColorMapSchema1D == null || mColorMapSchema1D.Length < bytes)
                        mColorMapSchema1D = new byte[bytes];

                    Marshal.Copy(ptr, mColorMapSchema1D, 0, bytes);
                }
                SW.Stop();
                // Only successful copies are timed into VCD_Stats; failures are rethrown, wrapped
                // with the original as the inner exception.
                VCD_Stats.UpdateColorMap(SW.Elapsed.TotalMilliseconds);
            }
            catch (Exception ex)
            {
                throw new Exception("LaserDetectionError: " + ex.Message, ex);
            }
        }

    public override void ChangeGain(double gain)
        {
        }
    }
}
