/*
 * Holds the signed-in user and the products they own, mostly as pass-through properties over the
 * license detail in TelmelinGlobal.Hi_License. Product licenses are kept twice: as "id#key#active"
 * strings in LicenseDetail.Products and, parsed from those, in the UserModules dictionary keyed by
 * product id. UpdateUserInfo resets the license to unregistered defaults, refills Products from
 * the server's license list and ends with UpdateProductList, which rebuilds UserModules and the
 * custom-drills flag from those strings. AddRegisteredProduct writes to both stores at once and
 * then raises OnNewProductRegisteredEvent.
 */
using System;
using System.Collections.Generic;
using AlraDor;
using AlraDor.API;

namespace VirtualShootingRange
{
    /// <summary>
    /// Static user and license state. Most properties read TelmelinGlobal.Hi_License.LicenseDetail, so
    /// Hi_License must be assigned before any of them is used.
    /// </summary>
    public static class NormetixUser
    {
        //User Info
        public static Dictionary<int, LicenseDto> UserModules = new Dictionary<int, LicenseDto>();

        /// <summary>
        /// Set only by UpdateUserInfo, when the user has licenses but none is an active product 1.
        /// Cleared only by ClearUser.
        /// </summary>
        public static bool AccountBlocked = false;

        /// <summary>
        /// Becomes true once an active product 2 license is seen. UpdateUserInfo resets it to
        /// false, while UpdateProductList only ever sets it to true.
        /// </summary>
        private static bool mHasCustomDrills = false;

        /// <summary>
        /// Raised only after AddRegisteredProduct has updated both product stores.
        /// </summary>
        public static event EventHandler<EventArgs> OnNewProductRegisteredEvent;

        private static void OnNewProductRegistered(EventArgs e)
        {
            // The sender is null because the raising class is static.
            OnNewProductRegisteredEvent?.Invoke(null, e);
        }

        public static int ID { get { return TelmelinGlobal.Hi_License.LicenseDetail.UserID; } }
        public static string UserName { get { return TelmelinGlobal.Hi_License.LicenseDetail.UserName; } }
        public static string Email { get { return TelmelinGlobal.Hi_License.LicenseDetail.UserEmail; } }
        public static bool LoggedIn 
        {
            get { return TelmelinGlobal.Hi_License.LicenseDetail.LoggedIn; }
            set { TelmelinGlobal.Hi_License.LicenseDetail.LoggedIn = value; }
        }
        public static string JWT { get { return TelmelinGlobal.Hi_License.LicenseDetail.JWT; } }

        public static bool HasCustomDrills { get { return mHasCustomDrills; } }
        public static HiUserRoleEnum UserRole { get { return TelmelinGlobal.Hi_License.LicenseDetail.UserRole; } }
        public static bool EmailVerified { get { return TelmelinGlobal.Hi_License.LicenseDetail.EmailVerified; } }

        public static string NormetixKey { get { return TelmelinGlobal.Hi_License.LicenseDetail.LicenseKey; } }
        public static string NormetixLicenseTypeTxt { get { return TelmelinGlobal.Hi_License.LicenseDetail.LicenseType.ToString(); } }

        public static HiLicenseTypeEnum NormetixLicenseType { get { return TelmelinGlobal.Hi_License.LicenseDetail.LicenseType; } }

        /// <summary>
        /// Tests the key by length only: four groups of four characters joined by three dashes make
        /// 19 characters.
        /// </summary>
        public static bool _UserVerified { get { return TelmelinGlobal.Hi_License.LicenseDetail.EmailVerified && NormetixKey.Length == 19; } }

        /// <summary>
        /// Needs product 1 to be active in UserModules, so this stays false until UpdateProductList
        /// or AddRegisteredProduct has filled the dictionary.
        /// </summary>
        public static bool RegisteredUser { get { return TelmelinGlobal.Hi_License.LicenseDetail.EmailVerified && ProductActivated(1); } }

        public static bool IsOnlineUser { get { return TelmelinGlobal.Hi_License.LicenseDetail.UserRole == HiUserRoleEnum.Online; } }

        /// <summary>
        /// An unknown id gives false rather than throwing.
        /// </summary>
        public static bool ProductActivated(int idProduct) { return UserModules.ContainsKey(idProduct) && UserModules[idProduct].Active; }

