/*
 * Returns the status fields plus a list of log events.
 */
using System.Collections.Generic;


namespace AlraDor.API {
    public class GetLogEvents : ResultBase {
        public List<LogEventDto> logEvents { get; set; }
    }
}
