/*
 * Holds a SKU, a short name and version details; when unset, the non-nullable DateReleased reads
 * as DateTime.MinValue.
 */
using System;

namespace AlraDor.API
{
    public class ModifyVersionParams
    {
        public string SKU { get; set; }
        public string ShortName { get; set; }
        public string Version { get; set; }
        public DateTime DateReleased { get; set; }
        public string DownloadLink { get; set; }
        public string ModuleFolder { get; set; }
        public string ExecutableFile { get; set; }

    }
}
