/*
 * Shared base for results, holding a status code, a message, a URI and the ServerResponseMs
 * integer.
 */
using System;

namespace AlraDor.API {
    public class ResultBase {
        public int StatusCode { get; set; }
        public string Message { get; set; }
        public string Uri { get; set; }
        public int ServerResponseMs { get; set; }
    }
}
