/*
 * Holds one user record: UserRoleID, DateClosed, Verified and Active are nullable, while HwVerify
 * and CamVerify are plain booleans that default to false, unlike the nullable flags in
 * AddUserHardwareParams.
 */
using System;

namespace AlraDor.API {
    public class UserDto {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public int? UserRoleID { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? DateClosed { get; set; }
        public bool HwVerify { get; set; }
        public string HwFingerprint { get; set; }
        public bool CamVerify { get; set; }
        public string CamSerialNumber { get; set; }

        public bool? Verified { get; set; }

        public bool? Active { get; set; }
    }
}
