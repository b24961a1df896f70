/*
 * Holds a serializable product whose Id is a string, unlike the integer ProductId fields
 * elsewhere.
 */
using System;

namespace AlraDor.API
{
    [Serializable()]
    public class ProductDto
    {
        public string Id { get; set; }
        public string Sku { get; set; }
        public string ProductName { get; set; }
        public string ProductShortName { get; set; }
        public string ProductImageLink { get; set; }
        public bool Active { get; set; }
    }
}
