/*
 * Gets camera drivers onto the machine in one of three ways: run the highest-versioned installer
 * found in the drivers folder, open that folder so the user can run an installer by hand, or
 * download an archive and extract it into that folder. The form subscribes to the shared
 * downloader's progress and completion events when it loads and unsubscribes when it closes,
 * stopping a running download first. A download runs asynchronously: the click handler disables
 * the buttons, and the completion handler extracts the temp file and enables them again. Hovering
 * over a button swaps the header and comment text, and leaving the button restores the defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace VirtualShootingRange.Forms.CameraSetup
{
    /// <summary>
    /// Camera drivers setup
    /// </summary>
    public partial class frmCameraSetup : Form
    {
        /// <summary>
        /// Default comment text, shown at start and restored whenever the pointer leaves a button.
        /// </summary>
        private const string MissingDriversTxt =
            "Camera Drivers are not installed, or are corrupted.\r\nPlease select one of the options.";
        private const string Header = "Install/Modify Camera Drivers";
        /// <summary>
        /// Path of the temp file the download writes to; set by btnDownload_Click and read by Unzip
        /// after the download completes.
        /// </summary>
        private string _TempDownloadFile = string.Empty;
        /// <summary>
        /// Loop flag for InstallDriver; cleared either by the polling loop or by myProcess_Exited.
        /// </summary>
        bool InstallingDriver;
        public frmCameraSetup()
        {
            InitializeComponent();
            lblComment.Text = MissingDriversTxt;
        }

        #region Private methods

        /// <summary>
        /// Code Executable on form load
        /// </summary>
        private void frmCameraSetup_Load(object sender, EventArgs e)
        {
            SignInOutEvents();
        }

        private void frmCameraSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A download that is still running is stopped before the handlers are detached below.
            if (AlraDor.HiSystemManager.Hi_FileDownloaderHT.Working)
            {
                AlraDor.HiSystemManager.Hi_FileDownloaderHT.StopDownload();
            }
            SignInOutEvents(false);
        }

        #region Events
        /// <summary>
        /// Subscribe/Unsubscribe events
        /// </summary>
        private void SignInOutEvents(bool signIn = true)
        {
            // The default of true subscribes, as on load; FormClosing passes false to remove the
            // same two handlers.
            if (signIn)
            {
                AlraDor.HiSystemManager.Hi_FileDownloaderHT.OnDownloadProgressChangedEvent += OnDownloadProgress;
                AlraDor.HiSystemManager.Hi_FileDownloaderHT.OnDownloadCompletedEvent += OnDownloadCompletedEvent;
            }
            else
            {
                AlraDor.HiSystemManager.Hi_FileDownloaderHT.OnDownloadProgressChangedEvent -= OnDownloadProgress;
                AlraDor.HiSystemManager.Hi_FileDownloaderHT.OnDownloadCompletedEvent -= OnDownloadCompletedEvent;
            }
        }

        private void OnDownloadProgress(object sender, AlraDor.DownloadProgressEventArgs e)
        {
            // The progress value is truncated to an int, so 42.7 becomes 42.
            progressBar.Value = (int)e.Progress;
        }

        private void OnDownloadCompletedEvent(object sender, AsyncCompletedEventArgs e)
        {
            // On error only the message and the status change; on success the archive is extracted
            // into the drivers folder before the buttons come back.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Text = "Download Failed!";
            }
            else
            {
                lblStatus.Text = "Download Completed!";
                Unzip();
            }
            // Runs on both outcomes and undoes the AllowAll(false) from btnDownload_Click.
            AllowAll();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Install camera driver
        /// </summary>
        private void InstallDriver(string driver)
        {
            // Starts the installer and waits, polling every 100 ms, until it exits, then reads the
            // exit code. 0 and 3010 count as success; any other code sets the failed status and
            // throws.
            lblStatus.Text = "Installing Camera Drivers... Please wait!";
            using Process myProcess = new Process();
            myProcess.StartInfo.FileName = driver;
            myProcess.Exited += new EventHandler(myProcess_Exited);
            myProcess.Start();
            // We have to evaluate the installation manually
            InstallingDriver = true;
            // Ends either when Refresh followed by HasExited reports the exit or when
            // myProcess_Exited clears the flag.
            while (InstallingDriver)
            {
                myProcess.Refresh();
                Thread.Sleep(100);
                if (myProcess.HasExited)
                    InstallingDriver = false;
            }
            // Windows installers exit with 0 when installed, 3010 when installed and a restart
            // is needed; any other code is a failure or a cancel.
            if (myProcess.ExitCode != 0 && myProcess.ExitCode != 3010)
            {
                lblStatus.Text = "Installation Failed!";
                // Caught in btnInstallDrivers_Click, which shows this message in an error box.
                throw new Exception($"The installer ended with exit code {myProcess.ExitCode}.");
            }
            lblStatus.Text = "Installation Completed!";
        }
        private void myProcess_Exited(object sender, System.EventArgs e)
        {
            // Clearing the flag lets the wait loop in InstallDriver stop.
            InstallingDriver = false;
        }

        /// <summary>
        /// Returns the full path of the highest-versioned installer in the drivers folder, or an
        /// empty string when none qualifies.
        /// </summary>
        private string GetDriversInstallFile()
        {
            List<CameraDriver> drivers = new List<CameraDriver>();
            //Find the drivers installations file
            foreach (var file in Directory.GetFiles(TelmelinGlobal.DriversFilePath))
            {
                FileInfo fInfo = new FileInfo(file);
                // The extension compare is case-sensitive and the name compare is not, so a file
                // ending in ".EXE" is skipped while any casing of the name text matches.
                if (fInfo.Extension == ".exe" && fInfo.Name.ToLower().Contains("pylonruntime"))
                {
                    string[] arr = fInfo.Name.Split(' ');
                    // Needs exactly one space, with a version after it. For example, a name ending
                    // in " 7.4.0.exe" splits into two parts and "7.4.0" parses, so it qualifies; a
                    // name with two spaces does not. This check keeps the CameraDriver constructor
                    // from failing on arr[1].
                    if(arr.Length==2 && Version.TryParse(Path.GetFileNameWithoutExtension(arr[1]), out _))
                        drivers.Add(new CameraDriver(fInfo));
                }
            }
            //Get the highest version
            var driversByVersion = drivers.OrderByDescending(x => x.Version);
            var sortedDrivers = driversByVersion.ToList();
            // An empty result makes the caller's File.Exists check fail, which shows the "not
            // found" warning.
            if (sortedDrivers.Count > 0)
            {
                return sortedDrivers[0].FullName;
            }
            else return string.Empty;
        }

        /// <summary>
        /// Enables or disables the three action buttons together; the close button is not touched.
        /// </summary>
        private void AllowAll(bool allow = true)
        {
            btnDownload.Enabled = allow;
            btnInstallDrivers.Enabled = allow;
            btnInstallManually.Enabled = allow;
        }

        #endregion


        #region Button comments
        private void ButtonMouseEnterEvent(object sender, EventArgs e)
        {
            ButtonMouseEnter(sender);
        }
        private void ButtonMouseLeaveEvent(object sender, EventArgs e)
        {
            // Passing false sets the normal text color, and the two lines after it overwrite the
            // hint that ButtonMouseEnter just wrote with the default texts.
            ButtonMouseEnter(sender, false);
            lblComment.Text = MissingDriversTxt;
            lblHeader.Text = Header;
        }


        /// <summary>
        /// Picks the hint by the button's Name, so renaming a button in the designer drops its
        /// hint. The text color is SpringGreen while hovered and WhiteSmoke otherwise.
        /// </summary>
        private void ButtonMouseEnter(object bt, bool enter = true)
        {
            var b = bt as Button;
            if (b.Name == "btnInstallDrivers")
            {
                ShowComment(1);
            }
            else if (b.Name == "btnInstallManually")
            {
                ShowComment(2);
            }
            else if(b.Name == "btnDownload")
            {
                ShowComment(3); 
            }
            if (b != null) b.ForeColor = enter ?
                       Color.SpringGreen : Color.WhiteSmoke;
        }
        /// <summary>
        /// 1 is install, 2 is manual and 3 is download; any other value leaves both labels
        /// unchanged.
        /// </summary>
        private void ShowComment(int i)
        {
            if (i == 1)
            {
                lblComment.Text = "Click to install camera drivers to your system.";
                lblHeader.Text = "Install Camera Drivers";
            }
            if (i == 2)
            {
                lblComment.Text = "Click to locate instalation file\r\nPylonRuntime_.exe\r\non your local disk, and run instalation manually.\r\n! Not Recommended !";
                lblHeader.Text = "Install Camera Drivers Manually";
            }
            if (i == 3) { 
            lblComment.Text = "Click to download the most supported camera drivers. When downloaded proceed to instalation.";
                lblHeader.Text = "Download Camera Drivers";
            }
            
        }
        #endregion

        #region Buttons behavior
        private void btnInstallDrivers_Click(object sender, EventArgs e)
        {
            // The wait cursor and the disabled buttons stay until finally runs, which covers the
            // early return when no installer is found as well as any exception.
            Cursor = Cursors.WaitCursor;
            try
            {
                AllowAll(false);
                var file = GetDriversInstallFile();
                if (!System.IO.File.Exists(file))
                {
                    MessageBox.Show("Drivers not found.\r\nPlease install drivers manually, or download drivers from our site.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                InstallDriver(file);
                MessageBox.Show("Driver successfully installed.\r\nPlease restart computer.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Unexpected error during driver installation.\r\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                AllowAll();
                Cursor = Cursors.Default;
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                AllowAll(false);
                // The CameraDriversUrl app setting wins; the built-in address is used only when
                // that key is absent.
                string url = ConfigurationManager.AppSettings["CameraDriversUrl"] ?? "https://www.vendor.example/wp-content/uploads/2024/11/pylonruntime7.4.0.zip";
                // GetTempFileName creates an empty file with a unique name, and the downloader
                // writes into it.
                _TempDownloadFile = Path.GetTempFileName();
                // Returns before the download ends, so the cursor and the disabled buttons stay as
                // they are until OnDownloadCompletedEvent resets them; only a failure thrown here
                // resets them in the catch.
                AlraDor.HiSystemManager.Hi_FileDownloaderHT.DownloadFileAsync(url, _TempDownloadFile);
                lblStatus.Text = "Downloading Camera Drivers....";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Text = "Download Failed!";
                AllowAll();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Extracts the downloaded archive into the drivers folder, replacing existing files, so a
        /// later Install click can find the new installer. Errors are shown but not rethrown, so
        /// OnDownloadCompletedEvent still enables the buttons again.
        /// </summary>
        private void Unzip()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                lblStatus.Text = "Preparing Drivers...";
                WinSupport.ExtractReplacing(_TempDownloadFile, TelmelinGlobal.DriversFilePath);
                lblStatus.Text = "Drivers ready.";
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Extracting file:{ex.Message}", "Extract Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnInstallManually_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the drivers folder so the user can run an installer by hand; this code
                // neither waits nor checks any result.
                Process.Start(TelmelinGlobal.DriversFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Cannot open the drivers folder.\r\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion


        /// <summary>
        /// Holds one installer's full path, its name without the extension, and the version parsed
        /// from the part after the space. new Version throws on a name without a valid second part,
        /// so GetDriversInstallFile builds it only after its own check.
        /// </summary>
        public class CameraDriver
        {
            public CameraDriver(FileInfo driver)
            {
                FullName = driver.FullName;
                Name = Path.GetFileNameWithoutExtension(driver.Name);
                var arr = Name.Split(' ');
                Version = new Version(arr[1]);
            }

            public string FullName { get; }
            public string Name { get; }
            public Version Version { get; }

        }

        #endregion


    }
}
