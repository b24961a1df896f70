/*
 * Returns the status fields plus a product name and a version string.
 */
using System;

namespace AlraDor.API
{
    public class GetVersionResult : ResultBase
    {
        public string ProductName { get; set; }
        public string Version { get; set; }
    }
}
