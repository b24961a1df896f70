// Stand-in for the video source types of the USB webcam capture library (Accord.Video):
// IVideoSource, NewFrameEventHandler, NewFrameEventArgs and AsyncVideoSource, which hands the
// frames of a nested source on to its own thread and raises NewFrame there, skipping frames that
// arrive while the previous one is still being handled.
using System;
using System.Drawing;
using System.Threading;

namespace Accord.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; }
    }

    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;
        bool IsRunning { get; }
        void Start();
        void SignalToStop();
        void WaitForStop();
        void Stop();
    }

    public class AsyncVideoSource : IVideoSource
    {
        private readonly IVideoSource nestedVideoSource;
        private readonly AutoResetEvent frameReady = new AutoResetEvent(false);
        private readonly object sync = new object();
        private Bitmap pendingFrame;
        private Thread thread;
        private volatile bool stopRequested;

        public AsyncVideoSource(IVideoSource nestedVideoSource)
        {
            this.nestedVideoSource = nestedVideoSource;
        }

        public event NewFrameEventHandler NewFrame;

        public bool IsRunning => nestedVideoSource.IsRunning || (thread != null && thread.IsAlive);

        public void Start()
        {
            if (IsRunning)
            {
                return;
            }
            stopRequested = false;
            thread = new Thread(WorkerThread) { IsBackground = true, Name = "Stand-in async video source" };
            thread.Start();
            nestedVideoSource.NewFrame += nestedVideoSource_NewFrame;
            nestedVideoSource.Start();
        }

        public void SignalToStop()
        {
            nestedVideoSource.SignalToStop();
            stopRequested = true;
            frameReady.Set();
        }

        public void WaitForStop()
        {
            nestedVideoSource.WaitForStop();
            Free();
        }

        public void Stop()
        {
            nestedVideoSource.Stop();
            Free();
        }

        private void Free()
        {
            stopRequested = true;
            frameReady.Set();
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
            thread = null;
            nestedVideoSource.NewFrame -= nestedVideoSource_NewFrame;
        }

        private void nestedVideoSource_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            lock (sync)
            {
                // Drops a frame while another still waits to be taken, unlike Accord's
                // AsyncVideoSource, which drops only when SkipFramesIfBusy is set and by default
                // makes the nested source wait.
                if (pendingFrame != null)
                {
                    return;
                }
                pendingFrame = (Bitmap)eventArgs.Frame.Clone();
            }
            frameReady.Set();
        }

        private void WorkerThread()
        {
            while (true)
            {
                frameReady.WaitOne();
                Bitmap frame;
                lock (sync)
                {
                    frame = pendingFrame;
                    pendingFrame = null;
                }
                if (stopRequested)
                {
                    frame?.Dispose();
                    return;
                }
                if (frame != null)
                {
                    using (frame)
                    {
                        NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
                    }
                }
            }
        }
    }
}
