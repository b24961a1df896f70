/*
 * Holds a product name plus a short name, SKU and image link, which default to empty, "0" and
 * empty.
 */
using System;

namespace AlraDor.API
{
    [Serializable()]
    public class AddProductParam
    {
        
        public string Name { get; set; }
        public string ShortName { get; set; } = "";
        public string Sku { get; set; } = "0";
        public string ProductImageLink { get; set; } = "";
    }
}
