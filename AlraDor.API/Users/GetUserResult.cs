/*
 * Returns the status fields plus one user with its role and licenses.
 */
namespace AlraDor.API.Users {
    public class GetUserResult : ResultBase {
        public UserInfoDto User { get; set; }

    }
}
