/*
 * Holds a serial number and product ID; LicenseTypeId is 2 unless set.
 */
namespace AlraDor.API {
    public class AddLicenseParam {
        public string SerialNumber { get; set; }
        public int ProductId { get; set; }
        public int LicenseTypeId { get; set; } = 2;
    }
}
