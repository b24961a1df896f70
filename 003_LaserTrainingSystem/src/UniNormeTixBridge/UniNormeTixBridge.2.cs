using LaserTrainingSystem.Velmelio;
using System.IO.MemoryMappedFiles;

namespace LaserTrainingSystem.UniNormeTixBridge
{
    /// <summary>
    /// Fixed layout of the shared memory area; the companion program must use the same name, length
    /// and offsets, so changing any value breaks the exchange.
    /// </summary>
    static class UniNormeTixBridge
    {
        public const long OFFSET = 0; // 0
        public const long LENGTH = 2000; // Puffer N
        public const string MMF_NAME = "UNT{9D303CC4-A646-45BC-A9F3-CBBBAE6379CF}LTS" ;
        /// <summary>
        /// Each value sits 100 bytes after the previous one; all offsets must stay below LENGTH
        /// 2000.
        /// </summary>
        public const long OFFSET_WIDTH = 500;
        public const long OFFSET_HEIGHT = 600;
        public const long OFFSET_STARTWIDTH = 700;
        public const long OFFSET_STARTHEIGHT = 800;
        public const long OFFSET_TOTALWIDTH = 900;
        public const long OFFSET_TOTALHEIGHT = 1000;
        public const long OFFSET_LICENCE = 1100;
    }
}
