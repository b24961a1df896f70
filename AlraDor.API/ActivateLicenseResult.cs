/*
 * Extends the shared result fields with an activation flag and user details.
 */
using AlraDor.API;

namespace AlraDor.API {
    public class ActivateLicenseResult : ResultBase {
        public bool ActivatedNewLicense { get; set; }
        public UserInfoDto User { get; set; }
    }
}
