/*
 * Runs the AlraDor client library end to end through its static endpoint classes against the
 * service process that StandInFixture starts once for this class and addresses through
 * URIBuilder.BaseAddress. The service keeps its state across tests, so each test registers its own
 * user under a fresh random email and gives created products unique names. ApiConfiguration holds
 * one JWT for the whole process. VerifyUser and Login are expected to set it, and later authorized
 * calls in the same test depend on it. Failures come back as result objects carrying a status code
 * and a fixed message, and the tests check those instead of catching exceptions.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using AlraDor.API.Endpoints;
using AlraDor.API.Users;
using Xunit;

namespace AlraDor.API.Tests
{
    /// <summary>
    /// The library's jobs through its endpoint classes against the web-service stand-in.
    /// </summary>
    public class AlraDorApiTests : IClassFixture<StandInFixture>
    {
        /// <summary>
        /// Every account gets the username "tester", so only the email and password vary. Some
        /// callers ignore the result and register only to create the account.
        /// </summary>
        private static AddUserResult Register(string email, string password)
        {
            return UserEndpoints.AddUser(new AddUserParams { Email = email, Username = "tester", Pwd = password });
        }

        private static string NewEmail()
        {
            // A GUID in "N" format is 32 hex digits without hyphens, which makes each address
            // unique to the run.
            return Guid.NewGuid().ToString("N") + "@test.local";
        }

        [Fact]
        public void Status()
        {
            var status = StatusEndpoints.CheckStatus();

            Assert.Equal(200, status.StatusCode);
            Assert.True(status.Functional);
            Assert.False(string.IsNullOrEmpty(status.APIVersion));
        }

        [Fact]
        public void UserAccount()
        {
            // A "+" tag in the address must reach the service as it is in the query of GetUser.
            string email = NewEmail().Replace("@", "+tag@");
            var added = Register(email, "first");
            Assert.Equal(200, added.StatusCode);

            // A code one higher than the issued one must get 400 before the real code gets 200,
            // which shows that the issued value is checked.
            Assert.Equal(400, UserEndpoints.VerifyUser(email, added.VerificationCode + 1).StatusCode);
            var verified = UserEndpoints.VerifyUser(email, added.VerificationCode);
            Assert.Equal(200, verified.StatusCode);
            // A successful verification is expected to leave its token in the shared
            // ApiConfiguration.JwtToken.
            Assert.Equal(verified.JWT, ApiConfiguration.JwtToken);

            // A wrong password yields a result with IsLoggedIn false, status 400 and a fixed
            // message, not an exception.
            var refused = UserEndpoints.Login(new LoginParams { Email = email, Password = "wrong" });
            Assert.False(refused.IsLoggedIn);
            Assert.Equal(400, refused.StatusCode);
            Assert.Equal("Wrong email or password.", refused.Message);

            var login = UserEndpoints.Login(new LoginParams { Email = email, Password = "first" });
            Assert.True(login.IsLoggedIn);
            Assert.Equal(login.JwtToken, ApiConfiguration.JwtToken);
            Assert.Equal(email, login.User.User.Email);
            // A newly registered user has no licences.
            Assert.Empty(login.User.Licenses);

            var byId = UserEndpoints.GetUser(login.User.User.Id);
            Assert.True(byId.User.User.Verified);
            // GetUser is looked up once by numeric id and once by email. Both must return the same
            // record, which also shows that the "+" in the email reached the service intact.
            Assert.Equal(byId.User.User.Id, UserEndpoints.GetUser(email).User.User.Id);
            // The user's role must be one of those listed by GetRoles.
            Assert.Contains(UserEndpoints.GetRoles().Roles, r => r.Id == byId.User.Role.Id);

            var reset = UserEndpoints.ResetPassword(email);
            Assert.Equal(200, reset.StatusCode);
            // The reset code arrives inside the message text, and the first run of six digits in
            // it is taken as the code.
            string code = Regex.Match(reset.Message, @"\d{6}").Value;
            // Prefixing "000000" gives a twelve-digit string that still contains the real code. A
            // 400 here therefore shows that the whole value is compared, not searched.
            Assert.Equal(400, UserEndpoints.VerifyPasswordReset(email, "000000" + code, "second").StatusCode);
            Assert.Equal(200, UserEndpoints.VerifyPasswordReset(email, code, "second").StatusCode);
            // The new password works only after the reset has been confirmed.
            Assert.True(UserEndpoints.Login(new LoginParams { Email = email, Password = "second" }).IsLoggedIn);
        }

        [Fact]
        public void LicenceActivationIsRefused()
        {
            string email = NewEmail();
            Register(email, "pwd");

            // The service is expected to refuse any serial with 403, leaving the user's licence
            // list empty.
            var result = LicenseEndpoints.ActivateLicense("AAAA-BBBB-CCCC-DDDD", email, 1);

            Assert.Equal(403, result.StatusCode);
            Assert.False(result.ActivatedNewLicense);
            Assert.Equal("Licence refused: this service grants no licences.", result.Message);
            Assert.Empty(UserEndpoints.GetUser(email).User.Licenses);
        }

        [Fact]
        public void Products()
        {
            var products = ProductsEndpoints.GetProducts();
            Assert.Equal(200, products.StatusCode);
            // The service starts with a product whose id is "1" and whose first version is
            // "1.0.0".
            Assert.Equal("1.0.0", products.Products.Single(p => p.Product.Id == "1").Versions[0].NewVersion);

            // A random suffix keeps the name unique, because products persist on the shared
            // service.
            string name = "Module " + Guid.NewGuid().ToString("N");
            Assert.Equal(200, ProductsEndpoints.AddProduct(new AddProductParam { Name = name, ShortName = "MOD" }).StatusCode);
            Assert.Contains(ProductsEndpoints.GetProducts().Products, p => p.Product.ProductName == name && p.Product.Active);

            var set = ProductsEndpoints.AddProductVersion(new SetProductVersionParam { ProductName = name, Version = "2.1.0", DownloadLink = "x.zip" });
            Assert.Equal(200, set.StatusCode);
            // GetVersion looks the product up by name and returns the version set just before. An
            // unknown name yields 404.
            var version = ProductsEndpoints.GetVersion(new GetVersionParam { ProductName = name });
            Assert.Equal("2.1.0", version.Version);
            Assert.Equal(404, ProductsEndpoints.GetVersion(new GetVersionParam { ProductName = "none" }).StatusCode);
        }

        [Fact]
        public void Logs()
        {
            // The registration result carries the new user's id, which is used below to filter the
            // logs.
            int userId = Register(NewEmail(), "pwd").UserInfo.User.Id;

            Assert.NotEmpty(LogEndpoints.GetLogTypes().logTypes);
            // Single fails unless exactly one event is named "Registration".
            int registration = LogEndpoints.GetLogEvents().logEvents.Single(e => e.EventName == "Registration").Id;
            var mine = LogEndpoints.GetLogForUser(userId).logRecords;
            Assert.Contains(mine, r => r.EventId == registration);
            // GetLogForUser must return only records of the given user.
            Assert.All(mine, r => Assert.Equal(userId, r.UserId));
            Assert.Contains(LogEndpoints.GetLogRecords().logRecords, r => r.UserId == userId);
        }

        [Fact]
        public void CallerErrorMessages()
        {
            var notFound = LicenseEndpoints.GetLicenseInfo("NO-SUCH-SERIAL");
            Assert.Equal(404, notFound.StatusCode);
            Assert.Equal("Resource not found.", notFound.Message);

            // A null parameter object is expected to produce a 500 from the service.
            var serverError = ProductsEndpoints.AddProduct(null);
            Assert.Equal(500, serverError.StatusCode);
            Assert.Equal("Internal server error.", serverError.Message);

            // BaseAddress is one static value used by every endpoint. It is restored in finally so
            // that later tests don't keep calling the dead port.
            string address = URIBuilder.BaseAddress;
            URIBuilder.BaseAddress = "http://127.0.0.1:1/";
            try
            {
                var unreachable = StatusEndpoints.CheckStatus();
                // When no response arrives at all, the status code is -1, and the message is read
                // through the ResultBase type.
                Assert.Equal(-1, unreachable.StatusCode);
                Assert.Equal("Server is unreachable. Check internet connection.", ((ResultBase)unreachable).Message);
            }
            finally
            {
                URIBuilder.BaseAddress = address;
            }
        }

        [Fact]
        public void UnauthorizedRequestsLogin()
        {
            string email = NewEmail();
            Register(email, "pwd");
            int requests = 0;
            // The handler counts how often the library asks for a login and answers with the
            // registered credentials.
            ApiConfiguration.OnRequestLogin handler = () =>
            {
                requests++;
                return new LoginParams { Email = email, Password = "pwd" };
            };
            // Clearing the token makes the next authorized call fail with 401.
            ApiConfiguration.JWT(null);
            ApiConfiguration.e_OnRequestLogin += handler;
            try
            {
                // This first call still reports 401, but it must have raised the login request at
                // least once.
                var denied = UserEndpoints.AuthorizeOnlyEndpoint();
                Assert.Equal(401, denied.StatusCode);
                Assert.Equal("Unauthorized access.", denied.Message);
                Assert.True(requests > 0);
                // The handler's credentials logged in, so the next call is authorized.
                Assert.Equal(200, UserEndpoints.AuthorizeOnlyEndpoint().StatusCode);
                // An ordinary user's token is accepted by the authorized endpoint but gets 403
                // from the admin-only one.
                Assert.Equal(403, UserEndpoints.AdminOnlyEndpoint().StatusCode);
            }
            finally
            {
                // The event is static, so the handler is detached even on failure to keep it from
                // firing in other tests.
                ApiConfiguration.e_OnRequestLogin -= handler;
            }
        }
    }
}
