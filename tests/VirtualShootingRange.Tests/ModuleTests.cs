/*
 * Covers installing, updating and uninstalling a module and the switch to plug-in mode, all
 * against HiModuleManager's static records, which are cleared before and after each test. The
 * constructor points the licence at a temporary folder. Dispose restores ModulesFolder and
 * ModuleInstaller, clears the files environment variable and deletes the folder. Private methods
 * of LtsExtensionsControl and frmModuleInstallation are reached by reflection, and the titles of
 * dialogs they raise are collected through AccountTests.CloseDialogs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlraDor;
using AlraDor.API;
using VirtualShootingRange.Forms.Modules;
using VirtualShootingRange.LtsControls;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// Module install and uninstall through a catalogue row with the installer stand-in, an update
    /// through the installation form, and the switch to plug-in mode after the Modules form.
    /// </summary>
    public class ModuleTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-mod-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Both originals are kept so Dispose can restore them.
        /// </summary>
        private readonly string mModulesFolder = TelmelinGlobal.ModulesFolder, mModuleInstaller = TelmelinGlobal.ModuleInstaller;

        public ModuleTests()
        {
            Directory.CreateDirectory(mFolder);
            TelmelinGlobal.Hi_License = new HiLicense(Path.Combine(mFolder, "hsrlts.lic"));
            HiModuleManager.Modules.Clear();
        }

        public void Dispose()
        {
            HiModuleManager.Modules.Clear();
            Environment.SetEnvironmentVariable("ALRADOR_STANDIN_FILES", null);
            TelmelinGlobal.ModulesFolder = mModulesFolder;
            TelmelinGlobal.ModuleInstaller = mModuleInstaller;
            Directory.Delete(mFolder, true);
        }

        [Fact]
        public void InstallerExitCodesUpdateModuleRecords()
        {
            // The stand-in serves folder MOD zipped as MOD.zip.
            Directory.CreateDirectory(Path.Combine(mFolder, "files", "MOD"));
            File.WriteAllText(Path.Combine(mFolder, "files", "MOD", "run.exe"), "module");
            // The environment variable points the local service at the files folder.
            Environment.SetEnvironmentVariable("ALRADOR_STANDIN_FILES", Path.Combine(mFolder, "files"));
            TelmelinGlobal.ModulesFolder = mFolder;
            // The installer is taken from the test binaries folder.
            TelmelinGlobal.ModuleInstaller = Path.Combine(Path.GetDirectoryName(typeof(ModuleTests).Assembly.Location), "ModuleInstaller.exe");
            int port = StartUpTests.FreePort();
            URIBuilder.BaseAddress = $"http://127.0.0.1:{port}/";
            using (Process service = StartUpTests.StartService(port))
            {
                try
                {
                    // The download field is built from BaseAddress, so it resolves to the local
                    // service on this port.
                    HiProduct p = new HiProduct($"0#5#1005#Module#MOD##{URIBuilder.BaseAddress}files/MOD.zip#run.exe#MOD#1.2.0#");
                    LtsExtensionsControl row = new LtsExtensionsControl(p);
                    string installed = Path.Combine(mFolder, "MOD");

                    // Action 1 installs the module into ModulesFolder/MOD and raises exactly one
                    // dialog.
                    Assert.Equal(new[] { "Module Instalation" }, AccountTests.CloseDialogs(() => Install(row, 1)));
                    Assert.True(HiModuleManager.IsInstalled(5));
                    Assert.Equal(installed, HiModuleManager.GetInstalledPath(5));
                    Assert.Equal("module", File.ReadAllText(Path.Combine(installed, "run.exe")));

                    // The catalogue no longer lists an active version of the installed module.
                    p.VersionInfo = null;
                    // Action 0 then removes both the record and the installed folder.
                    Assert.Equal(new[] { "Module UnInstalation" }, AccountTests.CloseDialogs(() => Install(row, 0)));
                    Assert.False(HiModuleManager.IsInstalled(5));
                    Assert.False(Directory.Exists(installed));
                }
                finally
                {
                    service.Kill();
                }
            }
        }

        [Fact]
        public void ModuleUpdateReplacesInstalledFiles()
        {
            // Version 1.0 is installed in the modules folder; the package of 2.0 goes over it.
            Directory.CreateDirectory(Path.Combine(mFolder, "MOD"));
            File.WriteAllText(Path.Combine(mFolder, "MOD", "run.exe"), "1.0");
            Directory.CreateDirectory(Path.Combine(mFolder, "pkg"));
            File.WriteAllText(Path.Combine(mFolder, "pkg", "run.exe"), "2.0");
            // The archive is built from the pkg folder, so run.exe sits at its root and is
            // unpacked over MOD.
            ZipFile.CreateFromDirectory(Path.Combine(mFolder, "pkg"), Path.Combine(mFolder, "MOD.zip"));
            TelmelinGlobal.ModulesFolder = mFolder;
            // This product has no download address; only Unzip is driven, on a zip already on
            // disk.
            HiProduct p = new HiProduct("0#5#1005#Module#MOD###run.exe#MOD#2.0.0#");
            using (frmModuleInstallation frm = new frmModuleInstallation(p))
            using (Timer accept = new Timer { Interval = 200 })
            {
                // Accepts the folder dialog, which opens on the modules folder.
                accept.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
                // The Windows Forms timer ticks only while a message loop runs, which the modal
                // dialog opened by Unzip provides.
                accept.Start();
                // Passing the parameter types selects the Unzip overload that takes a single
                // string.
                typeof(frmModuleInstallation).GetMethod("Unzip", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null).Invoke(frm, new object[] { Path.Combine(mFolder, "MOD.zip") });
            }
            // The 1.0 file is overwritten and the module is recorded as installed.
            Assert.Equal("2.0", File.ReadAllText(Path.Combine(mFolder, "MOD", "run.exe")));
            Assert.True(HiModuleManager.IsInstalled(5));
        }

        [Fact]
        public void RunningRecordedModuleSwitchesPlugInModeOn()
        {
            // A native program under a name of its own stands in for the module.
            string name = "mod" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A copy under a random name gives a process name no other process shares.
            File.Copy("/bin/sleep", Path.Combine(mFolder, name));
            TelmelinGlobal.Hi_Products = new HiProducts();
            TelmelinGlobal.PlugInMode = false;
            using (frmMain main = new frmMain())
            using (Process module = Process.Start(new ProcessStartInfo(Path.Combine(mFolder, name), "30") { UseShellExecute = false }))
            {
                // The click finds a running process under the recorded name and turns plug-in mode
                // on.
                TelmelinGlobal.RunningModules.Add(name);
                AccountTests.CloseDialogs(() => AccountTests.Click(main, "btnStartNormetix"));
                Assert.True(TelmelinGlobal.PlugInMode);

                module.Kill();
                // After the process exits, the second click leaves plug-in mode off and drops the
                // name from RunningModules.
                module.WaitForExit();
                TelmelinGlobal.PlugInMode = false;
                AccountTests.CloseDialogs(() => AccountTests.Click(main, "btnStartNormetix"));
                Assert.False(TelmelinGlobal.PlugInMode);
                Assert.Empty(TelmelinGlobal.RunningModules);
            }
        }

        /// <summary>
        /// The action goes straight to InstallModule: 1 installs and 0 uninstalls, as used above.
        /// </summary>
        private static void Install(LtsExtensionsControl row, int action)
        {
            typeof(LtsExtensionsControl).GetMethod("InstallModule", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(row, new object[] { action });
        }
    }
}
