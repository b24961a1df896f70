/*
 * Returns the status fields plus one product with its versions.
 */
namespace AlraDor.API
{
    public class GetProductResult : ResultBase
    {
        public ProductInfoDto Product { get; set; }
    }
}
