using System;
using System.IO.MemoryMappedFiles;
using System.Text;
using LaserTrainingSystem.UniNormeTixBridge;

namespace AlraDor.Bridge
{
    /// <summary>
    /// Writes hits, the licence string and the module start info into the shared memory area
    /// that the modules read (layout: UniNormeTixBridge, read back by Receiver). Nothing is sent
    /// while the bridge is closed.
    /// </summary>
    public class HiBridge
    {
        private MemoryMappedFile mMMF;
        private MemoryMappedViewAccessor mAccessor;
        private readonly object mLock = new object();

        public HiBridge()
        {
        }

        public void OpenBridge()
        {
            lock (mLock)
            {
                mMMF = MemoryMappedFile.CreateOrOpen(UniNormeTixBridge.MMF_NAME, UniNormeTixBridge.LENGTH, MemoryMappedFileAccess.ReadWrite);
                mAccessor = mMMF.CreateViewAccessor(UniNormeTixBridge.OFFSET, UniNormeTixBridge.LENGTH);
            }
        }

        public void CloseBridge()
        {
            lock (mLock)
            {
                mAccessor?.Dispose();
                mMMF?.Dispose();
                mAccessor = null;
                mMMF = null;
            }
        }

        /// <summary>
        /// Frame id, x and y where Receiver.GetBridgedData reads them, then the time stamp.
        /// </summary>
        public void SendData(long frameId, int x, int y, int timeStamp)
        {
            lock (mLock)
            {
                if (mAccessor == null) return;
                mAccessor.Write(1, frameId);
                mAccessor.Write(100, (double)x);
                mAccessor.Write(200, (double)y);
                mAccessor.Write(300, timeStamp);
            }
        }

        /// <summary>
        /// The length, then the ASCII characters, as Receiver.GetLicenceInfo reads them.
        /// </summary>
        public void SendLicenseInfo(string licenseString)
        {
            lock (mLock)
            {
                if (mAccessor == null) return;
                byte[] licArray = Encoding.ASCII.GetBytes(licenseString);
                mAccessor.Write(UniNormeTixBridge.OFFSET_LICENCE, (UInt16)licArray.Length);
                mAccessor.WriteArray<byte>(UniNormeTixBridge.OFFSET_LICENCE + 2, licArray, 0, licArray.Length);
            }
        }

        public string GetLicenceInfo()
        {
            lock (mLock)
            {
                if (mAccessor == null) return null;
                byte[] licArray = new byte[mAccessor.ReadUInt16(UniNormeTixBridge.OFFSET_LICENCE)];
                mAccessor.ReadArray<byte>(UniNormeTixBridge.OFFSET_LICENCE + 2, licArray, 0, licArray.Length);
                return Encoding.ASCII.GetString(licArray);
            }
        }

        public void SendModuleStartInfo(int startInfo)
        {
            lock (mLock)
            {
                if (mAccessor == null) return;
                mAccessor.Write(UniNormeTixBridge.OFFSET_MODULESTART, startInfo);
            }
        }

        public int GetModuleStartInfo()
        {
            lock (mLock)
            {
                if (mAccessor == null) return 0;
                return mAccessor.ReadInt32(UniNormeTixBridge.OFFSET_MODULESTART);
            }
        }
    }
}
