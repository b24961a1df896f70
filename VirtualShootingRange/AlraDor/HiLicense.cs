using System;
using System.Collections.Generic;
using System.IO;
using AlraDor.Security;
using AlraDor.Serialization;
using LaserTrainingSystem;

namespace AlraDor
{
    public enum HiUserRoleEnum
    {
        Offline,
        Online
    }

    public enum HiLicenseTypeEnum
    {
        Unregistered,
        LifeTime
    }

    /// <summary>
    /// User and licence details kept in the licence file. A new record is the unregistered
    /// 30-day trial of an online user with no products.
    /// </summary>
    public class HiLicenseDetail
    {
        public int UserID { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string UserEmail { get; set; } = string.Empty;
        public bool LoggedIn { get; set; }
        public string JWT { get; set; } = string.Empty;
        public HiUserRoleEnum UserRole { get; set; } = HiUserRoleEnum.Online;
        public bool EmailVerified { get; set; }
        public string LicenseKey { get; set; } = "XXXX-XXXX-XXXX-XXXX";
        public HiLicenseTypeEnum LicenseType { get; set; } = HiLicenseTypeEnum.Unregistered;
        /// <summary>
        /// Entries are "id#key#active".
        /// </summary>
        public List<string> Products { get; set; } = new List<string>();
        public DateTime ExpirationDate { get; set; } = DateTime.Now.AddDays(30);
        public bool LicenseExpired { get; set; }
        public bool UseCameraSN { get; set; }
    }

    /// <summary>
    /// Licence state of the program, read from and written to the licence file encrypted with the
    /// crypto key. Verified is set by VerifyLicense from the details.
    /// </summary>
    public class HiLicense
    {
        private readonly string mLicenseFile;

        public static DateTime LifeTimeDate { get; } = DateTime.MaxValue.Date;

        public bool Verified { get; set; }

        public HiLicenseDetail LicenseDetail { get; private set; } = new HiLicenseDetail();

        /// <summary>
        /// Without a readable licence file the details are the unregistered trial record.
        /// </summary>
        public HiLicense(string licenseFile)
        {
            mLicenseFile = licenseFile;
            if (!File.Exists(licenseFile))
                return;

            try
            {
                string data = HiSecurity.DecryptStringCryptoKey(File.ReadAllText(licenseFile));
                LicenseDetail = Serializer.Deserialize<HiLicenseDetail>(data) ?? new HiLicenseDetail();
            }
            catch (Exception e)
            {
                LtsErrorLog.LogError("License File Error: " + e.Message);
            }
        }

        /// <summary>
        /// Verified only with an active product 1 or 2 before the expiration date. The details are
        /// then saved to the licence file.
        /// </summary>
        public void VerifyLicense(string licenseFile)
        {
            LicenseDetail.LicenseExpired = LicenseDetail.ExpirationDate < DateTime.Now;

            bool productActive = false;
            foreach (string prLic in LicenseDetail.Products)
            {
                string[] licP = prLic.Split('#');
                if ((licP[0] == "1" || licP[0] == "2") && bool.Parse(licP[2]))
                    productActive = true;
            }

            Verified = productActive && !LicenseDetail.LicenseExpired;

            File.WriteAllText(licenseFile, HiSecurity.EncryptStringCryptoKey(Serializer.Serialize(LicenseDetail)));
        }

        /// <summary>
        /// Back to the unregistered trial record, saved to the licence file.
        /// </summary>
        public void ClearLicenseInfo()
        {
            LicenseDetail = new HiLicenseDetail();
            VerifyLicense(mLicenseFile);
        }
    }
}
