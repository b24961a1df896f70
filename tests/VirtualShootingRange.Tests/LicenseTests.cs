/*
 * Checks the licence in TelmelinGlobal.Hi_License against a licence file in a per-test folder. It
 * also covers the product list kept by NormetixUser and the binary files of products and installed
 * modules. The constructor sets the crypto key, builds a fresh HiLicense on a file that does not
 * exist yet and refreshes the product list, so each test starts unregistered. Tests that check
 * persistence build a second HiLicense on the same file and verify it separately, which plays the
 * part of a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlraDor;
using AlraDor.API;
using AlraDor.Security;
using Xunit;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// Licence rules, the user's product list and the program's data files.
    /// </summary>
    public class LicenseTests : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-lic-" + Guid.NewGuid().ToString("N"));
        private readonly string mLicenseFile;

        public LicenseTests()
        {
            Directory.CreateDirectory(mFolder);
            mLicenseFile = Path.Combine(mFolder, "hsrlts.lic");
            HiSecurity.SetCryptoKey("TestCryptoKey-0123456789abcdefgh");
            TelmelinGlobal.Hi_License = new HiLicense(mLicenseFile);
            NormetixUser.UpdateProductList();
        }

        public void Dispose()
        {
            Directory.Delete(mFolder, true);
        }

        [Fact]
        public void WithoutLicenseFileTheTrialIsUnverified()
        {
            // With no file on disk the licence stays unverified and the user stays unregistered.
            // The expiry is set 30 days from today; only dates are compared so the time of day
            // does not matter.
            TelmelinGlobal.Hi_License.VerifyLicense(mLicenseFile);

            Assert.False(TelmelinGlobal.Hi_License.Verified);
            Assert.Equal("XXXX-XXXX-XXXX-XXXX", NormetixUser.NormetixKey);
            Assert.Equal(HiLicenseTypeEnum.Unregistered, NormetixUser.NormetixLicenseType);
            Assert.Equal(DateTime.Now.AddDays(30).Date, TelmelinGlobal.Hi_License.LicenseDetail.ExpirationDate.Date);
        }

        [Fact]
        public void ActiveProductLicenseIsVerifiedAndPersisted()
        {
            // Registering active product 1 and verifying writes the file that the second HiLicense
            // reads back.
            NormetixUser.AddRegisteredProduct(1, "TEST-TEST-TEST-TEST", true);
            TelmelinGlobal.Hi_License.LicenseDetail.UserName = "tester";
            TelmelinGlobal.Hi_License.LicenseDetail.LoggedIn = true;
            TelmelinGlobal.Hi_License.VerifyLicense(mLicenseFile);

            HiLicense restarted = new HiLicense(mLicenseFile);
            restarted.VerifyLicense(mLicenseFile);

            Assert.True(restarted.Verified);
            Assert.Equal("tester", restarted.LicenseDetail.UserName);
            Assert.True(restarted.LicenseDetail.LoggedIn);
            Assert.Equal(HiLicenseTypeEnum.LifeTime, restarted.LicenseDetail.LicenseType);
            // Products are stored as id, key and active flag joined by '#'.
            Assert.Equal(new List<string> { "1#TEST-TEST-TEST-TEST#True" }, restarted.LicenseDetail.Products);
        }

        [Fact]
        public void ExpiredOrInactiveOrOtherProductIsNotVerified()
        {
            // detail is the live licence detail, so edits made through it are what VerifyLicense
            // sees.
            HiLicenseDetail detail = TelmelinGlobal.Hi_License.LicenseDetail;
            detail.Products.Add("1#TEST-TEST-TEST-TEST#True");
            // First step: an active product 1 is not enough once the expiry date has passed, and
            // LicenseExpired is set.
            detail.ExpirationDate = DateTime.Now.AddDays(-1);
            TelmelinGlobal.Hi_License.VerifyLicense(mLicenseFile);
            Assert.False(TelmelinGlobal.Hi_License.Verified);
            Assert.True(detail.LicenseExpired);

            // With a lifetime date, an inactive product 1 and an active product 3 still fail,
            // while adding an active product 2 verifies.
            detail.ExpirationDate = HiLicense.LifeTimeDate;
            detail.Products[0] = "1#TEST-TEST-TEST-TEST#False";
            detail.Products.Add("3#TEST-TEST-TEST-TEST#True");
            TelmelinGlobal.Hi_License.VerifyLicense(mLicenseFile);
            Assert.False(TelmelinGlobal.Hi_License.Verified);

            detail.Products.Add("2#TEST-TEST-TEST-TEST#True");
            TelmelinGlobal.Hi_License.VerifyLicense(mLicenseFile);
            Assert.True(TelmelinGlobal.Hi_License.Verified);
        }

        [Fact]
        public void ClearedLicenseIsUnverifiedAfterRestart()
        {
            NormetixUser.AddRegisteredProduct(1, "TEST-TEST-TEST-TEST", true);
            // ClearUser must also clear the file: the licence read back afterwards has no products
            // and product 1 is no longer active.
            NormetixUser.ClearUser();

            HiLicense restarted = new HiLicense(mLicenseFile);
            restarted.VerifyLicense(mLicenseFile);

            Assert.False(restarted.Verified);
            Assert.Empty(restarted.LicenseDetail.Products);
            Assert.False(NormetixUser.ProductActivated(1));
        }

        [Fact]
        public void ProductListGivesTheLicenseString()
        {
            // Product 2 appears once active and once inactive, and product 4 only inactive.
            TelmelinGlobal.Hi_License.LicenseDetail.Products.AddRange(new[] { "1#A#True", "2#B#True", "2#C#False", "4#D#False" });

            NormetixUser.UpdateProductList();

            Assert.True(NormetixUser.ProductActivated(2));
            Assert.True(NormetixUser.HasCustomDrills);
            Assert.False(NormetixUser.ProductActivated(4));
            // The string has one character per product id starting at 0: ids 1 and 2 are active,
            // so "011" is followed by 47 zeros, 50 characters in all; inactive id 4 stays '0'.
            Assert.Equal("011" + new string('0', 47), NormetixUser.GetLicenseString());
        }

        [Fact]
        public void ProductFileRoundTrip()
        {
            string file = Path.Combine(mFolder, "ltsprod.dat");
            HiProducts products = new HiProducts();
            // Product 1 leaves the download fields empty and product 7 fills them with version
            // 2.1.0. The date uses DateTime's current-culture text, and the round trip compares
            // InfoString output, not the raw text.
            products.Add(1, new HiProduct("3#1#1001#Hub#HUB#http://127.0.0.1/h.png#####" + new DateTime(2024, 1, 2)));
            products.Add(7, new HiProduct("2#7#1007#Module#MOD#http://127.0.0.1/l.png#http://127.0.0.1/m.zip#m.exe#MOD#2.1.0#" + new DateTime(2025, 3, 4)));
            // Logos are set apart from the info strings, so the file must keep binary data per
            // product.
            products[1].LogoData = new byte[] { 1, 2, 3 };
            products[7].LogoData = new byte[] { 9, 8 };
            products.CreateProductFile(file);

            HiProducts loaded = new HiProducts();
            loaded.LoadProductsFromFile(file);

            // Comparing with an array checks the key order as well, 1 then 7.
            Assert.Equal(new[] { 1, 7 }, loaded.Keys);
            Assert.Equal(products[1].InfoString(), loaded[1].InfoString());
            Assert.Equal(products[7].InfoString(), loaded[7].InfoString());
            Assert.Equal(new byte[] { 1, 2, 3 }, loaded[1].LogoData);
            Assert.Equal(new byte[] { 9, 8 }, loaded[7].LogoData);
            Assert.Equal("2.1.0", loaded[7].Version);
        }

        [Fact]
        public void ModuleRecordsRoundTrip()
        {
            string file = Path.Combine(mFolder, "mmdf.dat");
            // HiModuleManager is static, so its records are cleared before and after to keep other
            // tests unaffected.
            HiModuleManager.Modules.Clear();
            HiModuleManager.SetDataFilePath(file);
            HiProduct p = new HiProduct("0#5#1005#Module#MOD###run.exe#MOD#1.2.0#");
            HiModuleManager.AddModuleInstalledInfo(p, "/opt/mod");
            // CloseManager writes the records to the file and reports through Status.
            Assert.True(HiModuleManager.CloseManager().Status);

            HiModuleManager.Modules.Clear();
            // Clearing and pointing at the same file again reloads the records from disk.
            HiModuleManager.SetDataFilePath(file);

            Assert.True(HiModuleManager.IsInstalled(5));
            Assert.Equal("/opt/mod", HiModuleManager.GetInstalledPath(5));
            // The executable path joins the install folder and file name with a backslash whatever
            // the platform.
            Assert.Equal("/opt/mod\\run.exe", HiModuleManager.Modules[5].ExecutablePath);
            Assert.Equal("1.2.0", HiModuleManager.Modules[5].Version);

            // A damaged file is reported and kept: the next save does not overwrite it.
            byte[] damaged = File.ReadAllBytes(file);
            // Keeping only the first half of the bytes damages the file.
            Array.Resize(ref damaged, damaged.Length / 2);
            File.WriteAllBytes(file, damaged);
            HiModuleManager.Modules.Clear();
            // SetDataFilePath reads the file immediately, so the damage surfaces as an exception
            // here.
            Assert.ThrowsAny<Exception>(() => HiModuleManager.SetDataFilePath(file));
            Assert.False(HiModuleManager.CloseManager().Status);
            Assert.Equal(damaged, File.ReadAllBytes(file));
            HiModuleManager.Modules.Clear();
        }
    }
}
