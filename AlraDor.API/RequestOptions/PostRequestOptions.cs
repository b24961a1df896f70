/*
 * Defines two option types for POST requests: the generic one serializes Value into a JSON body,
 * and the plain one sends only an address. Both keep the raw relative address and parameters in
 * public fields and produce Address and Content only in Build. CallAPI runs Build just before
 * sending, so those fields must be set before the call.
 */
using AlraDor.Serialization;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace AlraDor.API.RequestOptions
{
    internal class PostRequestOptions<T> : IRequestOptions
    {
        public HttpMethod Method { get; protected set; } = HttpMethod.Post;
        public Uri Address { get; protected set; }
        public HttpContent Content { get; protected set; }
        public T Value { get; set; }
        public string address = string.Empty;
        public Dictionary<string, object> @params;

        public PostRequestOptions(string _address, T val, Dictionary<string, object> _params = null)
        {
            address = _address;
            @params = _params;
            Value = val;
        }

        public PostRequestOptions()
        {

        }

        public void Build()
        {
            Address = URIBuilder.BuildURI(address, @params);
            // Serialization happens at Build time, so the body reflects Value as it is when
            // CallAPI runs, not as it was when the options were created.
            var jsonData = Serializer.Serialize(Value);
            Content = HttpContentBuilder.CreateContent(jsonData);
        }
    }
    internal class PostRequestOptions : IRequestOptions
    {
        public HttpMethod Method { get; protected set; } = HttpMethod.Post;
        public Uri Address { get; protected set; }
        public HttpContent Content { get; protected set; }
        public string address = string.Empty;

        public Dictionary<string, object> @params;

        public PostRequestOptions(string _address, Dictionary<string, object> _params = null)
        {
            address = _address;
            @params = _params;
        }

        public PostRequestOptions()
        {

        }

        public void Build()
        {
            // Content is never assigned here, so it stays null.
            Address = URIBuilder.BuildURI(address, @params);
        }

    }

}
