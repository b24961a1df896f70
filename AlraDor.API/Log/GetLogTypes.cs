using System.Collections.Generic;

namespace AlraDor.API.Log {
    /// <summary>
    /// Lives in the AlraDor.API.Log namespace, unlike its sibling log results.
    /// </summary>
    public class GetLogTypes : ResultBase {
        public List<LogTypeDto> logTypes { get; set; }
    }
}
