using AlraDor.API.Params;
using AlraDor.API.RequestOptions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraDor.API.Endpoints
{
    /// <summary>
    /// Static wrappers over the user service endpoints. Every call goes through APICaller, and
    /// every blocking method runs its async counterpart on the thread pool and waits on Result. The
    /// blocking form avoids capturing the caller's synchronization context, but it still blocks a
    /// thread and surfaces failures as AggregateException.
    /// </summary>
    public class UserEndpoints
    {
        /// <summary>
        /// Resends the verification email based on there email.
        /// </summary>
        /// <param name="email">The email.</param>
        public static async Task<GenericResult> ResendVerificationTokenAsync(string email)
        {
            // The email is concatenated into the path as is, so characters such as '/' or '?'
            // change the request path.
            return await APICaller.CallAPI<GenericResult>(new PostRequestOptions(string.Concat("user/ResendVerification/", email)));
        }

        /// <summary>
        /// Resends the verification email based on there email.
        /// </summary>
        /// <param name="email">The email.</param>
        public static GenericResult ResendVerificationToken(string email)
        {
            return Task.Run(() => ResendVerificationTokenAsync(email)).Result;
        }

        /// <summary>
        /// Adds the user asynchronous.
        /// </summary>
        /// <param name="userParams">The user parameters.</param>
        public static async Task<Users.AddUserResult> AddUserAsync(AddUserParams userParams)
        {
            return await APICaller.CallAPI<Users.AddUserResult>(new PostRequestOptions<AddUserParams>("user/AddUser", userParams));
        }

        /// <summary>
        /// Adds the user.
        /// </summary>
        /// <param name="userParams">The user parameters.</param>
        public static Users.AddUserResult AddUser(AddUserParams userParams)
        {
            return Task.Run(() => AddUserAsync(userParams)).Result;
        }

        /// <summary>
        /// Creates an admin user asynchronously.
        /// </summary>
        /// <param name="userParams">The user parameters.</param>
        /// <returns>A task of the generic result.</returns>
        public static async Task<GenericResult> CreateUserAdminAsync(Params.CreateUserAdminParam userParams)
        {
            return await APICaller.CallAPI<GenericResult>(new PostRequestOptions<Params.CreateUserAdminParam> ("user/CreateUserAdmin", userParams));
        }

        /// <summary>
        /// Creates an admin user.
        /// </summary>
        /// <param name="userParams">The user parameters.</param>
        /// <returns>The generic result.</returns>
        public static GenericResult CreateUserAdmin(Params.CreateUserAdminParam userParams)
        {
            return Task.Run(() => CreateUserAdminAsync(userParams)).Result;
        }

        /// <summary>
        /// Verifies the user.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="token">The token.</param>
        public static Users.VerifyUserResult VerifyUser(string email, int token)
        {
            return Task.Run(() => VerifyUserAsync(email, token)).Result;
        }

        /// <summary>
        /// Verifies the user asynchronous.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="token">The token.</param>
        public static async Task<Users.VerifyUserResult> VerifyUserAsync(string email, int token)
        {
            var data = new Dictionary<string, object>
                {
                    { "token", token.ToString() }
                };

            // The email is joined onto the path unescaped, while the token travels in the body as
            // a string, e.g. token 4821 is sent as "4821".
            Users.VerifyUserResult user = await APICaller.CallAPI<Users.VerifyUserResult>(new PostRequestOptions("user/Verify/" + email, data));
            // Only a 200 status replaces the stored session token. On a null result or any other
            // status, the previous JwtToken is kept.
            if (user != null && user.StatusCode == 200)
            {
                // This overwrites the process-wide token that later authorized calls use, so
                // verifying one account switches the session to that account.
                ApiConfiguration.JwtToken = user.JWT;
            }

            return user;
        }

        /// <summary>
        /// Gets the users.
        /// </summary>
        public static async Task<Users.GetUsersResult> GetUsersAsync()
        {
            return await APICaller.CallAPI<Users.GetUsersResult>(new GetRequestOptions("user/GetUsers"));
        }

        /// <summary>
        /// Gets the users.
        /// </summary>
        public static Users.GetUsersResult GetUsers()
        {
            return Task.Run(() => GetUsersAsync()).Result;
        }

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public static async Task<Users.GetUserResult> GetUserAsync(int id)
        {
            // The id goes in the path, e.g. id 7 gives "user/GetUser/7". The email overload
            // instead passes the email as a data entry on the same base address.
            return await APICaller.CallAPI<Users.GetUserResult>(new GetRequestOptions($"user/GetUser/{id}"));
        }

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public static Users.GetUserResult GetUser(int id)
        {
            return Task.Run(() => GetUserAsync(id)).Result;
        }

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="email">The email.</param>
        public static async Task<Users.GetUserResult> GetUserAsync(string email)
        {
            var data = new Dictionary<string, object>
                {
                    { "email", email }
                };
            return await APICaller.CallAPI<Users.GetUserResult>(new GetRequestOptions("user/GetUser", data));
        }

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="email">The email.</param>
        public static Users.GetUserResult GetUser(string email)
        {
            return Task.Run(() => GetUserAsync(email)).Result;
        }

        /// <summary>
        /// Logins the specified login parameters.
        /// </summary>
        /// <param name="loginParam">The login parameters.</param>
        public static Users.LoginResult Login(LoginParams loginParam)
        {
            return Task.Run(() => LoginAsync(loginParam)).Result;
        }

        /// <summary>
        /// Logins the asynchronous.
        /// </summary>
        /// <param name="loginParam">The login parameters.</param>
        public static async Task<Users.LoginResult> LoginAsync(LoginParams loginParam)
        {
            Users.LoginResult login = await APICaller.CallAPI<Users.LoginResult>(new PostRequestOptions<LoginParams>("user/Login", loginParam));
            // As with verification, only a 200 status stores the token. A failed login leaves any
            // earlier session token in place.
            if (login != null && login.StatusCode == 200)
            {
                // This is the shared token that AuthorizeOnlyEndpoint and AdminOnlyEndpoint calls
                // rely on after login.
                ApiConfiguration.JwtToken = login.JwtToken;
            }
            return login;
        }

        /// <summary>
        /// Gets the user roles.
        /// </summary>
        public static GetRolesResult GetRoles()
        {
            return Task.Run(() => GetRolesAsync()).Result;
        }

        /// <summary>
        /// Gets the user roles.
        /// </summary>
        public static async Task<GetRolesResult> GetRolesAsync()
        {
            var request = new GetRequestOptions("user/Roles");
            return await APICaller.CallAPI<GetRolesResult>(request);
        }

        /// <summary>
        /// Resets the password.
        /// </summary>
        /// <param name="email">The email.</param>
        public static GenericResult ResetPassword(string email)
        {
            return Task.Run(() => ResetPasswordAsync(email)).Result;
        }

        /// <summary>
        /// Resets the password.
        /// </summary>
        /// <param name="email">The email.</param>
        public static async Task<GenericResult> ResetPasswordAsync(string email)
        {
            // This is the first step of the reset. It uses the same address as
            // VerifyPasswordResetAsync, but sends empty code and password, which marks the request as a
            // reset request rather than a completion.
            var request = new PostRequestOptions<ResetPasswordParam>()
            {
                address = "user/PasswordReset",
                Value = new ResetPasswordParam()
                {
                    Email = email,
                    NewPassword = "",
                    Code = ""
                }
            };
            return await APICaller.CallAPI<GenericResult>(request);
        }

        /// <summary>
        /// Reset Password to set password.
        /// </summary>
        /// <param name="email">The email.</param>
        public static GenericResult VerifyPasswordReset(string email, string code, string newPassword)
        {
            return Task.Run(() => VerifyPasswordResetAsync(email, code, newPassword)).Result;
        }

        /// <summary>
        /// Reset Password to set password.
        /// </summary>
        /// <param name="email">The email.</param>
        public static async Task<GenericResult> VerifyPasswordResetAsync(string email, string code, string newPassword)
        {
            // This is the second step. It sends the code, email and new password together to the
            // same address as ResetPasswordAsync.
            var request = new PostRequestOptions<ResetPasswordParam>()
            {
                address = "user/PasswordReset",
                Value = new ResetPasswordParam()
                {
                    Code = code,
                    Email = email,
                    NewPassword = newPassword
                }
            };
            return await APICaller.CallAPI<GenericResult>(request);

        }

        /// <summary>
        /// This is the same request as UpdateHardwareVerificationForUser, except overrideHWChanges
        /// is true. Null flags and empty strings are sent as they are, so the service decides what
        /// a missing value means.
        /// </summary>
        public static GenericResult OverrideHardwareVerificationForUser(string email, bool? useHWVerification = null, string hwFingerprint = "", bool? userCamVerification = null, string camSerialKey = "")
        {
            return Task.Run(() => OverrideHardwareVerificationForUserAsync(email, useHWVerification, hwFingerprint, userCamVerification, camSerialKey)).Result;
        }
        public static async Task<GenericResult> OverrideHardwareVerificationForUserAsync(string email, bool? useHWVerification = null, string hwFingerprint = "", bool? userCamVerification = null, string camSerialKey = "")
        {
            var request = new PostRequestOptions<AddUserHardwareParams>()
            {
                address = "user/UserHardware",
                Value = new AddUserHardwareParams()
                {
                    Email = email,
                    overrideHWChanges = true,
                    hwVerify = useHWVerification,
                    hwFingerprint = hwFingerprint,
                    camVerify = userCamVerification,
                    camSerialNumber = camSerialKey
                }
            };
            return await APICaller.CallAPI<GenericResult>(request);

        }
        /// <summary>
        /// This is the same request as OverrideHardwareVerificationForUser, with overrideHWChanges
        /// false.
        /// </summary>
        public static GenericResult UpdateHardwareVerificationForUser(string email, bool? useHWVerification = null, string hwFingerprint = "", bool? userCamVerification = null, string camSerialKey="")
        {
            return Task.Run(() => UpdateHardwareVerificationForUserAsync(email, useHWVerification, hwFingerprint, userCamVerification, camSerialKey)).Result;
        }
        public static async Task<GenericResult> UpdateHardwareVerificationForUserAsync(string email, bool? useHWVerification = null, string hwFingerprint = "", bool? userCamVerification = null, string camSerialKey = "")
        {
            var request = new PostRequestOptions<AddUserHardwareParams>()
            {
                address = "user/UserHardware",
                Value = new AddUserHardwareParams()
                {
                    Email = email,
                    overrideHWChanges = false,
                    hwVerify = useHWVerification,
                    hwFingerprint = hwFingerprint,
                    camVerify = userCamVerification,
                    camSerialNumber = camSerialKey
                }
            };
            return await APICaller.CallAPI<GenericResult>(request);

        }
        /// <summary>
        /// Authorizes the only endpoint.
        /// </summary>
        public static GenericResult AuthorizeOnlyEndpoint()
        {
            return Task.Run(() => AuthorizeOnlyEndpointAsync()).Result;
        }

        /// <summary>
        /// Authorizes the only endpoint asynchronous.
        /// </summary>
        private async static Task<GenericResult> AuthorizeOnlyEndpointAsync()
        {
            return await APICaller.CallAPI<GenericResult>(new GetRequestOptions("user/Authenticated"));
        }

        /// <summary>
        /// Administrators the only endpoint.
        /// </summary>
        public static GenericResult AdminOnlyEndpoint()
        {
            return Task.Run(() => AdminOnlyEndpointAsync()).Result;
        }

        /// <summary>
        /// Endpoint to Authorize admins only
        /// </summary>
        /// <returns>A generic result.</returns>
        private async static Task<GenericResult> AdminOnlyEndpointAsync()
        {
            return await APICaller.CallAPI<GenericResult>(new GetRequestOptions("user/AuthenticatedAdmin"));
        }
    }
}
