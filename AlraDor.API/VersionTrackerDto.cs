/*
 * Holds one release of a product by integer ID: version text, release time, download link, module
 * folder, executable file and a nullable Active flag.
 */
using System;

namespace AlraDor.API
{
    public class VersionTrackerDto
    {
        public int ProductId { get; set; }
        public string NewVersion { get; set; }
        public DateTime DateReleased { get; set; }
        public string DownloadLink { get; set; }
        public string ModuleFolder { get; set; }
        public string ExecutableFile { get; set; }
        public bool? Active{ get; set; }
    }
}
