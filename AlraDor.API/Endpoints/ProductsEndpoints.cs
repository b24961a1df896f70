/*
 * Exposes the product routes of the service, pairing each async call with a sync version that
 * blocks on Task.Run(...).Result. Updates go out as PUT with a serialized DTO, additions and
 * version lookups as POST with a JSON body, and listings as GET. All pass through
 * APICaller.CallAPI, which always hands back a result object whose StatusCode and Message carry
 * any failure instead of throwing. The class is not static, but it declares only static members.
 */
using System.Threading.Tasks;
using AlraDor.API.RequestOptions;

namespace AlraDor.API.Endpoints
{
    public class ProductsEndpoints
    {
        public static GenericResult ModifyProduct(ProductDto dto, int id)
        {
            return Task.Run(() => ModifyProductAsync(dto, id)).Result;
        }
        public static async Task<GenericResult> ModifyProductAsync(ProductDto dto, int id)
        {
            // The product ID goes into the path, while the DTO fields are serialized as the PUT
            // body when CallAPI builds the options.
            return await APICaller.CallAPI<GenericResult>(new PutRequestOptions<ProductDto>
            {
                address = $"product/UpdateProduct/{id}",
                Value = dto
            });
        }

        public static GenericResult ModifyProductVersion(ModifyVersionParams modifyProductVersionParam)
        {
            return Task.Run(() => ModifyProductVersionAsync(modifyProductVersionParam)).Result;
        }
        public static async Task<GenericResult> ModifyProductVersionAsync(ModifyVersionParams modifyProductVersionParam)
        {
            // The path has no ID segment, so everything this request sends is in the serialized
            // modifyProductVersionParam body.
            return await APICaller.CallAPI<GenericResult>(new PutRequestOptions<ModifyVersionParams>
            {
                address = $"product/UpdateVersion",
                Value = modifyProductVersionParam
            });
        }

        public static async Task<GetProductsResult> GetProductsAsync()
        {
            return await APICaller.CallAPI<GetProductsResult>(new GetRequestOptions { address = "product/GetProducts" });
        }
        public static GetProductsResult GetProducts()
        {
            return Task.Run(() => GetProductsAsync()).Result;
        }

        public static async Task<GenericResult> AddProductAsync(AddProductParam productParams)
        {
            return await APICaller.CallAPI<GenericResult>(new PostRequestOptions<AddProductParam>
            {
                address = "product/AddProduct",
                Value = productParams
            });
        }
        public static GenericResult AddProduct(AddProductParam productParams)
        {
            return Task.Run(() => AddProductAsync(productParams)).Result;
        }

        public static GetVersionResult GetVersion(GetVersionParam versionParam)
        {
            return Task.Run(() => GetVersionAsync(versionParam)).Result;
        }
        public static async Task<GetVersionResult> GetVersionAsync(GetVersionParam versionParam)
        {
            // This lookup is sent as POST, so the GetVersionParam fields go in the JSON body
            // rather than in a query string.
            return await APICaller.CallAPI<GetVersionResult>(new PostRequestOptions<GetVersionParam>
            {
                address = "product/GetVersion",
                Value = versionParam
            });
        }

        public static GenericResult AddProductVersion(SetProductVersionParam parm)
        {
            return Task.Run(() => AddProductVersionAsync(parm)).Result;
        }
        public static async Task<GenericResult> AddProductVersionAsync(SetProductVersionParam parm)
        {
            return await APICaller.CallAPI<GenericResult>(new PostRequestOptions<SetProductVersionParam>
            {
                address = "product/SetProductVersion",
                Value = parm
            });
        }

        /// <summary>
        /// Gets the master app download link.
        /// </summary>
        public static GenericResult GetMasterAppDownloadLink()
        {
            return Task.Run(() => GetMasterAppDownloadLinkAsync()).Result;
        }
        public static async Task<GenericResult> GetMasterAppDownloadLinkAsync()
        {
            // With no params the options produce a plain GET to BaseAddress +
            // "product/GetMasterAppLink", and the reply is deserialized into a GenericResult.
            var result = await APICaller.CallAPI<GenericResult>(new GetRequestOptions
            {
                address = $"product/GetMasterAppLink",
            });

            // CallAPI never returns null, so both branches return the same result.
            if (result == null || string.IsNullOrWhiteSpace(result.Message))
            {
                if (result == null) result = new GenericResult();
                return result;
            }

            return result;
        }

        /// <summary>
        /// Tracks if the product is downloaded.
        /// </summary>
        /// <param name="id">The product's ID.</param>
        /// <returns>A <see cref="GenericResult"/>.</returns>
        public static GenericResult ProductDownloaded(int id)
        {
            // This blocks like the other sync methods, and a failed request still yields a
            // GenericResult rather than an exception because CallAPI catches the errors.
            return Task.Run(() => ProductDownloadedAsync(id)).Result;
        }
        /// <summary>
        /// Tracks if the product is downloaded.
        /// </summary>
        /// <param name="id">The product's ID.</param>
        /// <returns>A <see cref="GenericResult"/>.</returns>
        public static Task<GenericResult> ProductDownloadedAsync(int id)
        {
            // The task from CallAPI is returned directly without async/await. The non-generic
            // PostRequestOptions sets only Address in Build and leaves Content null, so this POST
            // sends only the ID in its path: id 7 gives product/ProductDownloaded/7.
            return APICaller.CallAPI<GenericResult>(new PostRequestOptions
            {
                address = $"product/ProductDownloaded/{id}",
            });
        }
    }
}
