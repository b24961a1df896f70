using AlraDor.API.Endpoints;
using System.Net.Http.Headers;

namespace AlraDor.API
{
    public static class ApiConfiguration
    {
        /// <summary>
        /// Gets or sets the timeout in seconds for HTTP requests.
        /// </summary>
        public static float TimeOutInSeconds { get; set; } = 10;

        /// <summary>
        /// Starts empty until a token is assigned through JwtToken or JWT.
        /// </summary>
        private static string _jwtToken = string.Empty;
        /// <summary>
        /// Guards RequestLogin so only one login request runs at a time.
        /// </summary>
        private static bool loginRequested = false;
        private static readonly object loginRequestLock = new object();

        /// <summary>
        /// Gets or sets the JWT (JSON Web Token) used for authentication in API requests.
        /// </summary>
        public static string JwtToken
        {
            get => _jwtToken;
            set
            {
                _jwtToken = value;
                // Setting the token also rewrites the Authorization header on the shared client,
                // creating the client if needed.
                SetJwtTokenToClient(value);
            }
        }

        /// <summary>
        /// Sets the JWT token in the authorization header of the HTTP client.
        /// </summary>
        /// <param name="token">The JWT token to set.</param>
        private static void SetJwtTokenToClient(string token)
        {
            APICaller.Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        /// <summary>
        /// Inserts the specified token into the API configuration.
        /// </summary>
        /// <param name="token">The token to be inserted.</param>
        public static void InsertToken(string token)
        {
            // This sets only the header; JwtToken keeps its previous value.
            SetJwtTokenToClient(token);
        }

        /// <summary>
        /// An event triggered when a login is requested.
        /// </summary>
        public static event OnRequestLogin e_OnRequestLogin;

        /// <summary>
        /// Is requested an login event, but client hasn't an specified login parameters on <see cref="e_OnRequestLogin"/> event. It can only do one request per access session.
        /// </summary>
        internal static void RequestLogin()
        {
            // Once the flag is set and the handler returns null, the flag is never cleared, so no
            // later 401 triggers a login again.
            lock (loginRequestLock)
            {
                if (loginRequested)
                    return;

                loginRequested = true;
            }
            var param = e_OnRequestLogin?.Invoke();

            if (param == null)
                return;

            // Login runs only when a handler supplied credentials; the flag is cleared afterwards
            // so a later 401 may ask again.
            UserEndpoints.Login(param);
            loginRequested = false;
        }

        /// <summary>
        /// Sets the JWT token for API configuration.
        /// </summary>
        /// <param name="jwt">The JWT token.</param>
        public static void JWT(string jwt)
        {
            // Null and empty both become an empty token, which still sets a Bearer header with an
            // empty value.
            if (string.IsNullOrEmpty(jwt))
            {
                JwtToken = string.Empty;
                return;
            }
            JwtToken = jwt;
        }

        /// <summary>
        /// A request login delegate.
        /// </summary>
        /// <returns><see cref="LoginParams"/> that contains login credentials.</returns>
        public delegate LoginParams OnRequestLogin();
    }

}
