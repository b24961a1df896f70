using System.Threading.Tasks;
using AlraDor.API.RequestOptions;

namespace AlraDor.API.Endpoints
{
    public static class StatusEndpoints
    {
        /// <summary>
        /// Check API status.
        /// </summary>
        /// <returns>GET requests with the server response.</returns>
        public static async Task<VelmelioStatusResult> CheckStatusAsync()
        {
            return await APICaller.CallAPI<VelmelioStatusResult>(new GetRequestOptions
            {
                address = "status/CheckStatus",
            });
        }

        /// <summary>
        /// Check API status.
        /// </summary>
        /// <returns>GET requests with the server response.</returns>
        public static VelmelioStatusResult CheckStatus()
        {
            // Passes the method group to Task.Run and blocks on Result; the caller waits up to the
            // configured timeout.
            return Task.Run(CheckStatusAsync).Result;
        }

    }
}
