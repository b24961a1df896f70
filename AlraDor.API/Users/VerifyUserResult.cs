/*
 * Extends GenericResult with a JWT string that starts empty rather than null.
 */
namespace AlraDor.API.Users {
    public class VerifyUserResult : GenericResult {
        public string JWT { get; set; } = string.Empty;
    }
}
