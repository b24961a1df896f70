/*
 * Holds a relative address and optional query parameters for a GET. Build turns them into the
 * absolute Address that CallAPI reads, and Content is never set, so it stays null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace AlraDor.API
{
    public class GetRequestOptions : IRequestOptions
    {
        public HttpMethod Method { get; protected set; } = HttpMethod.Get;
        public Uri Address { get; protected set; }
        public HttpContent Content { get; protected set; }

        public string address = string.Empty;
        public Dictionary<string, object> @params;

        public GetRequestOptions(string _address, Dictionary<string, object> _params = null)
        {
            address = _address;
            @params = _params;
        }

        public GetRequestOptions()
        {

        }

        public void Build()
        {
            // Null or empty @params yields a URI with no query string.
            Address = URIBuilder.BuildURI(address, @params);
        }
    }
}
