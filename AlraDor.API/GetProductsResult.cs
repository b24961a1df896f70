/*
 * Returns the status fields plus a list of products with their versions.
 */
using System.Collections.Generic;

namespace AlraDor.API
{
    public class GetProductsResult : ResultBase
    {
        public List<ProductInfoDto> Products { get; set; }
    }
}
