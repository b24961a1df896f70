/*
 * Holds an email, a code and a new password.
 */
namespace AlraDor.API.Params {
    public class ResetPasswordParam {
        public string Email { get; set; }
        public string Code { get; set; }
        public string NewPassword { get; set; }
    }
}
