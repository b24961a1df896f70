/*
 * Wraps WebClient to download a URL to a file in the background and turns its events into four of
 * its own: started (once, with the total length), progress percent, completed or cancelled.
 * DownloadFileAsync creates a fresh client on every call and keeps it in mClient, so StopDownload
 * only cancels the most recent download. The completion handler disposes the client that raised it
 * and clears Working. DownloadFileBytes is separate: a blocking one-shot fetch into memory with
 * its own short-lived client.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace AlraDor
{
    /// <summary>
    /// HTTP file downloader. One file download runs at a time; its events are raised on the
    /// thread that started it (the UI thread for forms).
    /// </summary>
    public class HiFileDownloader
    {
        /// <summary>
        /// Client of the latest DownloadFileAsync call; StopDownload does nothing while it is still
        /// null.
        /// </summary>
        private WebClient mClient;
        /// <summary>
        /// Set by the first progress report of a download so the started event fires once per
        /// download.
        /// </summary>
        private bool mStarted;

        /// <summary>
        /// True from the start of DownloadFileAsync until the completion handler runs, whether the
        /// download finished, failed or was cancelled.
        /// </summary>
        public bool Working { get; private set; }

        public event EventHandler<DownloadProgressEventArgs> OnDownloadProgressChangedEvent;
        public event EventHandler<AsyncCompletedEventArgs> OnDownloadCompletedEvent;
        public event EventHandler<EventArgs> OnDownloadCanceledEvent;
        public event EventHandler<DownloadStartedEventArgs> OnDownloadStartedEvent;

        public void DownloadFileAsync(string url, string targetFile)
        {
            mClient = new WebClient();
            mClient.DownloadProgressChanged += Client_DownloadProgressChanged;
            mClient.DownloadFileCompleted += Client_DownloadFileCompleted;
            // Reset before starting so each new download raises its own started event.
            mStarted = false;
            Working = true;
            mClient.DownloadFileAsync(new Uri(url), targetFile);
        }

        public byte[] DownloadFileBytes(string url)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadData(url);
            }
        }

        public void StopDownload()
        {
            // A cancelled download still ends in Client_DownloadFileCompleted, with e.Cancelled
            // set, which raises the cancel event instead of the completed one.
            mClient?.CancelAsync();
        }

        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The started event rides on the first progress report, since that is where WebClient
            // first supplies the total size.
            if (!mStarted)
            {
                mStarted = true;
                OnDownloadStartedEvent?.Invoke(this, new DownloadStartedEventArgs(e.TotalBytesToReceive));
            }
            // ProgressPercentage is an int from 0 to 100, widened to double here.
            OnDownloadProgressChangedEvent?.Invoke(this, new DownloadProgressEventArgs(e.ProgressPercentage));
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            Working = false;
            ((WebClient)sender).Dispose();

            // A failed download is not cancelled, so it also reaches OnDownloadCompletedEvent,
            // with the exception in e.Error.
            if (e.Cancelled)
                OnDownloadCanceledEvent?.Invoke(this, EventArgs.Empty);
            else
                OnDownloadCompletedEvent?.Invoke(this, e);
        }
    }

    public class DownloadProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Percent, 0 to 100.
        /// </summary>
        public double Progress { get; }

        public DownloadProgressEventArgs(double progress)
        {
            Progress = progress;
        }
    }

    public class DownloadStartedEventArgs : EventArgs
    {
        /// <summary>
        /// Bytes to receive, -1 when the server sends no length.
        /// </summary>
        public long FileLength { get; }

        public DownloadStartedEventArgs(long fileLength)
        {
            FileLength = fileLength;
        }
    }
}
