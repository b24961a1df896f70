/*
 * Holds only a product name, which is null when unset.
 */
namespace AlraDor.API
{
    public class GetVersionParam
    {
        public string ProductName { get; set; }
    }
}
