/*
 * Holds the outcome of a camera search as a status and message pair. Both properties are
 * read-only, so only a constructor or UpdateStatus can change them.
 */
namespace LaserTrainingSystem
{
    public class LtsCameraSearchResult
    {


        /// <summary>
        /// Leaves the status at the enum's default value and the message empty.
        /// </summary>
        public LtsCameraSearchResult()
        {
            
        }
        public LtsCameraSearchResult(CameraSearchStatus searchStatus,string message)
        {
            this.mSearchStatus = searchStatus;
            this.mMessage = message;
        }
        private CameraSearchStatus mSearchStatus;

        public CameraSearchStatus SearchStatus
        {
            get => mSearchStatus;


        }
        private string mMessage = string.Empty;
        public string Message => mMessage;

        /// <summary>
        /// Sets both fields together so the status and its message stay matched.
        /// </summary>
        public void UpdateStatus(CameraSearchStatus searchStatus, string message)
        {
            this.mSearchStatus = searchStatus;
            this.mMessage = message;
        }
    }
    
}
