/*
 * Pairs one product with its list of version records.
 */
using System.Collections.Generic;

namespace AlraDor.API
{
    public class ProductInfoDto
    {
        public ProductDto Product { get; set; }
        public List<VersionTrackerDto> Versions { get; set; }
    }
}
