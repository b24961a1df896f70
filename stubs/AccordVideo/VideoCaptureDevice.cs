// Stand-in for the DirectShow webcam access of the USB webcam capture library
// (Accord.Video.DirectShow). Each folder named in the WEBCAM_STANDIN_FOLDERS setting (an
// environment variable, folders separated by the path separator) is one webcam; its moniker is the
// folder. A started device plays the image files of its folder in name order, looping, scaled to
// the selected frame size, at the selected frame rate, from its own thread. Each image is read once
// per capture and then kept, so a folder should hold a few images.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Accord.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; }

        public string MonikerString { get; }
    }

    public class FilterInfoCollection : ReadOnlyCollectionBase
    {
        public const string FoldersSetting = "WEBCAM_STANDIN_FOLDERS";

        public FilterInfoCollection(Guid category)
        {
            string folders = Environment.GetEnvironmentVariable(FoldersSetting);
            if (category != FilterCategory.VideoInputDevice || folders == null)
            {
                return;
            }
            foreach (string folder in folders.Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string path = Path.GetFullPath(folder);
                InnerList.Add(new FilterInfo("Webcam (" + Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar)) + ")", path));
            }
        }
    }

    public class VideoCapabilities
    {
        internal VideoCapabilities(int width, int height, int maximumFrameRate)
        {
            FrameSize = new Size(width, height);
            MaximumFrameRate = maximumFrameRate;
        }

        public Size FrameSize { get; }

        public int MaximumFrameRate { get; }
    }

    public enum CameraControlProperty
    {
        Exposure
    }

    public enum CameraControlFlags
    {
        None,
        Auto,
        Manual
    }

    public class VideoCaptureDevice : IVideoSource
    {
        private static readonly string[] ImageExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };
        private readonly string deviceMoniker;
        private Thread thread;
        private volatile bool stopRequested;

        public VideoCaptureDevice(string deviceMoniker)
        {
            this.deviceMoniker = deviceMoniker;
            // A fixed list for every folder, unlike Accord.Video.DirectShow, which reads the
            // capabilities the device reports.
            VideoCapabilities = new[]
            {
                new VideoCapabilities(1920, 1080, 30),
                new VideoCapabilities(1280, 720, 60),
                new VideoCapabilities(640, 480, 60)
            };
        }

        public event NewFrameEventHandler NewFrame;

        public VideoCapabilities[] VideoCapabilities { get; }

        /// <summary>
        /// The frame size and rate to capture with; when none is set the first capability is used.
        /// </summary>
        public VideoCapabilities VideoResolution { get; set; }

        public bool IsRunning => thread != null && thread.IsAlive;

        /// <summary>
        /// Exposure is reported in the log2-seconds unit of the camera control: -5 is 1/32 s.
        /// </summary>
        public bool GetCameraProperty(CameraControlProperty property, out int value, out CameraControlFlags controlFlags)
        {
            // Always gives -5, Manual and true for any property, unlike Accord.Video.DirectShow,
            // which reads them from the camera's control interface.
            value = -5;
            controlFlags = CameraControlFlags.Manual;
            return true;
        }

        /// <summary>
        /// Ignores parentWindow and shows a plain dialog, unlike Accord.Video.DirectShow, which
        /// opens the device's own property page.
        /// </summary>
        public void DisplayPropertyPage(IntPtr parentWindow)
        {
            VideoCapabilities resolution = VideoResolution ?? VideoCapabilities[0];
            using (Form form = new Form())
            {
                form.Text = "Webcam properties";
                form.ClientSize = new Size(400, 60);
                form.Controls.Add(new Label { Dock = DockStyle.Fill, Text = deviceMoniker + "\r\n" + resolution.FrameSize.Width + "x" + resolution.FrameSize.Height + "; " + resolution.MaximumFrameRate + " fps" });
                form.ShowDialog();
            }
        }

        public void Start()
        {
            if (IsRunning)
            {
                return;
            }
            stopRequested = false;
            VideoCapabilities resolution = VideoResolution ?? VideoCapabilities[0];
            thread = new Thread(() => Capture(resolution)) { IsBackground = true, Name = "Stand-in webcam" };
            thread.Start();
        }

        public void SignalToStop()
        {
            stopRequested = true;
        }

        public void WaitForStop()
        {
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
            thread = null;
        }

        public void Stop()
        {
            SignalToStop();
            WaitForStop();
        }

        private void Capture(VideoCapabilities resolution)
        {
            Stopwatch clock = Stopwatch.StartNew();
            double due = 0;
            long index = 0;
            var frames = new Dictionary<string, Bitmap>();
            while (!stopRequested)
            {
                string[] files = Directory.Exists(deviceMoniker)
                    ? Directory.GetFiles(deviceMoniker).Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal).ToArray()
                    : new string[0];
                if (files.Length == 0)
                {
                    Thread.Sleep(100);
                    continue;
                }
                string file = files[index % files.Length];
                if (!frames.TryGetValue(file, out Bitmap frame))
                {
                    frame = new Bitmap(resolution.FrameSize.Width, resolution.FrameSize.Height, PixelFormat.Format24bppRgb);
                    using (Image image = Image.FromFile(file))
                    using (Graphics graphics = Graphics.FromImage(frame))
                    {
                        graphics.DrawImage(image, 0, 0, frame.Width, frame.Height);
                    }
                    frames.Add(file, frame);
                }
                due += 1000.0 / resolution.MaximumFrameRate;
                int wait = (int)(due - clock.Elapsed.TotalMilliseconds);
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
                if (stopRequested)
                {
                    break;
                }
                // Passes the same cached bitmap each time its file comes round and disposes it
                // only when capture ends, unlike Accord.Video.DirectShow, which disposes each
                // frame after the event.
                NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
                index++;
            }
            foreach (Bitmap frame in frames.Values)
            {
                frame.Dispose();
            }
        }
    }
}
