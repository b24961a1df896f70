/*
 * Shows the progress of one update download and closes itself when the download completes, fails
 * or is cancelled. On Shown it subscribes to the three events of
 * HiSystemManager.Hi_FileDownloaderHT, builds the target path in the temporary folder and starts
 * the asynchronous download, and progress events then move the bar and percent label. Every way
 * out goes through Close, and FormClosing stops a download still running and removes the three
 * handlers. The caller reads Success and DownloadedFilePath once the form has closed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using AlraDor;
using LaserTrainingSystem;

namespace VirtualShootingRange
{
    /// <summary>
    /// Downloads the program update into the temporary folder. Success is set only when the
    /// download completed; closing the form cancels a running download.
    /// </summary>
    public partial class frmUpdateDownload : Form
    {
        private string mDownloadLink;

        public string DownloadedFilePath { get; private set; } = string.Empty;

        public bool Success { get; private set; }

        public frmUpdateDownload(string downloadLink)
        {
            InitializeComponent();
            mDownloadLink = downloadLink;
        }

        private void frmUpdateDownload_Shown(object sender, EventArgs e)
        {
            // Added here and removed in FormClosing, so the handlers stay attached only while the
            // form is open.
            HiSystemManager.Hi_FileDownloaderHT.OnDownloadProgressChangedEvent += Hi_FileDownloaderHT_OnDownloadProgressChangedEvent;
            HiSystemManager.Hi_FileDownloaderHT.OnDownloadCompletedEvent += Hi_FileDownloaderHT_OnDownloadCompletedEvent;
            HiSystemManager.Hi_FileDownloaderHT.OnDownloadCanceledEvent += Hi_FileDownloaderHT_OnDownloadCanceledEvent;
            try
            {
                // The installer keeps the file name of the link, so it can be started as it is.
                DownloadedFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(mDownloadLink).LocalPath));
                lblStatus.Text = "Downloading " + Path.GetFileName(DownloadedFilePath) + " ...";
                HiSystemManager.Hi_FileDownloaderHT.DownloadFileAsync(mDownloadLink, DownloadedFilePath);
            }
            catch (Exception ex)
            {
                LtsErrorLog.LogError("Update Download: " + ex.Message);
                // Close still runs FormClosing, which removes the handlers just added, and Success
                // stays false.
                Close();
            }
        }

        private void Hi_FileDownloaderHT_OnDownloadProgressChangedEvent(object sender, DownloadProgressEventArgs e)
        {
            // The value is cut to an integer and must lie in the bar's range, 0 to 100 by default,
            // or the setter throws; the label shows Progress as given.
            progressBar.Value = (int)e.Progress;
            lblPct.Text = $"{e.Progress}%";
        }

        private void Hi_FileDownloaderHT_OnDownloadCompletedEvent(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                LtsErrorLog.LogError("Update Download: " + e.Error.Message);
            }
            // Set before Close so the caller sees the result once the form has closed.
            Success = (e.Error == null);
            Close();
        }

        private void Hi_FileDownloaderHT_OnDownloadCanceledEvent(object sender, EventArgs e)
        {
            Close();
        }

        private void frmUpdateDownload_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the user closes the form during a download, the download is stopped here, so
            // the transfer does not outlive the form.
            if (HiSystemManager.Hi_FileDownloaderHT.Working)
            {
                HiSystemManager.Hi_FileDownloaderHT.StopDownload();
            }
            HiSystemManager.Hi_FileDownloaderHT.OnDownloadProgressChangedEvent -= Hi_FileDownloaderHT_OnDownloadProgressChangedEvent;
            HiSystemManager.Hi_FileDownloaderHT.OnDownloadCompletedEvent -= Hi_FileDownloaderHT_OnDownloadCompletedEvent;
            HiSystemManager.Hi_FileDownloaderHT.OnDownloadCanceledEvent -= Hi_FileDownloaderHT_OnDownloadCanceledEvent;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
