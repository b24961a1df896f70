/*
 * Holds an email with hardware and camera values; both verify flags are nullable, so null is
 * distinct from false.
 */
namespace AlraDor.API {
    public class AddUserHardwareParams {
        public string Email { get; set; }
        public bool overrideHWChanges { get; set; }
        public bool? hwVerify { get; set; }
        public string hwFingerprint { get; set; }
        public bool? camVerify { get; set; }
        public string camSerialNumber { get; set; }
    }
}
