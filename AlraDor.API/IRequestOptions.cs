/*
 * Describes one HTTP request by its target address, body content and method.
 */
using System;
using System.Net.Http;

namespace AlraDor.API
{
    public interface IRequestOptions
    {
        Uri Address { get; }
        HttpContent Content { get; }
        HttpMethod Method { get; }

        void Build();
    }
}
