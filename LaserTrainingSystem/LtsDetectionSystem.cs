/*
 * Finds a bright laser spot in camera frames by reading locked bitmap pixels through unsafe
 * pointers. CheckDetectionArea collects every sampled pixel whose weighted luminance reaches a
 * threshold. DetectLaser stops at the first passing pixel inside a rectangle of bitmap data the
 * caller has locked, and DetectLaserParallel scans all rows concurrently and keeps the topmost
 * hit. UpdateColorMap copies a reference frame into mColorMapSchema1D, and LaserDetectionCheck
 * compares a frame byte for byte with such a map and logs pixels whose red rose. The settings
 * object picks DetectLaser's algorithm and LaserDetectionCheck's bounds; Stats receives timings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace LaserTrainingSystem
{
    internal class LtsDetectionSystem
    {
        #region Properties 

        public LtsDetectionSettings settings;

        /// <summary>
        /// UpdateColorMap copies into this array without allocating it, so it must already hold at
        /// least Stride × Height bytes of the frame being copied.
        /// </summary>
        internal byte[] mColorMapSchema1D;

        public LtsStats Stats { set; get; }

        public LtsDetectionArea DetArea { set; get; }

        public int FrameCounter { get { return mFrameCounter; } }

        public event EventHandler<LtsLaserDetectedEventArgs> OnLaserDetected;

        public event EventHandler<LtsCamNewFrameEventArgs> OnNewFrame;

        #endregion Properties

        #region Fields

        private int mFrameCounter = 0;
        private Stopwatch mStopWatchDetection = new Stopwatch();
        private LaserHitPoint hitPoint;

        /// <summary>
        /// _MinBrightness starts at 255 × 255 × 255 = 16,581,375, the largest possible R × G × B
        /// product, so any real pixel lowers it, while _MaxBrightness starts at 0.
        /// </summary>
        private struct DetectionInitData
        {
            public int _StepSizeX;
            public int _StepSizeY;
            public int _XFrom;
            public int _XTo;
            public int _YFrom;
            public int _YTo;
            public int _ColorDiff;
            public long _Brightness;
            public long _BrightnessCM;
            public long _MaxBrightness;
            public long _MinBrightness;
            public long _BrightnessDiff;
            public long _BrightnessDiffPct;

            /// <summary>
            /// This overload uses fixed bounds of 0–1280 by 0–720 and ignores both arguments; the
            /// one below copies the bounds from settings.DetectionArea.
            /// </summary>
            public DetectionInitData(LtsDetectionSettings settings, int x)
            {
                _StepSizeX = 2;
                _StepSizeY = 2;
                _XFrom = 0;
                _XTo = 1280;
                _YFrom = 0;
                _YTo = 720;
                _ColorDiff = 0;
                _Brightness = 0;
                _BrightnessCM = 0;
                _MaxBrightness = 0;
                _MinBrightness = 255 * 255 * 255;
                _BrightnessDiff = 0;
                _BrightnessDiffPct = 0;
            }

            public DetectionInitData(LtsDetectionSettings settings)
            {
                _StepSizeX = 2;
                _StepSizeY = 2;
                _XFrom = settings.DetectionArea.X_From;
                _XTo = settings.DetectionArea.X_To;
                _YFrom = settings.DetectionArea.Y_From;
                _YTo = settings.DetectionArea.Y_To;
                _ColorDiff = 0;
                _Brightness = 0;
                _BrightnessCM = 0;
                _MaxBrightness = 0;
                _MinBrightness = 255 * 255 * 255;
                _BrightnessDiff = 0;
                _BrightnessDiffPct = 0;
            }
        }


        #endregion Fields


        private Dictionary<Bitmap, byte[]> bitmapsDetected = new Dictionary<Bitmap, byte[]>();
        private int CheckCounter = 0;
        private Dictionary<int, List<ColorThresholds>> det;

        private byte[] bmpArr1D = new byte[2764800];
     

        /// <summary>
        /// Builds settings in ByLuminosity mode; the internal constructor takes settings through
        /// Init, which can also be called later to swap them.
        /// </summary>
        public LtsDetectionSystem()
        {
            Stats = new LtsStats();           
            settings = new LtsDetectionSettings(null, LtsDetectionAlgorithmEnum.ByLuminosity);
        }

        internal LtsDetectionSystem(LtsDetectionSettings settings)
        {
            Stats = new LtsStats();
            Init(settings);
        }

        internal void Init(LtsDetectionSettings settings)
        {
            this.settings = settings;
        }

        #region New functionality of parallelized laser detection

        /// <summary>
        /// Clones the image so locking does not touch the caller's bitmap, then copies Stride ×
        /// Height bytes including row padding. The map therefore keeps the frame's exact memory
        /// layout, which LaserDetectionCheck indexes into. A null image returns with no change;
        /// failures are rethrown wrapped.
        /// </summary>
        public void UpdateColorMap(Bitmap image)
        {
            if (image == null) return;

            //check CPU time for colormap updating
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();

            try
            {
                using (Bitmap imgArg = (Bitmap)image.Clone())
                {
                    Rectangle r = new Rectangle(0, 0, imgArg.Width, imgArg.Height);
                    BitmapData bitData = imgArg.LockBits(r, ImageLockMode.ReadOnly, imgArg.PixelFormat);

                    // Marshal the bits (copy from native to managed)
                    IntPtr scanPtr = bitData.Scan0;
                    int numBytes = bitData.Stride * imgArg.Height;
                    Marshal.Copy(scanPtr, mColorMapSchema1D, 0, numBytes);
                }

                timer.Stop();
                Stats.UpdateColorMap(timer.Elapsed.TotalMilliseconds);
            }
            catch (Exception ex)
            {
                throw new Exception("LaserDetectionError: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every sampled pixel of the whole frame at or above detArea.DetectionThreshold;
        /// detArea only supplies the steps and threshold, not the bounds.
        /// </summary>
        public unsafe List<LaserHitPoint> CheckDetectionArea(Bitmap bitmap, LtsDetectionArea detArea)
        {
            Stopwatch w = new Stopwatch();
            w.Start();

            List<LaserHitPoint> hitPointsForThisFrame = new List<LaserHitPoint>();

            Bitmap processedBitmap = bitmap;
            try
            {
                int reduced_step_Y = detArea.StepY;
                int reduced_step_X = detArea.StepX;
                int width = processedBitmap.Width;
                int height = processedBitmap.Height;
                double luminosityThreshold = detArea.DetectionThreshold;

                Rectangle rec = new Rectangle(0, 0, width, height);
                BitmapData bitmapData = processedBitmap.LockBits(rec, ImageLockMode.ReadOnly, processedBitmap.PixelFormat);

                // Any format other than 24-bit RGB is read as 4 bytes per pixel; bytes are taken
                // in blue, green, red order.
                int bytesPerPixel = processedBitmap.PixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;
                byte* currentLine = (byte*)bitmapData.Scan0;

                for (int y_position = 0; y_position < height; y_position += reduced_step_Y)
                {
                    for (int x_position = 0; x_position < width; x_position += reduced_step_X)
                    {
                        byte* pixel = currentLine + (x_position * bytesPerPixel);
                        byte _R = pixel[2];
                        byte _G = pixel[1];
                        byte _B = pixel[0];

                        // The luminance weights sum to 1 and apply to the stored 0–255 values.
                        // White gives 255 and pure red (255, 0, 0) gives about 54.2, so a
                        // threshold of 200 keeps only near-white pixels.
                        if (0.2126 * _R + 0.7152 * _G + 0.0722 * _B >= luminosityThreshold)
                        {
                            hitPointsForThisFrame.Add(new LaserHitPoint(-1L, x_position, y_position, _R, _G, _B));
                        }
                    }
                    currentLine += bitmapData.Stride * reduced_step_Y;
                }

                processedBitmap.UnlockBits(bitmapData);
            }
            finally
            {
                // The bitmap passed in is disposed here even when scanning fails, so the caller
                // must not use it after this call.
                if (processedBitmap != null) processedBitmap.Dispose();
            }

            w.Stop();
            Console.WriteLine($"CheckArea Time: {w.ElapsedMilliseconds}");

            return hitPointsForThisFrame;
        }

        /// <summary>
        /// Reads pxlBytes bytes per pixel in blue, green, red order from data the caller has locked
        /// and still owns. It returns at the first pixel that passes the test chosen by
        /// settings.DetectionAlgorithm; with any other algorithm value nothing is detected.
        /// </summary>
        internal unsafe bool DetectLaser(long frameId,  BitmapData bmpData, LtsDetectionArea detArea, int pxlBytes, out LaserHitPoint hitPoint)
        {
            bool isDetected = false;
            hitPoint = null;

            int reduced_step_Y = detArea.StepY;
            int reduced_step_X = detArea.StepX;

            // The row pointer starts at row Y_From and moves Stride × StepY bytes per outer step;
            // columns are offset from it by x × pxlBytes.
            byte* PtrFirstPixel_Leg = (byte*)bmpData.Scan0 + (bmpData.Stride * detArea.Y_From);

            long brightness = 0;
            double y = 0;

            for (int y_position = detArea.Y_From; y_position < detArea.Y_To; y_position += reduced_step_Y)
            {                
                for (int x_position = detArea.X_From; x_position < detArea.X_To; x_position += reduced_step_X)
                {
                    byte* cLine_Leg = PtrFirstPixel_Leg + (x_position * pxlBytes);
                    
                    byte _R = cLine_Leg[2];
                    byte _G = cLine_Leg[1];
                    byte _B = cLine_Leg[0];
                    

                    //Spindulio spalvos metodas
                    #region Spindulio spalvos metodas
                    brightness = (long)_R * _G * _B;
                    // Because the channels are multiplied, one dimmer channel sinks the product:
                    // (255, 255, 200) gives 13,005,000 and fails.
                    if (settings.DetectionAlgorithm == LtsDetectionAlgorithmEnum.Brightness)
                    {
                        // Only near-white pixels pass: 255^3 is 16581375.
                        if (brightness > 16500000)
                        {
                            isDetected = true;
                        }
                    }
                    #endregion Spindulio spalvos metodas

                    // Spindulio spalvos metodas [new fp0]
                    #region Spindulio spalvos metodas
                    if (settings.DetectionAlgorithm == LtsDetectionAlgorithmEnum.ByLuminosity)
                    {
                        // These values are not linearised, so DetectionThreshold is on a 0–255
                        // scale here: (255, 255, 200) gives 54.2 + 182.4 + 14.4 ≈ 251.
                        y = 0.2126 * _R + 0.7152 * _G + 0.0722 * _B;
                        if (y >= detArea.DetectionThreshold)
                        {
                            isDetected = true;
                        }
                    }
                    #endregion Spindulio spalvos metodas

                    if (isDetected)
                    {
                        // The reported x is x_position + 2.
                        hitPoint = new LaserHitPoint(frameId, x_position + 2, y_position, _R, _G, _B);
                        break;
                    }
                }

                PtrFirstPixel_Leg += (bmpData.Stride * reduced_step_Y);

                // The inner break leaves the row and this one ends the scan, so only the first hit
                // in row-major order is returned.
                if (isDetected)
				{
                    break;
				}                
            }

            return isDetected;
        }

        /// <summary>
        /// Scans every pixel of the whole frame and uses only detArea's DetectionThreshold, not its
        /// bounds or steps. Rows run concurrently over one LockBits section, which is unlocked
        /// after Parallel.For returns.
        /// </summary>
        internal unsafe bool DetectLaserParallel(long frameId, Bitmap processedBitmap, LtsDetectionArea detArea, out LaserHitPoint hitPoint)
        {

            hitPoint = null;
            LaserHitPoint topPoint = null;


            var checkArea = new Rectangle(0, 0, processedBitmap.Width, processedBitmap.Height);
            var bitmapData = processedBitmap.LockBits(checkArea, ImageLockMode.ReadWrite, processedBitmap.PixelFormat);
            // 24-bit formats give 3 bytes and 32-bit formats give 4. widthInBytes leaves out row
            // padding, so the inner loop never reads it.
            var bytesPerPixel = System.Drawing.Image.GetPixelFormatSize(processedBitmap.PixelFormat) / 8;
            var heightInPixels = bitmapData.Height;
            var widthInBytes = bitmapData.Width * bytesPerPixel;
            byte* PtrFirstPixel = (byte*)bitmapData.Scan0;

            /* for taking hit point closes to top */
            int hitX = 10000;
            int hitY = 10000;
            object hitLock = new object();
                
            Parallel.For(0, heightInPixels, y =>
            {
                byte* currentLine = PtrFirstPixel + (y * bitmapData.Stride);
                for (int x = 0; x < widthInBytes; x += bytesPerPixel)
                {
                    // The first byte of each pixel goes into _R, yet the 0.2126 weight is applied
                    // to the third byte held in _B. The hit point is built with _B, _G, _R, so the
                    // third byte comes first.
                    byte _R = currentLine[x];
                    byte _G = currentLine[x + 1];
                    byte _B = currentLine[x + 2];
                    if (0.2126 * _B + 0.7152 * _G + 0.0722 * _R >= detArea.DetectionThreshold)
                    {
                        int newX = x / bytesPerPixel;
                        // Rows run concurrently, so hitY, hitX and topPoint are checked and set
                        // together under the lock; the topmost row's first hit is kept.
                        lock (hitLock)
                        {
                            if (y < hitY)
                            {
                                topPoint = new LaserHitPoint(frameId, newX, y, _B, _G, _R);
                                hitX = newX;
                                hitY = y;
                            }
                        }
                    }
                }
            });
            
            processedBitmap.UnlockBits(bitmapData);
            
            // topPoint is read only after every row has finished; with no hit, hitPoint stays null
            // and the result is false.
            if (topPoint != null)
            {
                hitPoint = topPoint;
                return true;
            }
            return false;
        }

        #endregion New functionality of parallelized laser detection

        /// <summary>
        /// CheckCounter restarts so that the logged image numbers begin at 1 for each pass.
        /// </summary>
        public void CheckDetectedImages()
        {
            CheckCounter = 0;
            foreach (KeyValuePair<Bitmap, byte[]> entry in bitmapsDetected)
            {
                LaserDetectionCheck(entry.Key, entry.Value);
            }
        }

        public void ClearDetectedImages()
        {
            CheckCounter = 0;
            bitmapsDetected.Clear();
        }

        /// <summary>
        /// Compares each pixel inside settings.DetectionArea of a clone with the same byte position
        /// in colorMap1D. The map must share the image's stride and 3-byte pixel layout, such as
        /// one UpdateColorMap copied from a frame of the same size and format. Matches are only
        /// written to the console: the flag is cleared after each message, so a completed call
        /// returns false.
        /// </summary>
        public unsafe bool LaserDetectionCheck(Bitmap image, byte[] colorMap1D)
        {
            var isDetected = false;

            if (image == null)
            {
                return isDetected;
            }

            CheckCounter++;
            try
            {
                int reduced_step_X = 1;
                int reduced_step_Y = 1;

                //inicializuoti is LTS nustatymu
                int x_from = settings.DetectionArea.X_From;
                int x_to = settings.DetectionArea.X_To;
                int y_from = settings.DetectionArea.Y_From;
                int y_to = settings.DetectionArea.Y_To;

                int pixelStep = 0;
                // Pixels with an R × G × B product above 14,000,000 are skipped, for example (255,
                // 255, 220) at 14,305,500.
                long colorThreshold = 14 * 1000000;

                long _Brightness = 0;
                long _BrightnessCM = 0;
                long _BrightnessDiff = 0;
                int _ColorDiff = 0;

                int pixelJump = 3;

                using (Bitmap processedBitmap = (Bitmap)image.Clone())
                {
                    Rectangle rec = new Rectangle(0, 0, processedBitmap.Width, processedBitmap.Height);
                    BitmapData bitmapData = processedBitmap.LockBits(rec, ImageLockMode.ReadOnly, processedBitmap.PixelFormat);

                    byte* PtrFirstPixel = (byte*)bitmapData.Scan0 + (bitmapData.Stride * y_from);

                    for (int y_position = y_from; y_position < y_to; y_position += reduced_step_Y)
                    {
                        for (int x_position = x_from; x_position < x_to; x_position += reduced_step_X)
                        {
                            // Both the pointer and pixelStep assume 3 bytes per pixel, so the
                            // colour map is read at the matching pixel.
                            byte* currentLine = PtrFirstPixel + (x_position * pixelJump);

                            byte _R = currentLine[2];
                            byte _G = currentLine[1];
                            byte _B = currentLine[0];

                            pixelStep = y_position * bitmapData.Stride + x_position * pixelJump;
                            _Brightness = _R * _G * _B;

                            byte _CM_R = colorMap1D[pixelStep + 2];
                            byte _CM_G = colorMap1D[pixelStep + 1];
                            byte _CM_B = colorMap1D[pixelStep];

                            _BrightnessCM = _CM_R * _CM_G * _CM_B;
                            _BrightnessDiff = _Brightness - _BrightnessCM;
                            _ColorDiff = _R - _CM_R;

                            if (_Brightness <= colorThreshold)
                            {
                                // Example: current (255, 120, 110) has product 3,366,000, under
                                // the limit; over a map red of 200, red rises by 55 with red at
                                // 255, so the first branch matches. A current red of 180 over a
                                // map red of 90 rises by 90 and matches the second branch.
                                if (_ColorDiff > 15 && _R == 255)
                                {
                                    /* Brightness change method, value change by red = 255 */
                                    isDetected = true;
                                }
                                else if (_ColorDiff > 75 && _R > 100)
                                {
                                    isDetected = true;
                                }

                                if (isDetected)
                                {
                                    Console.WriteLine($"Img: {CheckCounter}, _Diff: {_ColorDiff}, _R: {_R}, _G: {_G}, _B: {_B}, CMR:{_CM_R}, CMG:{_CM_G}, CMB:{_CM_B}, BrightDiff: {_BrightnessDiff} ,XY[{x_position},{y_position}]");
                                    isDetected = false; // for dbg
                                }
                            }
                        }

                        if (isDetected) break; // in this case finish sampling

                        PtrFirstPixel += (bitmapData.Stride * reduced_step_Y);
                    }
                    processedBitmap.UnlockBits(bitmapData);
                }

                return isDetected;
            }
            catch (Exception ex)
            {
                Console.WriteLine("LaserDetectionError: " + ex.Message, ex);
                throw new Exception("LaserDetectionError: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Any one band is enough: (250, 180, 90) fails the first band on red but passes the
        /// second.
        /// </summary>
        private bool DetectionByColorLegacy(int _R, int _G, int _B)
        {
            if ((_R >= 254 && (_G >= 210 && _G <= 240) && (_B >= 220 && _B <= 240)))
            {
                return true;
            }
            else if (_R >= 240 && _G <= 200)
            {
                return true;
            }
            else if (_R >= 120 && (_G >= 0 && _G <= 75))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// det maps a phase number to its ColorThresholds list. The result is true as soon as any
        /// phase passes and false when none does, including for an empty map. Only channels with
        /// their use flag set are tested, in blue, red, green order; a failed channel skips the
        /// rest, and a threshold that tests no channel does not pass.
        /// </summary>
        private bool DetectionByColor(int _R, int _G, int _B, Dictionary<int, List<ColorThresholds>> det)
        {
            bool output = false;

            foreach (int phaseNr in det.Keys)
            {
                bool isPhaseDetected = false;
                bool earlyOppLogic = false;

                foreach (ColorThresholds phase in det[phaseNr])
                {
                    bool phaseDetected = false;
                    bool channelFailed = false;
                    if (phase.useBlue)
                    {
                        if (_B >= phase.minBlue && _B <= phase.maxBlue)
                        {
                            phaseDetected = true;
                        }
                        else
                        {
                            phaseDetected = false;
                            channelFailed = true;
                        }
                    }

                    if (phase.useRed && !channelFailed)
                    {
                        if (_R >= phase.minRed && _R <= phase.maxRed)
                        {
                            phaseDetected = true;
                        }
                        else
                        {
                            phaseDetected = false;
                            channelFailed = true;
                        }
                    }

                    if (phase.useGreen && !channelFailed)
                    {
                        if (_G >= phase.minGreen && _G <= phase.maxGreen)
                        {
                            phaseDetected = true;
                        }
                        else
                        {
                            phaseDetected = false;
                        }
                    }

                    // Before the first failing threshold, and for every And threshold,
                    // isPhaseDetected takes the latest result; after a failure, a threshold with
                    // another operator returns true at once if it passes. Example: [A And fails, B
                    // Or passes] returns true at B, while [A passes, B And fails] moves on to the
                    // next phase.
                    if (phase.opp == Operators.And || !earlyOppLogic)
                    {
                        if (phaseDetected)
                        {
                            isPhaseDetected = true;
                        }
                        else
                        {
                            isPhaseDetected = false;
                            earlyOppLogic = true;
                        }
                    }
                    else if (phaseDetected)
                    {
                        return true;
                    }
                }

                if (isPhaseDetected)
                {
                    return true;
                }
            }
            return output;
        }

        /// <summary>
        /// Compares the integer quotient of the two products, so the test passes only when the
        /// current product is at least 51 times the reference. 60,000 over 1,000 gives 60 and
        /// passes; a reference of 0 gives 0 and fails.
        /// </summary>
        private bool DetectionByColorChange(int _R, int _CMR, long _Brightness, long _BrightnessCM)
        {
            long shift = 0;
            int colorDiff = _R - _CMR;
            long brightnessDiff = _Brightness - _BrightnessCM;
            if (_BrightnessCM == 0)
            {
                shift = 0;
            }
            else
            {
                shift = _Brightness / _BrightnessCM;
            }

            if (shift > 50)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// GetLuminosity returns a linear value from 0 to 1, so luminosityThreshold is on that
        /// scale here, not the 0–255 scale DetectLaser uses.
        /// </summary>
        private bool DetectionByLuminosity(int _R, int _G, int _B, double luminosityThreshold)
        {
            if (GetLuminosity(_R, _G, _B) >= luminosityThreshold)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes any pixel with all three channels above 100, grey and white included.
        /// </summary>
        private bool DetectionForIR(int _R, int _G, int _B)
        {
            if (_R > 100 && _G > 100 && _B > 100)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void ChangeLuminosityValidationSettings(bool luminosityValidation, double minThreshold, double maxThreshold)
        {
            settings.ChangeLuminosityValidationSettings(luminosityValidation, minThreshold, maxThreshold);
        }

        public double GetLuminosity(Color col)
        {
            return GetLuminosity(col.R, col.G, col.B);
        }

        /// <summary>
        /// Each channel is scaled to 0–1, linearised and weighted with weights summing to 1, so
        /// white gives 1.0 and (128, 128, 128) gives about 0.216.
        /// </summary>
        public double GetLuminosity(int r, int g, int b)
        {
            double colorChannelR = r / 255d; // (_R / 255) not works here!
            double colorChannelG = g / 255d;
            double colorChannelB = b / 255d;

            return 0.2126 * sRGBtoLin(colorChannelR) + 0.7152 * sRGBtoLin(colorChannelG) + 0.0722 * sRGBtoLin(colorChannelB);
        }

        /// <summary>
        /// Values up to 0.04045 use the linear segment, so 10/255 ≈ 0.0392 gives about 0.0030.
        /// Above that the power curve applies, so 128/255 ≈ 0.502 gives about 0.216.
        /// </summary>
        private double sRGBtoLin(double colorChannel)
        {
            if (colorChannel <= 0.04045)
                return colorChannel / 12.92;
            else
                return Math.Pow((colorChannel + 0.055) / 1.055, 2.4);
        }
    }
}
