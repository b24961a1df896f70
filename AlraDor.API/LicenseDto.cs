/*
 * Holds one license with an embedded type; unlike LicenseCompleteInfoDto, its activation and
 * expiry dates are non-nullable, so an unset date reads as DateTime.MinValue.
 */
using System;

namespace AlraDor.API
{
    public class LicenseDto
    {
        public int Id { get; set; }
        public int ProductId { get; set; }
        public LicenseTypeDto LicenseType { get; set; }
        public string SerialNumber { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateActivated { get; set; }
        public DateTime DateExpiration { get; set; }
        public bool Active { get; set; }

    }
}
