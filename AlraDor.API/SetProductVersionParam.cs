/*
 * Holds a product name with its version text, download link, module folder and executable file.
 */
using System;

namespace AlraDor.API
{
    public class SetProductVersionParam
    {
        public string ProductName { get; set; }
        public string Version { get; set; }
        public string DownloadLink { get; set; }
        public string ModuleFolder { get; set; }
        public string ExecutableFile { get; set; }
    }
}
