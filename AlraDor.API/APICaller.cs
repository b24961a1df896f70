using AlraDor.API.RequestOptions;
using AlraDor.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace AlraDor.API
{
    /// <summary>
    /// Shared entry point for every HTTP call in the library; all requests go through one static
    /// HttpClient so headers such as the bearer token apply everywhere.
    /// </summary>
    public static class APICaller
    {
        private static HttpClient _client;
        internal static HttpClient Client
        {
            get
            {
                // The client is created lazily on first access, so the timeout is read from
                // ApiConfiguration at that moment; changing TimeOutInSeconds afterwards has no
                // effect on an existing client.
                if (_client == null)
                {
                    WakeClient();
                }
                return _client;
            }
            // Assigning a client replaces the shared instance for every later request, including
            // its authorization header.
            set => _client = value;
        }

        #region helper

        public static async Task<T> RequestDataGet<T>(string address, Dictionary<string, object> @params) where T : ResultBase, new()
        {
            return await RequestDataGet<T>(URIBuilder.BuildURI(address, @params));
        }
        public static async Task<T> RequestDataGet<T>(string address) where T : ResultBase, new()
        {
            return await RequestDataGet<T>(URIBuilder.BuildURI(address));
        }

        /// <summary>
        /// Convenience wrapper over GetJsonAsync.
        /// </summary>
        public static async Task<T> RequestDataGet<T>(Uri address) where T : ResultBase, new()
        {
            return await GetJsonAsync<T>(address);
        }



        /// <summary>
        /// Convenience wrapper over PostJsonAsync.
        /// </summary>
        public static async Task<T> RequestDataPost<T>(Uri address, string jsonContent) where T : ResultBase, new()
        {
            return await PostJsonAsync<T>(address, jsonContent);
        }
        /// <summary>
        /// The carrier is serialized to JSON first and then posted as a UTF-8 application/json
        /// body.
        /// </summary>
        public static async Task<T> RequestDataPost<T, T1>(Uri address, T1 carrier) where T : ResultBase, new() where T1 : class
        {
            var jsonSerializedData = Serializer.Serialize(carrier);

            return await RequestDataPost<T>(address, jsonSerializedData);
        }
        public static async Task<T> RequestDataPost<T, T1>(string address, T1 carrier) where T : ResultBase, new() where T1 : class
        {
            return await RequestDataPost<T, T1>(URIBuilder.BuildURI(address), carrier);
        }
        public static async Task<T> RequestDataPost<T>(string address, string jsonContent, Dictionary<string, object> @params) where T : ResultBase, new()
        {
            return await RequestDataPost<T>(URIBuilder.BuildURI(address, @params), jsonContent);
        }
        /// <summary>
        /// The carrier is serialized before the query parameters are appended to the address.
        /// </summary>
        public static async Task<T> RequestDataPost<T, T1>(string address, T1 carrier, Dictionary<string, object> @params) where T : ResultBase, new()
        {
            var data = Serializer.Serialize(carrier);
            return await RequestDataPost<T>(address, data, @params);
        }


        #endregion

        /// <summary>
        /// Executes Get request with an address and returns deserialized <typeparamref name="T"/> type result.
        /// </summary>
        /// <typeparam name="T">Return type</typeparam>
        /// <param name="address"><see cref="Uri"/> type address.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> GetJsonAsync<T>(Uri address) where T : ResultBase, new()
        {
            /* Description:
             * 
             ** Prepare the result variable.
             * 
             ** Create a protected area, 'try-catch' to execute the request and catch exceptions without 'app crash'.
             * 
             ** Execute the request with the received address.
             * 
             * * Wait for the response and store it in the 'result' variable, after deserializing its content.
             * 
             * * Throw if the response has an error code (no success 'StatusCode')
             * 
             ** Catch possible exceptions that will be associated with the result Message.
             * 
             ** Send the request absolute uri for identification. (useful for 'callback' purposes)
             * 
             * Return the request result, if any error ocurred while the requesting process, the message property warns it about it.
             */

            T result = default;

            try
            {
                // The request runs inside the try block so that network failures become a Message
                // on the result instead of an exception for the caller.
                var msg = await Client.GetAsync(address);
                var jsonString = await msg.Content.ReadAsStringAsync();
                // The body is deserialized before the status check, so an error response can still
                // deliver its own fields from the server.
                result = Serializer.Deserialize<T>(jsonString);

                // An empty or unparseable body yields null, so a fresh result is created to keep
                // StatusCode and Uri writable.
                if (result == null) result = new T();
                result.StatusCode = (int)msg.StatusCode;
                // This throws for non-success codes after StatusCode is already set, so the
                // HttpRequestException handler keeps the real code and only adds the message.
                msg.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException e)
            {
                // Result may still be null when the failure happens before a response arrives.
                if (result == null) result = new T();

                result.Message = e.Message;
            }
            catch (Exception e)
            {
                if (result == null) result = new T();

                result.Message = "Data request exception. " + e.Message;
            }

            // Uri is set outside the try block so it is present on success and on every failure
            // path.
            result.Uri = address.AbsoluteUri;

            return result;
        }
        /// <summary>
        /// Executes Get request with an address and returns deserialized <typeparamref name="T"/> type result.
        /// </summary>
        /// <typeparam name="T">Return type</typeparam>
        /// <param name="address">string type address.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> GetJsonAsync<T>(string address) where T : ResultBase, new()
        {
            return await GetJsonAsync<T>(URIBuilder.BuildURI(address));
        }



        /// <summary>
        /// Executes Post request with an address and the content to be posted.
        /// </summary>
        /// <typeparam name="T">Return type</typeparam>
        /// <param name="uri"><see cref="Uri"/> type address.</param>
        /// <param name="content"><see cref="HttpContent"/> to be posted.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> PostJsonAsync<T>(Uri uri, HttpContent content) where T : ResultBase, new()
        {

            /* Description:
             * 
             ** Prepare the result variable.
             * 
             ** Create a protected area, 'try-catch' to execute the request and catch exceptions without 'app crash'.
             * 
             ** Execute the request with the received uri, and the content, to be posted.
             * 
             * * Wait for the response and store it in the 'result' variable, after deserializing its content.
             * 
             * * Throw if the response has an error code (no success 'StatusCode')
             * 
             ** Catch possible exceptions that will be associated with the result Message.
             * 
             ** Send the request absolute uri for identification. (useful for 'callback' purposes)
             * 
             * Return the request result, if any error ocurred while the requesting process, the message property warns it about it.
             */

            T result = default;

            try
            {
                var msg = await Client.PostAsync(uri, content);
                var jsonString = await msg.Content.ReadAsStringAsync();
                // The body is parsed before the success check so server error details are kept on
                // the result.
                result = Serializer.Deserialize<T>(jsonString);

                if (result == null) result = new T();
                result.StatusCode = (int)msg.StatusCode;
                // Status code is stored before this may throw, so the caller sees the code
                // together with the exception message.
                msg.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException e)
            {
                if (result == null) result = new T();

                result.Message = e.Message;
            }
            catch (Exception e)
            {
                if (result == null) result = new T();
                result.Message = "Data request exception. " + e.Message;
            }

            // Uri is always set, whether the post succeeded or failed.
            result.Uri = uri.AbsoluteUri;

            return result;
        }
        /// <summary>
        /// Executes Post request with an address and the content to be posted.
        /// </summary>
        /// <typeparam name="T">Return type</typeparam>
        /// <param name="address"><see cref="string"/> type address.</param>
        /// <param name="content"><see cref="HttpContent"/> to be posted.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> PostJsonAsync<T>(string address, HttpContent content) where T : ResultBase, new()
        {
            return await PostJsonAsync<T>(URIBuilder.BuildURI(address), content);
        }
        /// <summary>
        /// Executes Post request with an address and the content to be posted.
        /// </summary>
        /// <typeparam name="T">Return type</typeparam>
        /// <param name="address"><see cref="string"/> type address.</param>
        /// <param name="jsonContent"><see cref="string"/> json content to be posted.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> PostJsonAsync<T>(string address, string jsonContent) where T : ResultBase, new()
        {
            var content = HttpContentBuilder.CreateContent(jsonContent);
            return await PostJsonAsync<T>(address, content);
        }
        /// <summary>
        /// Executes Post request with an address and the content to be posted.
        /// </summary>
        /// <typeparam name="T">Return type</typeparam>
        /// <param name="address"><see cref="Uri"/> type address.</param>
        /// <param name="jsonContent"><see cref="string"/> json content to be posted.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> PostJsonAsync<T>(Uri address, string jsonContent) where T : ResultBase, new()
        {
            var content = HttpContentBuilder.CreateContent(jsonContent);
            return await PostJsonAsync<T>(address, content);
        }



        /// <summary>
        /// Executes Put request with an address and the content to be sent.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="address"><see cref="string"/> type address.</param>
        /// <param name="content"><see cref="string"/> to be sent.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> PutJsonAsync<T>(string address, string content, Dictionary<string, object> @params) where T : ResultBase, new()
        {
            return await PutJsonAsync<T>(URIBuilder.BuildURI(address, @params), content);
        }
        /// <summary>
        /// Executes Put request with an address and the content to be sent.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="address"><see cref="string"/> type address.</param>
        /// <param name="content"><see cref="HttpContent"/> to be sent.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> PutJsonAsync<T>(string address, HttpContent content, Dictionary<string, object> @params) where T : ResultBase, new()
        {
            return await PutJsonAsync<T>(URIBuilder.BuildURI(address, @params), content);
        }
        /// <summary>
        /// Executes Put request with an address and the content to be sent.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="address"><see cref="string"/> type address.</param>
        /// <param name="content"><see cref="string"/> to be sent.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> PutJsonAsync<T>(string address, string content) where T : ResultBase, new()
        {
            return await PutJsonAsync<T>(URIBuilder.BuildURI(address), content);
        }
        /// <summary>
        /// Executes Put request with an address and the content to be sent.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="uri"><see cref="Uri"/> type address.</param>
        /// <param name="content"><see cref="string"/> to be sent.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> PutJsonAsync<T>(Uri uri, string content) where T : ResultBase, new()
        {
            var _content = HttpContentBuilder.CreateContent(content);
            return await PutJsonAsync<T>(uri, _content);
        }
        /// <summary>
        /// Executes Put request with an address and the content to be sent.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="uri"><see cref="Uri"/> type address.</param>
        /// <param name="content"><see cref="HttpContent"/> to be sent.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T> PutJsonAsync<T>(Uri uri, HttpContent content) where T : ResultBase, new()
        {
            /* Description:
             * 
             ** Prepare the result variable.
             * 
             ** Create a protected area, 'try-catch' to execute the request and catch exceptions without 'app crash'.
             * 
             ** Execute the request with the received uri, and the content to be sent.
             * 
             * * Wait for the response and store it in the 'result' variable, after deserializing its content.
             * 
             * * Throw if the response has an error code (no success 'StatusCode')
             * 
             ** Catch possible exceptions that will be associated with the result Message.
             * 
             ** Send the request absolute uri for identification. (useful for 'callback' purposes)
             * 
             * Return the request result, if any error ocurred while the requesting process, the message property warns it about it.
             */

            T result = default;

            try
            {
                var msg = await Client.PutAsync(uri, content);
                var jsonString = await msg.Content.ReadAsStringAsync();
                // The body is parsed before the success check so server error details are kept on
                // the result.
                result = Serializer.Deserialize<T>(jsonString);

                if (result == null) result = new T();
                result.StatusCode = (int)msg.StatusCode;
                // Status code is stored before this may throw, so the caller sees the code
                // together with the exception message.
                msg.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException e)
            {
                if (result == null) result = new T();

                result.Message = e.Message;
            }
            catch (Exception e)
            {
                if (result == null) result = new T();
                result.Message = "Data request exception. " + e.Message;
            }

            result.Uri = uri.AbsoluteUri;

            return result;
        }

        /// <summary>
        /// Executes Put request with an address and the content to be sent.
        /// </summary>
        /// <typeparam name="T">Type of the content to be sent.</typeparam>
        /// <typeparam name="T1">Return type.</typeparam>
        /// <param name="address"><see cref="string"/> type address.</param>
        /// <param name="content"><typeparamref name="T"/> to be sent, it is serialized to <see cref="string"/> value.</param>
        /// <returns><see cref="ResultBase"/> inherited type request result.</returns>
        public static async Task<T1> PutJsonAsync<T, T1>(string address, T content) where T1 : ResultBase, new()
        {
            var serializedContent = Serializer.Serialize(content);
            return await PutJsonAsync<T1>(address, serializedContent);
        }



        private static void WakeClient()
        {
            if (_client == null)
            {
                _client = new HttpClient();
                // TimeOutInSeconds is a float, so fractional values such as 2.5 give a 2.5 second
                // timeout.
                _client.Timeout = TimeSpan.FromSeconds(ApiConfiguration.TimeOutInSeconds);
            }
        }
        /// <summary>
        /// Main path used by the endpoint classes; unlike the methods above it never calls
        /// EnsureSuccessStatusCode, so a non-success code does not throw and is reported through
        /// StatusCode and Message.
        /// </summary>
        internal static async Task<T> CallAPI<T>(IRequestOptions options) where T : ResultBase, new()
        {

            T result = default;

            try
            {
                // Build must run first: Address and Content are only filled in here, and Build can
                // throw, which the catch blocks turn into a message.
                options.Build();

                // The stopwatch covers only the wait for the response headers, not reading or
                // parsing the body.
                Stopwatch sw = new Stopwatch();
                sw.Start();

                HttpResponseMessage msg;

                if (options.Method == HttpMethod.Get)
                {
                    msg = await Client.GetAsync(options.Address);
                }
                else if (options.Method == HttpMethod.Post)
                {
                    msg = await Client.PostAsync(options.Address, options.Content);
                }
                else if (options.Method == HttpMethod.Put)
                {
                    msg = await Client.PutAsync(options.Address, options.Content);
                }
                else if (options.Method == HttpMethod.Delete)
                {
                    msg = await Client.DeleteAsync(options.Address);
                }
                else
                {
                    // Any other method is rejected here and reported through the generic exception
                    // handler with StatusCode -1.
                    throw new NotSupportedException($"Method {options.Method} is not supported.");
                }

                sw.Stop();

                {
                    var jsonString = await msg.Content.ReadAsStringAsync();
                    result = Serializer.Deserialize<T>(jsonString);

                    if (result == null)
                        result = new T();

                    // StatusCode, timing and Uri are written after deserialization, so they
                    // replace any fields of the same name in the JSON body.
                    result.StatusCode = (int)msg.StatusCode;
                    result.ServerResponseMs = (int)sw.ElapsedMilliseconds;
                    result.Uri = options.Address.AbsoluteUri;

                    // A 401 asks for a login even when the server supplied its own message.
                    if (result.StatusCode == 401)
                        ApiConfiguration.RequestLogin();

                    // A message sent by the server takes precedence; these defaults only fill an
                    // empty one.
                    if (string.IsNullOrWhiteSpace(result.Message))
                    {
                        if (result.StatusCode == (int)HttpStatusCode.BadRequest)
                        {
                            result.Message = "Bad Request.";
                        }
                        else if (result.StatusCode == (int)HttpStatusCode.Forbidden)
                        {
                            result.Message = "Access denied.";
                        }
                        else if (result.StatusCode == (int)HttpStatusCode.Unauthorized)
                        {
                            result.Message = "Unauthorized access.";
                            // RequestLogin ignores repeated calls while a request is pending, so
                            // this second call after the one above has no extra effect.
                            ApiConfiguration.RequestLogin();
                        }
                        else if (result.StatusCode == (int)HttpStatusCode.NotFound)
                        {
                            result.Message = "Resource not found.";
                        }
                        else if (result.StatusCode == (int)HttpStatusCode.InternalServerError)
                        {
                            result.Message = "Internal server error.";
                        }
                        else if (!msg.IsSuccessStatusCode)
                        {
                            result.Message = $"Request failed with status code {result.StatusCode}.";
                        }
                    }
                }
            }
            catch (HttpRequestException)
            {
                if (result == null)
                {
                    result = new T
                    {
                        StatusCode = -1
                    };
                }

                result.Message = "Server is unreachable. Check internet connection.";
            }
            catch (TaskCanceledException)
            {
                if (result == null)
                {
                    result = new T
                    {
                        StatusCode = -1
                    };
                }

                result.Message = "Timed out. Check internet connection.";
            }
            catch (Exception e)
            {
                // Catches Build failures, unsupported methods and deserialization errors; the
                // exception text is appended to the message.
                if (result == null)
                {
                    result = new T
                    {
                        StatusCode = -1
                    };
                }
                result.Message = "Data request exception. " + e.Message;
            }

            return result;
        }

    }
}
