/*
 * Checks a remote status endpoint and records the outcome in ApiStatus. The constructor runs the
 * blocking check only for online users and otherwise marks the status as offline. ApiStatusAsync
 * performs the check asynchronously and returns the raw result.
 */
using System;
using AlraDor.API.Endpoints;

namespace VirtualShootingRange
{
    class HiApi
    {
        public AlraDor.API.VelmelioStatusResult Status;
        public bool InternetState;

        public AlraDor.HiStatus ApiStatus = new AlraDor.HiStatus();

        public HiApi()
        {
            if (NormetixUser.IsOnlineUser)
                CheckApiStatus();
            else
                ApiStatus.SetStatus(false, "Offline User");
        }

        public void CheckApiStatus()
        {
            try
            {
                // The status starts as OK and is overwritten only by a non-200 code or an
                // exception.
                ApiStatus.SetStatus(true, "OK");

                Status = StatusEndpoints.CheckStatus();

                if (Status.StatusCode  != 200)
                    ApiStatus.SetStatus(false, Status.Message);

                // The token is inserted after a non-200 status as well; only an exception skips
                // this step.
                AlraDor.API.ApiConfiguration.InsertToken(NormetixUser.JWT);
            }
            catch (Exception ex)
            {
                ApiStatus.SetStatus(false, ex.Message??"");
            }
        }

        public async System.Threading.Tasks.Task<AlraDor.API.VelmelioStatusResult> ApiStatusAsync()
        {
            try
            {
                return await StatusEndpoints.CheckStatusAsync();
            }
            catch (Exception ex)
            {
                LaserTrainingSystem.LtsErrorLog.LogError("Api Status: " + ex.Message);
                // Failures are logged and returned as null, so callers must check the result for
                // null.
                return null;
            }
        }

    }
}
