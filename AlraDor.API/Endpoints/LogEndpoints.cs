/*
 * Gives read-only access to log data. Each async method sends a GET for a fixed relative path
 * under log/ through APICaller.CallAPI, and each sync twin blocks on it with Task.Run(...).Result.
 */
using AlraDor.API.Log;
using System.Threading.Tasks;

namespace AlraDor.API.Endpoints
{
    public static class LogEndpoints
    {
        public static GetLogTypes GetLogTypes()
        {
            return Task.Run(() => GetLogTypesAsync()).Result;
        }
        public static async Task<GetLogTypes> GetLogTypesAsync()
        {
            return await APICaller.CallAPI<GetLogTypes>(new GetRequestOptions { address = "log/types" });
        }

        public static GetLogEvents GetLogEvents()
        {
            return Task.Run(() => GetLogEventsAsync()).Result;
        }
        public static async Task<GetLogEvents> GetLogEventsAsync()
        {
            return await APICaller.CallAPI<GetLogEvents>(new GetRequestOptions { address = "log/events" });
        }

        public static GetLogRecords GetLogRecords()
        {
            return Task.Run(() => GetLogRecordsAsync()).Result;
        }
        public static async Task<GetLogRecords> GetLogRecordsAsync()
        {
            return await APICaller.CallAPI<GetLogRecords>(new GetRequestOptions { address = "log/records" });
        }


        public static GetLogRecords GetLogForUser(int userId)
        {
            return Task.Run(() => GetLogForUserAsync(userId)).Result;
        }
        /// <summary>
        /// The user ID becomes a path segment, so 42 gives log/records/user/42. The reply uses the
        /// same GetLogRecords type as the unfiltered list.
        /// </summary>
        public static async Task<GetLogRecords> GetLogForUserAsync(int userId)
        {
            return await APICaller.CallAPI<GetLogRecords>(new GetRequestOptions { address = $"log/records/user/{userId}" });
        }
    }
}
