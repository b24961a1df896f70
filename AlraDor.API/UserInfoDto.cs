/*
 * Bundles a user with its role object and its list of licenses.
 */
using System.Collections.Generic;

namespace AlraDor.API {
    public class UserInfoDto {
        public UserDto User { get; set; }
        public UserRoleDto Role { get; set; }
        public List<LicenseDto> Licenses { get; set; }
    }
}
