/*
 * Passes hit points, detection-area sizes and a licence string to another process through one
 * named memory-mapped file of LENGTH bytes. BridgeSenderOld keeps the mapping open and writes
 * values at fixed byte offsets. Receiver opens the same name on each call and reads those offsets,
 * so the two sides agree only through the layout constants in UniNormeTixBridge. A hit takes
 * offsets 1 (frame id), 100 (x), 200 (y) and 300 (time stamp). Nothing orders reads against
 * writes, so a reader sees whatever bytes are there at that moment.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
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
        /// <summary>
        /// Both processes open the mapping by this name; if one side used a different name, each
        /// would get its own separate mapping.
        /// </summary>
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
        public const long OFFSET_MODULESTART = 1200;
    }

    //LTS data

    public class HitPoint
    {
        public float X { get; set; }
        public float Y { get; set; }
        public long ProcTime { get; set; }
        public long TimeStamp { get; }
        public long FrameId { get; set; }
        

        /// <summary>
        /// x and y arrive as double and are narrowed to float, which keeps about seven significant
        /// digits; TimeStamp can be set only here.
        /// </summary>
        public HitPoint( long frameID,double x,  double y, long ms,long timeStamp)
        {
            this.FrameId = frameID;
            this.X = (float)x;
            this.Y = (float)y;
            this.ProcTime = ms;
            this.TimeStamp = timeStamp;
        }
    }
    //CONSUMER BRIDGE/////////////////////
    /// <summary>
    /// LTS Bridge testing platform
    /// </summary>
    public class Receiver{
        /// <summary>
        /// Shared by all calls and restarted in each GetBridgedData, so ProcTime covers only the
        /// latest read, including opening the mapping.
        /// </summary>
        static Stopwatch mStopWatch = new Stopwatch();
        public static HitPoint GetBridgedData()
        {
            try
            {
                HitPoint hp=null;
                mStopWatch.Restart();
                // CreateOrOpen creates the mapping when no sender has made it yet; a new mapping
                // is zero-filled, so such a read gives frame id 0 at (0, 0) rather than an error.
                using (var existingMemoryMappedFile = MemoryMappedFile.CreateOrOpen(UniNormeTixBridge.MMF_NAME, UniNormeTixBridge.LENGTH))
                {
                    using (MemoryMappedViewAccessor accessor = existingMemoryMappedFile.CreateViewAccessor())
                    {
                        // These offsets must match the ones SendData writes; the frame id at
                        // offset 1 takes bytes 1 to 8.
                        long frameId = accessor.ReadInt64(1);
                        double x = accessor.ReadDouble(100);
                        double y = accessor.ReadDouble(200);
                        hp = new HitPoint(frameId,x, y, 0,0);
                    }
                }
                mStopWatch.Stop();
                // Set after the using blocks, so the time also includes disposing the view and the
                // mapping.
                hp.ProcTime= mStopWatch.ElapsedMilliseconds;
                return hp;

            }
            catch (Exception ex) {
                Console.WriteLine("GetBridgedData Error: " + ex.Message);
                // Any failure ends in null, so callers must check the result before using it.
                return null;

            }

            
         }

        public static string GetLicenceInfo()
        {
            try
            {
                string Licence=null;

                using (var existingMemoryMappedFile = MemoryMappedFile.CreateOrOpen(UniNormeTixBridge.MMF_NAME, UniNormeTixBridge.LENGTH))
                {
                    using (MemoryMappedViewAccessor accessor = existingMemoryMappedFile.CreateViewAccessor())
                    {
                        // The two bytes at OFFSET_LICENCE hold the length that SendLicenceInfo
                        // writes, and the ASCII bytes follow at +2; on a zero-filled mapping the
                        // length is 0 and the result is an empty string.
                        ushort len = accessor.ReadUInt16(UniNormeTixBridge.OFFSET_LICENCE);
                        byte[] array = new byte[len];
                        accessor.ReadArray<byte>(UniNormeTixBridge.OFFSET_LICENCE + 2, array, 0, array.Length);
                        Licence= Encoding.ASCII.GetString(array);
                        
                    }
                }

                return Licence;

            }
            catch (Exception ex)
            {
                Console.WriteLine("GetBridgedData Error: " + ex.Message);
                return null;

            }


        }


        //this will be specific example
        public static void GetSizeKoef(float xSize, float ySize, out float xKoef, out float yKoef)

        {
            // Both factors start at 1, so a failed read leaves coordinates unscaled.
            xKoef = 1;
            yKoef = 1;
            try
            {
                using (var existingMemoryMappedFile = MemoryMappedFile.CreateOrOpen(UniNormeTixBridge.MMF_NAME, UniNormeTixBridge.LENGTH))
                {
                    using (MemoryMappedViewAccessor accessor = existingMemoryMappedFile.CreateViewAccessor())
                    {
                        double xSenderSize = accessor.ReadDouble(UniNormeTixBridge.OFFSET_WIDTH);
                        double ySenderSize = accessor.ReadDouble(UniNormeTixBridge.OFFSET_HEIGHT);
                        // Float division, for example 1920 sender width over xSize 1280 gives 1.5;
                        // an xSize of 0 gives infinity or NaN rather than an exception.
                        xKoef = (float)xSenderSize / xSize;
                        yKoef = (float)ySenderSize / ySize;
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("GetBridgedData Error: " + ex.Message);
            }

        }
    }

    public class BridgeSenderOld : IDisposable
    {


        MemoryMappedFile mMMFSender;
        MemoryMappedViewAccessor mMMFAccessor;
        Stopwatch mStopWatch = new Stopwatch();

        public BridgeSenderOld()
        { //create the memory-mapped file
            // The mapping stays open for the sender's lifetime; Dispose closes the view and the
            // mapping and suppresses the finalizer, which otherwise closes them.
            mMMFSender = MemoryMappedFile.CreateOrOpen(UniNormeTixBridge.MMF_NAME, UniNormeTixBridge.LENGTH, MemoryMappedFileAccess.ReadWrite);
            // A size of 0 maps the whole file from offset 0.
            mMMFAccessor = mMMFSender.CreateViewAccessor(0, 0);
        }
        ~BridgeSenderOld()
        {
            mMMFAccessor.Dispose();
            mMMFSender.Dispose();
        }

        public void Dispose()
        {
            mMMFAccessor.Dispose();
            mMMFSender.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Testing
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetCameraResolution(int x, int y)
        {
        }
        public void SendData(long idFrame,double x,double y,int timeStamp = 0)
        {
            // Start without Restart lets the elapsed time add up across calls.
            mStopWatch.Start();
            mMMFAccessor.Write(1, idFrame);
            mMMFAccessor.Write(100, x);
            mMMFAccessor.Write(200, y);
            // timeStamp is an int, so only four bytes are written at offset 300.
            mMMFAccessor.Write(300, timeStamp);
              mStopWatch.Stop();
        }

        public void SendLicenceInfo()
        {
            string licence = "0000ABCDEF";

            byte[] licArray = Encoding.ASCII.GetBytes(licence);
            // The length is stored as two bytes, which GetLicenceInfo reads to size its buffer;
            // strings longer than 65535 bytes would not fit that field.
            mMMFAccessor.Write(UniNormeTixBridge.OFFSET_LICENCE,(UInt16) licArray.Length);
            mMMFAccessor.WriteArray<byte>(UniNormeTixBridge.OFFSET_LICENCE + 2, licArray, 0, licArray.Length);
        }

        public void SendDetectionArea(double xSize, double ySize, double xStart, double yStart, double xEnd, double yEnd) {
            // GetSizeKoef reads these two doubles, so xSize and ySize set the receiver's scale
            // factors.
            mMMFAccessor.Write(UniNormeTixBridge.OFFSET_WIDTH, xSize);
            mMMFAccessor.Write(UniNormeTixBridge.OFFSET_HEIGHT, ySize);
            mMMFAccessor.Write(UniNormeTixBridge.OFFSET_STARTWIDTH, xStart);
            mMMFAccessor.Write(UniNormeTixBridge.OFFSET_STARTHEIGHT, yStart);
            //start LTS sender area becomes end
            mMMFAccessor.Write(UniNormeTixBridge.OFFSET_TOTALWIDTH, xSize);
            mMMFAccessor.Write(UniNormeTixBridge.OFFSET_TOTALHEIGHT, ySize);
        }

    }
}
