/*
 * Wraps a Basler camera, reached through the pylon library, as an LtsCamera that streams frames.
 * StartCamera calls OpenCamera, which creates the device, hooks OnImageGrabbed, opens it and sets
 * region, offsets, gain, exposure and frame rate before continuous grabbing starts. Each grabbed
 * image is copied into an LtsPixelData buffer and converted into a BGRA bitmap, and both are
 * handed to OnNewFrame. ChangeFPS must run before ChangeSPS because the frame skip count is
 * derived from FPS. StopCamera unhooks, closes and releases the device so a later start builds a
 * fresh one.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace LaserTrainingSystem;

using System;
using Basler.Pylon;

public class LtsBaslerCamera : LtsCamera, ILtsCamera
{
    
    #region Constructors
    /// <summary>
    /// Reused for every frame to turn the grab result into BGRA pixels.
    /// </summary>
    private PixelDataConverter converter = new PixelDataConverter();
    public LtsBaslerCamera(LtsCameraInfoItem CameraObject, LtsCameraResolution cameraResolution) : base(CameraObject, cameraResolution)
    {
        VCD_Stats = new LtsStats();
    }
    
    public LtsStats VCD_Stats {get; set; }
    #endregion
    #region InterfaceMembers

    public override void ChangeGain(double gain)
    {
        if(this.CameraDevice.IsConnected)
            this.CameraDevice.Parameters[PLCamera.Gain].SetValue(gain);
    }
    #endregion
    #region Properties

    public Basler.Pylon.Camera CameraDevice { get; set; }

    public string Model { get; set; }
    #endregion


    #region Methods
    /// <summary>
    /// FrameID is reset, and exceptions are rethrown with a "StartCamera" prefix and the original
    /// kept as inner exception. The grab loop runs on a thread owned by the stream grabber, so
    /// OnImageGrabbed is called on that thread, not the caller's.
    /// </summary>
    public bool StartCamera()
    {
        try
        {
            FrameID = 0;
            if (OpenCamera())
            {
                Configuration.AcquireContinuous(this.CameraDevice, null);
                this.CameraDevice.StreamGrabber.Start(GrabStrategy.OneByOne, GrabLoop.ProvidedByStreamGrabber);
                return true;
            }
            else return false;
        }
        catch (Exception ex)
        {
            throw new Exception("StartCamera:\r\n" + ex.Message, ex);
        }
    }
    
    public bool DetectLaser { get=>mDetectLaser; set=> mDetectLaser = value; }
    private bool mDetectLaser = false;
    public int DetectionSensitivity { get; set; } = 2000000;
    /// <summary>
    /// Any existing device is released first, so calling this again replaces the camera rather than
    /// adding a second handler to it.
    /// </summary>
    bool OpenCamera()
    {
        if (CameraDevice != null)
        {
            DestroyCamera();
        }
        try
        {
            CameraDevice = new Camera(this.SelectedCamera.CameraObject as ICameraInfo);
            // Both handlers are attached before Open so the CameraOpened configuration runs during
            // Open itself.
            CameraDevice.CameraOpened += Configuration.AcquireContinuous;
            CameraDevice.StreamGrabber.ImageGrabbed += OnImageGrabbed;
           
            CameraDevice.Open();
           
            // Width and height are set before the offsets are reset and their maxima read, since
            // the offset range depends on the region size.
            CameraDevice.Parameters[PLCamera.Width].SetValue(Resolution.Width, IntegerValueCorrection.Nearest);
            CameraDevice.Parameters[PLCamera.Height].SetValue(Resolution.Height, IntegerValueCorrection.Nearest);
            CameraDevice.Parameters[PLCamera.OffsetX].TrySetToMinimum();
            CameraDevice.Parameters[PLCamera.OffsetY].TrySetToMinimum();
           
            MaxOffsetX = CameraDevice.Parameters[PLCamera.OffsetX].GetMaximum();
            MaxOffsetY = CameraDevice.Parameters[PLCamera.OffsetY].GetMaximum();
            AlignYTop = 0;
            // Integer division on the maxima, e.g. MaxOffsetY 481 gives AlignYMiddle 240.
            AlignYMiddle = MaxOffsetY / 2;
            AlignYBottom = MaxOffsetY;
            AlignXLeft = 0;
            AlignXCenter = MaxOffsetX / 2;
            AlignXRight = MaxOffsetX;
            CameraDevice.Parameters[(ParameterListEnum)PLCamera.GainAuto].TrySetValue(PLCamera.GainAuto.Off);
            CameraDevice.Parameters[PLCamera.Gain].SetValue(LtsParameters.GetParam(AppParametersEnum.CameraGain).ValueInt());
            CameraDevice.Parameters[(ParameterListEnum)PLCamera.ExposureMode].SetValue(PLCamera.ExposureMode.Timed);

            // For these models exposure follows the frame rate through ChangeFPS, and SPS and
            // alignment come from stored app parameters. Other models get a fixed exposure with
            // the auto limits pinned to it.
            if (SelectedCamera.CameraModel.ToUpper() == "DAA1280-54UM" || 
                SelectedCamera.CameraModel.ToUpper() == "A2A1920-160UMBAS" || 
                SelectedCamera.CameraModel.ToUpper() == "DAA1920-160UM")
            {
                CameraDevice.Parameters[PLCamera.AcquisitionFrameRate].SetValue(100);
                CameraDevice.Parameters[(ParameterListEnum)PLCamera.ExposureAuto].SetValue(PLCamera.ExposureAuto.Off);
                ChangeFPS(Resolution.FPS);
                int sps = LtsParameters.GetParam(AppParametersEnum.FullAuto).ValueInt();
                ChangeSPS(sps);
                ChangeAlignX(LtsParameters.GetParam(AppParametersEnum.CameraOffsetX).ValueInt());
                ChangeAlignY(LtsParameters.GetParam(AppParametersEnum.CameraOffsetY).ValueInt());

            }
            else
            {
                CameraDevice.Parameters[(ParameterListEnum)PLCamera.ExposureAuto].SetValue(PLCamera.ExposureAuto.Off);
                CameraDevice.Parameters[PLCamera.ExposureTime].SetValue(Resolution.ExposureTime);
                CameraDevice.Parameters[PLCamera.AutoExposureTimeLowerLimit].SetValue(Resolution.ExposureTime);
                CameraDevice.Parameters[PLCamera.AutoExposureTimeUpperLimit].SetValue(Resolution.ExposureTime);
                // The frame rate is written only if the camera accepts enabling it, so cameras
                // without that feature keep their default rate.
                if (CameraDevice.Parameters[PLCamera.AcquisitionFrameRateEnable].TrySetValue(true))
                {
                    CameraDevice.Parameters[PLCamera.AcquisitionFrameRate].SetValue(Resolution.FPS);
                }
            }
            return true;
        }
        catch (Exception ex)
        {
            throw new Exception("Open Camera:\r\n" + ex.Message, ex);
        }
    }

    /// <summary>
    /// Index 0, 1 and 2 pick left, center and right; any other index leaves OffsetX unchanged.
    /// ChangeAlignY follows the same scheme for top, middle and bottom.
    /// </summary>
    public void ChangeAlignX(int index)
    {
        if (index == 0)
            CameraDevice.Parameters[PLCamera.OffsetX].SetValue(AlignXLeft);
        else if (index == 1)
            CameraDevice.Parameters[PLCamera.OffsetX].SetValue(AlignXCenter);
        else if (index == 2)
            CameraDevice.Parameters[PLCamera.OffsetX].SetValue(AlignXRight);
    }

    public void ChangeAlignY(int index)
    {
        if (index == 0)
            CameraDevice.Parameters[PLCamera.OffsetY].SetValue(AlignYTop);
        else if (index == 1)
            CameraDevice.Parameters[PLCamera.OffsetY].SetValue(AlignYMiddle);
        else if (index == 2)
            CameraDevice.Parameters[PLCamera.OffsetY].SetValue(AlignYBottom);
    }
    /// <summary>
    /// Does nothing unless the device exists and is open, so FPS keeps its previous value in that
    /// case.
    /// </summary>
    public override void ChangeFPS(int fps)
    {
        if (CameraDevice != null && CameraDevice.IsOpen)
        {
            double exposure = 25000;
            switch(fps)
            {
                case 20:
                    exposure = 50000;
                    break;
                case 30:
                    exposure = 33300;
                    break;
                case 40:
                    exposure = 25000;
                    break;
                case 50:
                    exposure = 19980;
                    break;
                case 60:
                    exposure = 16650;
                    break;
                default:
                    exposure =  ((1000 / fps)  * 1000);
                    break;
            
            }
            // Integer arithmetic gives the exposure in microseconds, e.g. fps 30 gives 1000/30 =
            // 33, then 33000. An fps of 0 throws DivideByZeroException.
            exposure =  ((1000 / fps)  * 1000);
            CameraDevice.Parameters[PLCamera.ExposureTime].SetValue(exposure);
            FPS = fps;
        }
    }

    /// <summary>
    /// An sps of -1 sets two frames to skip and a rapid-fire limit of 40. Any other value uses a
    /// limit of 10 and skips FPS / sps frames, e.g. FPS 60 and sps 5 give 12. An sps of 0 throws
    /// DivideByZeroException.
    /// </summary>
    public override void ChangeSPS(int sps)
    {
        SPS = sps;
        RapidFireLimit = 10;
        if(sps == -1)
        {
            LtsGlobal.FramesToAvoid = 2;
            RapidFireLimit = 40;
        }
        else
        {
            LtsGlobal.FramesToAvoid = FPS / sps;
        }
    }
    void OnImageGrabbed(Object sender, ImageGrabbedEventArgs e)
    {
        try
        {
            IGrabResult grabResult = e.GrabResult;
            if (grabResult.IsValid)
            {
         
                var buffer = grabResult.PixelData;
                // The pixels are copied because the grab result is disposed in finally, so
                // LtsPixelData must own its own buffer.
                var clone = new byte[((byte[])buffer).Length];
                Array.Copy((byte[])buffer, clone, ((byte[])buffer).Length);
                var pixelData = new LtsPixelData(clone, grabResult.Width, grabResult.Height);
                using (Bitmap bitmap = new Bitmap(grabResult.Width, grabResult.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {

                    // Lock the bitmap's bits.  
                    BitmapData bmpData =
                        bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                            ImageLockMode.ReadWrite, bitmap.PixelFormat);

                    // Get the address of the first line.
                    IntPtr ptr = bmpData.Scan0;

                    converter.OutputPixelFormat = PixelType.BGRA8packed;
                    // The converter writes straight into the locked bitmap memory, sized as stride
                    // times height.
                    converter.Convert(ptr, (bmpData.Stride * bitmap.Height), e.GrabResult);
                    bitmap.UnlockBits(bmpData);

                    // The bitmap is disposed when the using block ends, so handlers of OnNewFrame
                    // must copy it if they keep it.
                    OnNewFrame(bitmap, pixelData);
                }
            }
        }
        catch (Exception ex)
        {
            // Errors are only logged, so a failing frame is dropped and grabbing continues.
            ShowException(ex);
        }
        finally
        {
            // Dispose the grab result if needed for returning it to the grab loop thread.
            e.DisposeGrabResultIfClone();
        }
    }
    
    /// <summary>
    /// Returns false when there is no device or it is closed, otherwise whether AcquisitionMode can
    /// take SingleFrame.
    /// </summary>
    public bool IsSingleShotSupported()
    {
        if (CameraDevice == null)
        {
            return false;
        }
        if (!this.CameraDevice.IsOpen)
        {
            return false;
        }
        return this.CameraDevice.Parameters[PLCamera.AcquisitionMode].CanSetValue(PLCamera.AcquisitionMode.SingleFrame);
    }
    #endregion
    public override void DisplayCameraSettings()
    {
    }
    public bool StopCamera()
    {
        try
        {
            if (CameraDevice != null)
            {
                // The handler is removed before stopping so no frame reaches it while the device
                // is being closed.
                CameraDevice.StreamGrabber.ImageGrabbed -= OnImageGrabbed;
                CameraDevice.StreamGrabber.Stop();
               
                CameraDevice.Close();
                CameraDevice.Dispose();
                // Setting null lets OpenCamera and IsSingleShotSupported see that no device is
                // present.
                CameraDevice = null;
            }

            mStopWatch.Stop();
            return true;
        }
        catch (Exception ex)
        {
            // The original exception is kept as the inner exception.
            throw new Exception("Destroy Camera:\r\n" + ex.Message, ex);
        }
    }

    /// <summary>
    /// Configures single-frame acquisition and starts the grabber for exactly one image; errors are
    /// logged, not thrown.
    /// </summary>
    private void OneShot()
    {
        try
        {
            Configuration.AcquireSingleFrame(CameraDevice, null);
            CameraDevice.StreamGrabber.Start(1, GrabStrategy.OneByOne, GrabLoop.ProvidedByStreamGrabber);
        }
        catch (Exception exception)
        {
            ShowException(exception);
        }
    }

    /// <summary>
    /// Same as StartCamera's grab setup without opening the device, with errors logged instead of
    /// thrown.
    /// </summary>
    private void ContinuousShot()
    {
        try
        {
            Configuration.AcquireContinuous(CameraDevice, null);
            CameraDevice.StreamGrabber.Start(GrabStrategy.OneByOne, GrabLoop.ProvidedByStreamGrabber);
        }
        catch (Exception exception)
        {
            ShowException(exception);
        }
    }

    /// <summary>
    /// Logs the message with a "Basler camera: " prefix and does not rethrow.
    /// </summary>
    private void ShowException(Exception exception)
    {
        LtsErrorLog.LogError("Basler camera: " + exception.Message);
    }

    private void UpdateDeviceList()
    {
        try
        {
            foreach (var cameraInfo in CameraFinder.Enumerate())
            {
            }
        }
        catch (Exception exception)
        {
            ShowException(exception);
        }
    }
}
