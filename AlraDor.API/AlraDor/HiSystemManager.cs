using System.Net;

namespace AlraDor
{
    /// <summary>
    /// Shared services of the client library: the file downloader that brings logos, modules,
    /// updates and drivers.
    /// </summary>
    public static class HiSystemManager
    {
        public static HiFileDownloader Hi_FileDownloaderHT { get; } = new HiFileDownloader();

        public static void Init()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        public static void Close()
        {
            if (Hi_FileDownloaderHT.Working)
                Hi_FileDownloaderHT.StopDownload();
        }
    }
}
