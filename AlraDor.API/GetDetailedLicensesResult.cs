/*
 * Returns the shared status fields plus a list of full license records.
 */
using System.Collections.Generic;
using AlraDor.API.Dto;

namespace AlraDor.API {
    public class GetDetailedLicensesResult : ResultBase {
        public List<LicenseCompleteInfoDto> Licenses { get; set; }
    }
}
