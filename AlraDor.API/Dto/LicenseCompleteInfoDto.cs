/*
 * Holds one license record: Id and DateCreated are value types, while the user, product and type
 * IDs, the activation and expiry dates and Active are nullable.
 */
using System;

namespace AlraDor.API.Dto {
    public class LicenseCompleteInfoDto {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? ProductId { get; set; }
        public int? LicenseTypeId { get; set; }
        public string SerialNumber { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? DateActivated { get; set; }
        public DateTime? DateExpiration { get; set; }
        public bool? Active { get; set; }
    }
}