        public static LicenseDto GetLicense(int idProduct)
        {
            // Returns the stored object itself, or null for an unknown id.
            if (UserModules.ContainsKey(idProduct)) return UserModules[idProduct];
            return null;
        }

        public static void AddRegisteredProduct(int id, string key, bool active)
        {
            LicenseDto lc = new LicenseDto();
            lc.ProductId = id;
            lc.Active = active;
            lc.SerialNumber = key;
            // Dictionary.Add throws ArgumentException if the id is already present. Because this
            // runs first, Products is then left unchanged.
            UserModules.Add(id, lc);

            // Uses the same "id#key#active" form that UpdateProductList parses. A bool formats as
            // True or False, which bool.Parse reads back. The key must not contain '#', the field
            // separator.
            TelmelinGlobal.Hi_License.LicenseDetail.Products.Add(string.Format("{0}#{1}#{2}", id, key, active)); 

            // Ids of 2 or less turn the whole license into a verified lifetime one, keyed by this
            // product's key.
            if (id <= 2) // Lisc Master or Trap
            {
                TelmelinGlobal.Hi_License.Verified = true;
                TelmelinGlobal.Hi_License.LicenseDetail.LicenseKey = key;
                TelmelinGlobal.Hi_License.LicenseDetail.LicenseType = HiLicenseTypeEnum.LifeTime;
                TelmelinGlobal.Hi_License.LicenseDetail.ExpirationDate = HiLicense.LifeTimeDate;
                TelmelinGlobal.Hi_License.LicenseDetail.LicenseExpired = false;
            }
            
            // Listeners run after both stores are updated. HasCustomDrills is not touched here.
            OnNewProductRegistered(new EventArgs());
        }

        public static void UpdateProductList()
        {
            // Rebuilt from scratch, so entries removed from Products also disappear from
            // UserModules.
            UserModules.Clear();

            foreach (string prLic in TelmelinGlobal.Hi_License.LicenseDetail.Products)
            {
                // Each entry needs at least three '#'-separated fields, with an integer id and
                // True or False. Otherwise the index or Parse throws and the rebuild stops part
                // way.
                string[] licP = prLic.Split('#'); 
                int id = int.Parse(licP[0]); 
                string key = licP[1]; 
                bool act = bool.Parse(licP[2]);
                
                LicenseDto lc = new LicenseDto();
                lc.ProductId = id;
                lc.Active = act;
                lc.SerialNumber = key;

                // When an id appears twice, the first entry wins.
                if (!UserModules.ContainsKey(id))
                    UserModules.Add(id, lc);
                
                // Only sets the flag; resetting it is left to UpdateUserInfo.
                if (id == 2 && act) 
                    mHasCustomDrills = true;
            }
        }

        public static string GetLicenseString()
        {
            // One character per product id, from 0 to 49. An active product with an id outside
            // that range throws IndexOutOfRangeException. Example: active ids 1 and 2 give "011"
            // followed by 47 zeros.
            string str = new string('0', 50);
            char[] strCh = str.ToCharArray();

            foreach (var item in UserModules)
            {
                if (item.Value.Active == true)
                {
                    strCh[item.Value.ProductId] = '1';
                }
            }

            return  new string(strCh);
        }

        public static void ClearUser()
        {
            LoggedIn = false;
            AccountBlocked = false;
            TelmelinGlobal.Hi_License.ClearLicenseInfo();
            // Rebuilds UserModules from whatever Products ClearLicenseInfo leaves behind.
            // mHasCustomDrills is not reset here.
            UpdateProductList();
        }

