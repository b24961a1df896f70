/*
 * Wraps the license routes of the service as pairs of methods. Each async method fills a
 * request-options object with a relative path and, for POSTs, a parameter object, then hands it to
 * APICaller.CallAPI. CallAPI builds the URI, sends the request and turns every outcome, failures
 * included, into a result object. Each sync twin runs its async partner through Task.Run and
 * blocks on Result. Paths carry no leading slash because URIBuilder prefixes the base address.
 */
using System.Threading.Tasks;
using AlraDor.API.RequestOptions;

namespace AlraDor.API.Endpoints
{
    public static class LicenseEndpoints
    {
        public static GenericResult CreateLicense(string serialNumber, int productID)
        {
            // Task.Run starts the async method on the thread pool, so its awaits do not need to
            // resume on the calling thread, which Result keeps blocked until CallAPI returns a
            // result.
            return Task.Run(() => CreateLicenseAsync(serialNumber, productID)).Result;
        }
        public static async Task<GenericResult> CreateLicenseAsync(string serialNumber, int productID)
        {
            // The serial number and product ID travel in the JSON body, serialized only when
            // CallAPI calls Build on the options.
            var value = new AddLicenseParam
            {
                SerialNumber = serialNumber,
                ProductId = productID
            };

            return await APICaller.CallAPI<GenericResult>(new PostRequestOptions<AddLicenseParam>
            {
                address = $"license/CreateLicense",
                Value = value
            });
        }
        public static async Task<ActivateLicenseResult> ActivateLicenseAsync(string serialNumber, string email, int productID)
        {
            var value = new ActivateLicenseParam
            {
                SerialNumber = serialNumber,
                Email = email,
                ProductID = productID,
            };

            return await APICaller.CallAPI<ActivateLicenseResult>(new PostRequestOptions<ActivateLicenseParam>
            {
                address = $"license/ActivateLicense",
                Value = value
            });
        }
        public static ActivateLicenseResult ActivateLicense(string serialNumber, string email, int productID)
        {
            return Task.Run(() => ActivateLicenseAsync(serialNumber, email, productID)).Result;
        }

        public static async Task<GetLicenseResult> GetLicensesAsync()
        {
            return await APICaller.CallAPI<GetLicenseResult>(new GetRequestOptions
            {
                address = $"license/GetLicenses"
            });
        }
        public static GetLicenseResult GetLicenses()
        {
            return Task.Run(() => GetLicensesAsync()).Result;
        }

        public static GetLicenseDetailsResult GetLicenseInfo(string serialKey)
        {
            return Task.Run(() => GetLicenseInfoAsync(serialKey)).Result;
        }

        public static async Task<GetLicenseDetailsResult> GetLicenseInfoAsync(string serialKey)
        {
            // The key is put in as the last path segment as it stands, so "ABC" gives BaseAddress
            // + "license/ABC".
            return await APICaller.CallAPI<GetLicenseDetailsResult>(new GetRequestOptions
            {
                address = $"license/{serialKey}"
            });
        }

        public static GetLicenseTypesResult GetLicenseTypes()
        {
            return Task.Run(() => GetLicenseTypesAsync()).Result;
        }
        public static async Task<GetLicenseTypesResult> GetLicenseTypesAsync()
        {
            return await APICaller.CallAPI<GetLicenseTypesResult>(new GetRequestOptions { address = $"license/LicenseTypes" });
        }

        public static GetDetailedLicensesResult GetLicenseDetails()
        {
            return Task.Run(() => GetLicenseDetailsAsync()).Result;
        }
        public static async Task<GetDetailedLicensesResult> GetLicenseDetailsAsync()
        {
            return await APICaller.CallAPI<GetDetailedLicensesResult>(new GetRequestOptions { address = $"license/GetLicensesDetailed" });
        }

        public static GetDetailedLicensesResult GetLicenseDetails(int id)
        {
            return Task.Run(() => GetLicenseDetailsAsync(id)).Result;
        }
        /// <summary>
        /// Unlike the parameterless overload, which reads license/GetLicensesDetailed, this one
        /// puts a single ID in the path yet returns the same GetDetailedLicensesResult type.
        /// </summary>
        public static async Task<GetDetailedLicensesResult> GetLicenseDetailsAsync(int id)
        {
            return await APICaller.CallAPI<GetDetailedLicensesResult>(new GetRequestOptions { address = $"license/GetLicenseDetailed/{id}" });
        }
    }
}
