/*
 * Extends GenericResult rather than ResultBase and adds a list of license types.
 */
using System.Collections.Generic;

namespace AlraDor.API {
    public class GetLicenseTypesResult : GenericResult {

        public List<LicenseTypeDto> LicenseTypes { get; set; }
    }
}
