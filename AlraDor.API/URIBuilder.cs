using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;

namespace AlraDor.API
{
    public static class URIBuilder
    {
        /// <summary>
        /// Every relative address is prefixed with this, so endpoint paths must not start with a
        /// slash to avoid a double slash. Read once from the appSettings key "ApiBaseAddress", with
        /// the service's own host as the default; a caller or test may set it.
        /// </summary>
        public static string BaseAddress { get; set; } = ConfigurationManager.AppSettings["ApiBaseAddress"] ?? "https://api.service.example/";

        public static Uri BuildURI(string address)
        {
            address = ValidateURI(address);
            return new Uri(address);
        }
        public static Uri BuildURI(string baseAddress, Dictionary<string, object> @params)
        {
            // Without parameters no "?" is appended.
            if (@params == null || @params.Count == 0)
                return BuildURI(baseAddress);

            baseAddress = ValidateURI(baseAddress);

            var builder = new StringBuilder();
            builder.Append(baseAddress);

            // Values are URL-encoded, so "&", "=" or spaces stay inside their value.
            // Example: {a=1, b=x y} gives base?a=1&b=x%20y.
            var key = @params.Keys.ElementAt(0);
            builder.Append($"?{key}={Uri.EscapeDataString($"{@params[key]}")}");

            // ElementAt on the key collection walks from the start each time, so the loop cost
            // grows with the square of the parameter count.
            for (int i = 1; i < @params.Count; i++)
            {
                key = @params.Keys.ElementAt(i);
                builder.Append($"&{key}={Uri.EscapeDataString($"{@params[key]}")}");
            }

            return new Uri(builder.ToString());
        }

        /// <summary>
        /// Validates the given input string and ensures it has a BaseAddress at the start
        /// If no BaseAddress is present, the method adds the BaseAddress to the beginning of the string.
        /// </summary>
        /// <param name="address">The URL to be verified</param>
        private static string ValidateURI(string address)
        {
            // A null address throws here, which CallAPI reports as a data request exception.
            address = address.Trim();
            // The comparison is culture-sensitive and case-sensitive, so an absolute URL to
            // another host still gets the base prefixed.
            if (!address.StartsWith(BaseAddress))
            {
                address = BaseAddress + address;
            }

            return address;
        }
    }
}
