/*
 * Returns a login flag, a failure message and user info; JwtToken starts empty rather than null.
 */
namespace AlraDor.API.Users {
    public class LoginResult : ResultBase {
        public bool IsLoggedIn { get; set; }
        public string invalidLoginMessage { get; set; }
        public string JwtToken { get; set; } = string.Empty;

        public UserInfoDto User { get; set; }
    }
}
