/*
 * Tests HiSecurity's string encryption under a key set at run time and under its default key. It
 * also tests HiBridge, which carries hits, licence text and module start values to the Receiver
 * class that modules read. Detection settings and the bridge are global, so the bridge test
 * restores both in finally.
 */
using System;
using System.IO;
using AlraDor.Security;
using LaserTrainingSystem.UniNormeTixBridge;
using Xunit;

namespace LaserTrainingSystem.Tests
{
    /// <summary>
    /// Encrypted data files (HiSecurity) and the hit bridge to modules (HiBridge, read by Receiver).
    /// </summary>
    [Collection("LtsParameters")]
    public class SecurityAndBridgeTests : LtsTestFolder
    {
        [Fact]
        public void Data_EncryptedWithTheCryptoKey_DecryptsOnlyWithThatKey()
        {
            HiSecurity.SetCryptoKey("0123456789abcdef0123456789ABCDEF");
            // Encryption uses the key set just before.
            string cipher = HiSecurity.EncryptStringCryptoKey("|*|Drill|*|ShotLimit|*|");

            // The plaintext must not appear in the cipher text.
            Assert.DoesNotContain("Drill", cipher);
            Assert.Equal("|*|Drill|*|ShotLimit|*|", HiSecurity.DecryptStringCryptoKey(cipher));
            HiSecurity.SetCryptoKey("ABCDEF0123456789abcdef0123456789");
            // Decrypting under another key must throw rather than return text.
            Assert.ThrowsAny<Exception>(() => HiSecurity.DecryptStringCryptoKey(cipher));
        }

        [Fact]
        public void AFileSavedWithTheDefaultKey_IsReadBackWhateverTheCryptoKey()
        {
            string file = Path.Combine(Folder, "handover.tmp");
            // The default key does not depend on SetCryptoKey, so changing the crypto key
            // afterwards does not prevent reading the file.
            HiSecurity.SaveEncryptedDataDefault(file, "CAMERA*drivers.zip");
            HiSecurity.SetCryptoKey("ABCDEF0123456789abcdef0123456789");

            Assert.DoesNotContain("CAMERA", File.ReadAllText(file));
            Assert.Equal("CAMERA*drivers.zip", HiSecurity.ReadEncryptedDataDefault(file));
        }

        [Fact]
        public void AHit_SentOverTheBridge_IsReadByTheModulesReceiver()
        {
            // The area starts at (100, 50), so area-relative coordinates differ from frame
            // coordinates.
            LtsDetection.DetectionArea.SetDetectionArea(100, 800, 50, 500);
            var camera = new LtsCamera(null, null);
            LaserHitPoint sent = null;
            camera.OnLaserDetectedEvent += (s, e) => sent = e.HitPoint;
            // The bridge is opened before any hit is sent.
            LtsGlobal.HiBridge.OpenBridge();
            try
            {
                camera.GenerateHit(400, 300);
                HitPoint read = Receiver.GetBridgedData();
                // The receiver gets the same frame id with the area-relative coordinates: 400 −
                // 100 = 300 and 300 − 50 = 250.
                Assert.Equal(new[] { sent.FrameId, 300, 250 }, new[] { read.FrameId, (long)read.X, (long)read.Y });

                LtsGlobal.HiBridge.SendLicenseInfo("10100000000000000000000000000000000000000000000001");
                // The licence text must pass through the bridge unchanged.
                Assert.Equal("10100000000000000000000000000000000000000000000001", Receiver.GetLicenceInfo());
                LtsGlobal.HiBridge.SendModuleStartInfo(261214);
                // A module start value sent through HiBridge must be read back unchanged.
                Assert.Equal(261214, LtsGlobal.HiBridge.GetModuleStartInfo());
            }
            finally
            {
                LtsGlobal.HiBridge.CloseBridge();
                LtsDetection.DetectionArea.SetDetectionArea(0, 1280, 0, 720);
            }
        }
    }
}