        public static void UpdateUserInfo(UserInfoDto user, string jwt)
        {
            // A null user is treated as signed out, and the state is cleared instead.
            if (user == null)
            {
                NormetixUser.ClearUser();
                return;
            }

            // Reset before the loop so the flag reflects only this user's licenses.
            mHasCustomDrills = false;

            UserDto userDto = user.User;

            TelmelinGlobal.Hi_License.LicenseDetail.UserID = userDto.Id;
            TelmelinGlobal.Hi_License.LicenseDetail.UserName = userDto.Username;
            TelmelinGlobal.Hi_License.LicenseDetail.UserEmail = userDto.Email;
            TelmelinGlobal.Hi_License.LicenseDetail.EmailVerified = userDto.Verified.Value;
            TelmelinGlobal.Hi_License.LicenseDetail.UserRole = HiUserRoleEnum.Online;

            // A null jwt keeps the previous token.
            if (jwt != null) 
                TelmelinGlobal.Hi_License.LicenseDetail.JWT = jwt;

            TelmelinGlobal.Hi_License.LicenseDetail.Products.Clear();

            // Unregistered defaults with an expiry 30 days from now. They remain only if no active
            // product 1 license is found.
            TelmelinGlobal.Hi_License.LicenseDetail.LicenseKey = "XXXX-XXXX-XXXX-XXXX";
            TelmelinGlobal.Hi_License.LicenseDetail.LicenseType = HiLicenseTypeEnum.Unregistered;
            TelmelinGlobal.Hi_License.LicenseDetail.ExpirationDate = DateTime.Now.AddDays(30);
            TelmelinGlobal.Hi_License.LicenseDetail.LicenseExpired = false;

            for (int i = 0; i < user.Licenses.Count; i++)
            {
                // GetNormetixLicense scans the whole list, so every pass gets the same result. With
                // no licenses, neither branch runs and the defaults stay.
                LicenseDto ldt = GetNormetixLicense(user.Licenses);

                if (ldt != null)
                {
                    TelmelinGlobal.Hi_License.LicenseDetail.LicenseKey = ldt.SerialNumber;
                    TelmelinGlobal.Hi_License.LicenseDetail.LicenseType = HiLicenseTypeEnum.LifeTime;
                    TelmelinGlobal.Hi_License.LicenseDetail.ExpirationDate = HiLicense.LifeTimeDate;
                    TelmelinGlobal.Hi_License.LicenseDetail.LicenseExpired = false;
                    TelmelinGlobal.Hi_License.Verified = userDto.Verified.Value;
                }
                else
                {
                    // Set on every pass when no active product 1 license exists. It is never
                    // cleared here, even by a later successful update.
                    AccountBlocked = true;
                }

                if (user.Licenses[i].ProductId == 2 && user.Licenses[i].Active)
                {
                    mHasCustomDrills = true; //Custom Drills
                }

                // Written in the same "id#key#active" form that UpdateProductList parses back into
                // UserModules.
                string lic = string.Format("{0}#{1}#{2}", user.Licenses[i].ProductId, user.Licenses[i].SerialNumber, user.Licenses[i].Active);

                TelmelinGlobal.Hi_License.LicenseDetail.Products.Add(lic);
            }
            // Rebuilds UserModules and sets mHasCustomDrills from the strings just written.
            UpdateProductList();
        }

        private static LicenseDto GetNormetixLicense(List<LicenseDto> userLic)
        {
            // Returns the first active product 1 license, or null when none is active or the list
            // is empty.
            LicenseDto lic = null;
            foreach (LicenseDto ld in userLic)
            {
                if (ld.ProductId == 1 && ld.Active)
                {
                    lic = ld;
                    break;
                }
            }

            return lic;
        }

        /// <summary>
        /// Refreshes the profile fields only. Products is emptied and nothing refills it, so
        /// UserModules ends up empty and the license falls back to unregistered. JWT,
        /// AccountBlocked and mHasCustomDrills keep their current values.
        /// </summary>
        public static void UpdateUserInfo(AlraDor.API.Users.GetUserResult user)
        {
            UserDto userDto = user.User.User;

            TelmelinGlobal.Hi_License.LicenseDetail.UserID = userDto.Id;
            TelmelinGlobal.Hi_License.LicenseDetail.UserName = userDto.Username;
            TelmelinGlobal.Hi_License.LicenseDetail.UserEmail = userDto.Email;
            TelmelinGlobal.Hi_License.LicenseDetail.EmailVerified = userDto.Verified.Value;
            TelmelinGlobal.Hi_License.LicenseDetail.UserRole = HiUserRoleEnum.Online;

            TelmelinGlobal.Hi_License.LicenseDetail.Products.Clear();

            TelmelinGlobal.Hi_License.LicenseDetail.LicenseKey = "XXXX-XXXX-XXXX-XXXX";
            TelmelinGlobal.Hi_License.LicenseDetail.LicenseType = HiLicenseTypeEnum.Unregistered;
            TelmelinGlobal.Hi_License.LicenseDetail.ExpirationDate = DateTime.Now.AddDays(30);
            TelmelinGlobal.Hi_License.LicenseDetail.LicenseExpired = false;

            UpdateProductList();
        }
    }
}
