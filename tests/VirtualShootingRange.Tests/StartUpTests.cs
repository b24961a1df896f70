using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using AlraDor;
using AlraDor.API;
using AlraDor.Security;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// The program's start-up sequence (frmMain's Load) against the web-service stand-in, then
    /// again with the service gone. The program's files go to a temporary folder; the camera
    /// stand-in is set up (with no images), so the camera search asks about no driver.
    /// </summary>
    public class StartUpTests : IDisposable
    {
        private static readonly string BinFolder = Path.GetDirectoryName(typeof(StartUpTests).Assembly.Location);
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-start-" + Guid.NewGuid().ToString("N"));

        public StartUpTests()
        {
            Directory.CreateDirectory(mFolder);
            // The program's app-data files go to the temporary folder, its own folders (sounds)
            // to the test's folder: the test host is not the program's folder.
            string appData = TelmelinGlobal.AppDataFolder;
            string appFolder = TelmelinGlobal.ApplicationFolder;
            foreach (FieldInfo f in typeof(TelmelinGlobal).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(string)))
            {
                string value = (string)f.GetValue(null);
                f.SetValue(null, value.Replace(appData, mFolder).Replace(appFolder, BinFolder));
            }
            Environment.SetEnvironmentVariable("PYLON_STANDIN_FOLDERS", mFolder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PYLON_STANDIN_FOLDERS", null);
            Directory.Delete(mFolder, true);
        }

        [Fact]
        public void StartUpLoadsTheCatalogueOnlineThenFromTheFile()
        {
            int port = FreePort();
            URIBuilder.BaseAddress = $"http://127.0.0.1:{port}/";
            List<int> onlineIds;
            using (Process service = StartService(port))
            {
                try
                {
                    List<string> dialogs = RunStartUp(out string status);

                    Assert.Equal(new[] { "frmVerifyResult" }, dialogs);
                    Assert.Equal("Connected", status);
                    Assert.False(TelmelinGlobal.Hi_License.Verified);
                    Assert.Equal(HiLicenseTypeEnum.Unregistered, NormetixUser.NormetixLicenseType);
                    Assert.Contains(1, TelmelinGlobal.Hi_Products.Keys);
                    Assert.True(File.Exists(TelmelinGlobal.ProductListFile));
                    onlineIds = TelmelinGlobal.Hi_Products.Keys.ToList();
                }
                finally
                {
                    service.Kill();
                }
            }

            List<string> offlineDialogs = RunStartUp(out string offlineStatus);

            Assert.Equal(new[] { "frmVerifyResult" }, offlineDialogs);
            Assert.Equal("Server is unreachable. Check internet connection.", offlineStatus);
            Assert.Equal(onlineIds, TelmelinGlobal.Hi_Products.Keys.ToList());
            Assert.True(File.Exists(TelmelinGlobal.ParamFile));
            Assert.True(File.Exists(TelmelinGlobal.ErrLogFolder + @"\" + DateTime.Now.ToString("yyMMdd") + "_Log.txt"));
        }

        /// <summary>
        /// Opens and closes the main window; returns the dialogs shown during its Load (closed as
        /// they come up, a message box by its caption) and the status bar's connection text.
        /// </summary>
        private static List<string> RunStartUp(out string status)
        {
            List<string> dialogs = new List<string>();
            using (frmMain main = new frmMain())
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.Modal)
                        {
                            dialogs.Add(f is frmVerifyResult ? f.Name : f.Text);
                            f.Close();
                        }
                    }
                };
                timer.Start();
                main.Show();
                timer.Stop();
                status = ((ToolStripStatusLabel)typeof(frmMain).GetField("stlblConnStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Text;
                main.Close();
            }
            return dialogs;
        }

        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Starts the web-service stand-in and waits (at most 10 s) until it answers.
        /// </summary>
        internal static Process StartService(int port)
        {
            string exe = Path.Combine(BinFolder, "AlraDorService.exe");
            Process p = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port}") { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", port))
                        return p;
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            p.Kill();
            throw new TimeoutException("Web-service stand-in did not start.");
        }
    }
}
