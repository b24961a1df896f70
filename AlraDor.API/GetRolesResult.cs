/*
 * Returns the status fields plus a list of user roles.
 */
using System.Collections.Generic;

namespace AlraDor.API {
    public class GetRolesResult : ResultBase {
        public List<UserRoleDto> Roles { get; set; }
    }
}
