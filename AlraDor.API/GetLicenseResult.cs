/*
 * Returns the status fields plus a list of licenses.
 */
using System.Collections.Generic;

namespace AlraDor.API {
    public class GetLicenseResult : ResultBase {
        public List<LicenseDto> Licenses { get; set; }
    }
}
