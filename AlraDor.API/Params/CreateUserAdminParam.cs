/*
 * Holds new account credentials plus an auto-verify flag, a role object and an isActive flag,
 * which default to false, null and false.
 */
using AlraDor.API;

namespace AlraDor.API.Params {
    public class CreateUserAdminParam {
        public string Email { get; set; }
        public string Username { get; set; }
        public string Pwd { get; set; }

        public bool AutoVerifyEmail { get; set; }
        public UserRoleDto AccountRole { get; set; }
        public bool isActive { get; set; }
    }
}
