/*
 * Wraps a JSON string as UTF-8 request content labelled application/json, for POST and PUT bodies.
 */
using System.Net.Http;
using System.Text;

namespace AlraDor.API
{
    public static class HttpContentBuilder
    {
        public static HttpContent CreateContent(string json)
        {
            return new StringContent(json, Encoding.UTF8,
                           mediaType: "application/json");
        }
    }
}
