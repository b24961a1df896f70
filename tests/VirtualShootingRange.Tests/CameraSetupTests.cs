using System;
using System.IO;
using VirtualShootingRange.Forms.CameraSetup;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// Camera Drivers: installing the driver package unpacked in the drivers folder.
    /// </summary>
    public class CameraSetupTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-drv-" + Guid.NewGuid().ToString("N"));
        private readonly string mDriversFilePath = TelmelinGlobal.DriversFilePath;

        public CameraSetupTests()
        {
            Directory.CreateDirectory(mFolder);
            TelmelinGlobal.DriversFilePath = mFolder;
        }

        public void Dispose()
        {
            TelmelinGlobal.DriversFilePath = mDriversFilePath;
            Directory.Delete(mFolder, true);
        }

        [Fact]
        public void FailedDriverInstallerIsReportedAsAnError()
        {
            // A native program that exits with 1 stands in for an installer that failed or was cancelled.
            File.Copy("/bin/false", Path.Combine(mFolder, "pylonruntime 7.4.0.exe"));
            using (frmCameraSetup setup = new frmCameraSetup())
                Assert.Equal(new[] { "Error" }, AccountTests.CloseDialogs(() => AccountTests.Click(setup, "btnInstallDrivers")));
        }
    }
}
