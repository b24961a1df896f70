/*
 * Returns one license with its embedded type and product alongside the status fields; only its
 * activation and expiry dates are nullable, and IsLicenseActivated is kept separate from Active.
 */
using System;

namespace AlraDor.API {
    public class GetLicenseDetailsResult : ResultBase {

        public int Id { get; set; }
        public bool IsLicenseActivated { get; set; }
        public LicenseTypeDto LicenseType { get; set; }
        public string SerialNumber { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? DateActivated { get; set; }
        public DateTime? DateExpiration { get; set; }
        public ProductDto Product { get; set; }
        public bool Active { get; set; }

    }
}
