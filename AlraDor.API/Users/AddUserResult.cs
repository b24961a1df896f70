/*
 * Returns the status fields, the new user's info and an integer verification code.
 */
namespace AlraDor.API.Users {
    public class AddUserResult : ResultBase {

        public UserInfoDto UserInfo { get; set; }

        public int VerificationCode { get; set; }
    }
}
