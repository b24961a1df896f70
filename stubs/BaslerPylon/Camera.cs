// Stand-in for the camera device and its stream grabber of the industrial camera SDK
// (Basler.Pylon). The camera is a folder of image files (see CameraFinder): once started, its grab
// thread plays the files in name order, looping, each scaled to the set Width and Height, at the
// set frame rate, and raises ImageGrabbed with the pixels as BGRA8packed. Each image is read once
// per grab and then kept, so a folder should hold a few images.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Basler.Pylon
{
    public enum GrabStrategy
    {
        OneByOne
    }

    public enum GrabLoop
    {
        ProvidedByStreamGrabber
    }

    public static class Configuration
    {
        public static void AcquireContinuous(object sender, EventArgs e)
        {
            ((Camera)sender).Parameters[PLCamera.AcquisitionMode].SetValue("Continuous");
        }

        public static void AcquireSingleFrame(object sender, EventArgs e)
        {
            ((Camera)sender).Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.SingleFrame);
        }
    }

    public class Camera : IDisposable
    {
        private const long SensorWidth = 1280;
        private const long SensorHeight = 720;
        private readonly ParameterCollection parameters = new ParameterCollection();
        private readonly StreamGrabber streamGrabber;

        public Camera(ICameraInfo cameraInfo)
        {
            Folder = cameraInfo[CameraInfoKey.FullName];
            streamGrabber = new StreamGrabber(this);
            parameters.Add(new IntegerParameter("WidthMax", SensorWidth, () => SensorWidth, SensorWidth));
            parameters.Add(new IntegerParameter("HeightMax", SensorHeight, () => SensorHeight, SensorHeight));
            parameters.Add(new IntegerParameter("Width", 16, () => SensorWidth - parameters[PLCamera.OffsetX].GetValue(), SensorWidth));
            parameters.Add(new IntegerParameter("Height", 16, () => SensorHeight - parameters[PLCamera.OffsetY].GetValue(), SensorHeight));
            parameters.Add(new IntegerParameter("OffsetX", 0, () => SensorWidth - parameters[PLCamera.Width].GetValue(), 0));
            parameters.Add(new IntegerParameter("OffsetY", 0, () => SensorHeight - parameters[PLCamera.Height].GetValue(), 0));
            parameters.Add(new FloatParameter("Gain", 0, 24, 0));
            parameters.Add(new FloatParameter("ExposureTime", 20, 10000000, 5000));
            parameters.Add(new FloatParameter("AutoExposureTimeLowerLimit", 20, 10000000, 20));
            parameters.Add(new FloatParameter("AutoExposureTimeUpperLimit", 20, 10000000, 100000));
            parameters.Add(new FloatParameter("AcquisitionFrameRate", 1, 200, 30));
            parameters.Add(new BooleanParameter("AcquisitionFrameRateEnable", false));
            parameters.Add(new EnumParameter("GainAuto", "Off", "Off", "Once", "Continuous"));
            parameters.Add(new EnumParameter("ExposureAuto", "Off", "Off", "Once", "Continuous"));
            parameters.Add(new EnumParameter("ExposureMode", "Timed", "Timed", "TriggerWidth"));
            parameters.Add(new EnumParameter("AcquisitionMode", "Continuous", "SingleFrame", "MultiFrame", "Continuous"));
        }

        public event EventHandler<EventArgs> CameraOpened;

        /// <summary>
        /// The folder whose image files are this camera's frames.
        /// </summary>
        internal string Folder { get; }

        public IParameterCollection Parameters => parameters;

        public IStreamGrabber StreamGrabber => streamGrabber;

        public bool IsOpen { get; private set; }

        public bool IsConnected => Directory.Exists(Folder);

        public Camera Open()
        {
            IsOpen = true;
            CameraOpened?.Invoke(this, EventArgs.Empty);
            return this;
        }

        public void Close()
        {
            streamGrabber.Stop();
            IsOpen = false;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// The time between frames: the set frame rate when its limit is enabled, and never less
        /// than the exposure time.
        /// </summary>
        internal double FramePeriodMilliseconds()
        {
            double period = ((BooleanParameter)parameters[PLCamera.AcquisitionFrameRateEnable]).Value ? 1000 / parameters[PLCamera.AcquisitionFrameRate].GetValue() : 0;
            return Math.Max(period, parameters[PLCamera.ExposureTime].GetValue() / 1000);
        }
    }

    public interface IStreamGrabber
    {
        event EventHandler<ImageGrabbedEventArgs> ImageGrabbed;
        void Start(GrabStrategy strategy, GrabLoop grabLoopType);
        void Start(long maxImages, GrabStrategy strategy, GrabLoop grabLoopType);
        void Stop();
    }

    public interface IGrabResult
    {
        bool IsValid { get; }
        object PixelData { get; }
        int Width { get; }
        int Height { get; }
    }

    public class ImageGrabbedEventArgs : EventArgs
    {
        public ImageGrabbedEventArgs(IGrabResult grabResult)
        {
            GrabResult = grabResult;
        }

        public IGrabResult GrabResult { get; }

        /// <summary>
        /// Grab results here are plain buffers that are not reused, so there is nothing to return.
        /// </summary>
        public void DisposeGrabResultIfClone()
        {
        }
    }

    internal class GrabResult : IGrabResult
    {
        public GrabResult(byte[] pixelData, int width, int height)
        {
            PixelData = pixelData;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// IsValid is always true in this stub, whereas in the SDK a grab that fails gives a result
        /// whose IsValid is false.
        /// </summary>
        public bool IsValid => true;
        public object PixelData { get; }
        public int Width { get; }
        public int Height { get; }
    }

    internal class StreamGrabber : IStreamGrabber
    {
        private static readonly string[] ImageExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };
        private readonly Camera camera;
        private Thread grabThread;
        private volatile bool stopRequested;

        public StreamGrabber(Camera camera)
        {
            this.camera = camera;
        }

        public event EventHandler<ImageGrabbedEventArgs> ImageGrabbed;

        public void Start(GrabStrategy strategy, GrabLoop grabLoopType)
        {
            Start(long.MaxValue, strategy, grabLoopType);
        }

        public void Start(long maxImages, GrabStrategy strategy, GrabLoop grabLoopType)
        {
            if (grabThread != null)
            {
                throw new InvalidOperationException("The stream grabber is already grabbing.");
            }
            stopRequested = false;
            int width = (int)camera.Parameters[PLCamera.Width].GetValue();
            int height = (int)camera.Parameters[PLCamera.Height].GetValue();
            grabThread = new Thread(() => Grab(maxImages, width, height)) { IsBackground = true, Name = "Stand-in grab loop" };
            grabThread.Start();
        }

        public void Stop()
        {
            stopRequested = true;
            if (grabThread != null && grabThread != Thread.CurrentThread)
            {
                grabThread.Join();
            }
            grabThread = null;
        }

        /// <summary>
        /// AcquisitionMode is never read, so SingleFrame still grabs until maxImages or Stop,
        /// unlike the device, which delivers one frame per start in that mode.
        /// </summary>
        private void Grab(long maxImages, int width, int height)
        {
            Stopwatch clock = Stopwatch.StartNew();
            double due = 0;
            long index = 0;
            var frames = new Dictionary<string, byte[]>();
            while (!stopRequested && index < maxImages)
            {
                string[] files = Directory.Exists(camera.Folder)
                    ? Directory.GetFiles(camera.Folder).Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal).ToArray()
                    : new string[0];
                if (files.Length == 0)
                {
                    Thread.Sleep(100);
                    continue;
                }
                string file = files[index % files.Length];
                if (!frames.TryGetValue(file, out byte[] pixels))
                {
                    pixels = ReadFrame(file, width, height);
                    frames.Add(file, pixels);
                }
                due += camera.FramePeriodMilliseconds();
                int wait = (int)(due - clock.Elapsed.TotalMilliseconds);
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
                if (stopRequested)
                {
                    break;
                }
                ImageGrabbed?.Invoke(this, new ImageGrabbedEventArgs(new GrabResult(pixels, width, height)));
                index++;
            }
        }

        /// <summary>
        /// OffsetX, OffsetY, Gain, ExposureTime and the auto modes never change the pixels. The
        /// whole file is scaled to Width by Height, while a device crops its sensor at the offset
        /// and its image brightness follows gain and exposure.
        /// </summary>
        private static byte[] ReadFrame(string file, int width, int height)
        {
            using (Image image = Image.FromFile(file))
            using (Bitmap frame = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(frame))
                {
                    graphics.DrawImage(image, 0, 0, width, height);
                }
                BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte[] pixels = new byte[width * height * 4];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * width * 4, width * 4);
                }
                frame.UnlockBits(data);
                return pixels;
            }
        }
    }
}
