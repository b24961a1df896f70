/*
 * Describes a PUT request whose Value is serialized into a JSON body when Build runs. Apart from
 * Method, it matches the generic POST options.
 */
using AlraDor.Serialization;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace AlraDor.API.RequestOptions
{
    internal class PutRequestOptions<T> : IRequestOptions
    {
        public HttpMethod Method { get; protected set; } = HttpMethod.Put;
        public Uri Address { get; protected set; }
        public HttpContent Content { get; protected set; }
        public T Value { get; set; }
        public string address = string.Empty;
        public Dictionary<string, object> @params;

        public PutRequestOptions(string _address, T val, Dictionary<string, object> _params = null)
        {
            address = _address;
            @params = _params;
            Value = val;
        }

        public PutRequestOptions()
        {

        }

        public void Build()
        {
            // Uses the same base-prefixing and query rules as the other options.
            Address = URIBuilder.BuildURI(address, @params);
            // Content is rebuilt from the current Value on each Build call, so building again
            // after changing Value sends the newer body.
            var jsonData = Serializer.Serialize(Value);
            Content = HttpContentBuilder.CreateContent(jsonData);
        }
    }

}
