/*
 * Holds an email and a password, both null until set.
 */
namespace AlraDor.API {
    public class LoginParams {
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
