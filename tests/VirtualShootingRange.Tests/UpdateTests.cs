/*
 * Tests the program-update flow. The first test fills the global product list with version info
 * and runs the main window's CompareVsrVersions through MainWindow.Call, then checks the Update
 * button's visibility, tooltip and tag. The second test writes a generated setup file to a temp
 * folder, starts the local service process, and runs the download form once for an existing file
 * and once for a missing one. Each test instance owns its own folder, which is created in the
 * constructor and deleted, along with the environment variable, in Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlraDor.API;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// Program update: the version check that shows the Update button, and the update download
    /// from the web-service stand-in.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives every test instance its own folder, so runs never share files.
        /// </summary>
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-upd-" + Guid.NewGuid().ToString("N"));

        public UpdateTests()
        {
            Directory.CreateDirectory(mFolder);
        }

        public void Dispose()
        {
            // Clearing the variable first means later tests in the same process never see a path
            // to a deleted folder.
            Environment.SetEnvironmentVariable("ALRADOR_STANDIN_FILES", null);
            Directory.Delete(mFolder, true);
        }

        [Fact]
        public void UpdateButtonShowsOnlyForANewerVersion()
        {
            using (MainWindow window = new MainWindow())
            {
                ToolStripItem button = MainWindow.Field<ToolStripItem>(window.Main, "btnUpdateLTC");
                Version own = TelmelinGlobal.VsrVersion;
                // Example: an own version of 2.3.1 gives 3.0.0, which is always strictly newer.
                string newer = new Version(own.Major + 1, 0, 0).ToString();

                // A newer version must show the button, while an equal version or 0.0 must hide
                // it.
                foreach (var (version, shown) in new[] { (newer, true), (own.ToString(), false), ("0.0", false) })
                {
                    HiProduct p = new HiProduct { DownloadLink = "http://127.0.0.1/files/Setup.exe", VersionInfo = new VersionTrackerDto { NewVersion = version } };
                    TelmelinGlobal.Hi_Products = new HiProducts { { 1, p } };
                    MainWindow.Call(window.Main, "CompareVsrVersions");

                    Assert.Equal(shown, button.Available);
                    if (shown)
                    {
                        Assert.Contains(newer, button.ToolTipText);
                        // The tag is expected to hold the link and the version joined by '*'.
                        Assert.Equal("http://127.0.0.1/files/Setup.exe*" + newer, button.Tag);
                    }
                }
            }
        }

        [Fact]
        public void UpdateDownloadCompletesOrFails()
        {
            string name = "Setup-" + Guid.NewGuid().ToString("N") + ".exe";
            // (byte)i wraps, so the 300000 bytes cycle through 0 to 255 and a truncated or shifted
            // download fails the comparison.
            byte[] setup = Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(mFolder, name), setup);
            Environment.SetEnvironmentVariable("ALRADOR_STANDIN_FILES", mFolder);
            int port = StartUpTests.FreePort();
            using (Process service = StartUpTests.StartService(port))
            {
                try
                {
                    frmUpdateDownload done = Download($"http://127.0.0.1:{port}/files/{name}");
                    Assert.True(done.Success);
                    Assert.Equal(setup, File.ReadAllBytes(done.DownloadedFilePath));
                    File.Delete(done.DownloadedFilePath);

                    frmUpdateDownload failed = Download($"http://127.0.0.1:{port}/files/Missing-{name}");
                    Assert.False(failed.Success);
                    File.Delete(failed.DownloadedFilePath);
                }
                finally
                {
                    // This runs in finally, so a failed assertion never leaves the service process
                    // running.
                    service.Kill();
                }
            }
        }

        /// <summary>
        /// Shows the download form until it closes itself (at most 20 s).
        /// </summary>
        private static frmUpdateDownload Download(string link)
        {
            frmUpdateDownload frm = new frmUpdateDownload(link);
            using (Timer timer = new Timer { Interval = 20000 })
            {
                // The Tick fires on the message loop that ShowDialog runs, so closing the form
                // there ends the modal call even if the download never finishes.
                timer.Tick += (s, e) => frm.Close();
                timer.Start();
                frm.ShowDialog();
            }
            return frm;
        }
    }
}
