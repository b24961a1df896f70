/*
 * Describes one camera video mode: an opaque capabilities object, a display name, frame size,
 * frame rate and maximum rate. Aspect ratio is computed once in the constructor, and exposure time
 * is derived from FPS on every read.
 */
using System;


namespace LaserTrainingSystem
{
    public class LtsCameraResolution
    {
        public object VideoResolution;
        public string ResolutionName { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int FPS { get; set; }
        public double AspectRatio { get; set; }
        public int MaxFps { get; set; }
        public double ExposureTime
        {
            get
            {
                // Both branches compute the same value, and integer division runs first: FPS 30
                // gives 1000/30 = 33, then times 1000 = 33000. FPS 0 throws DivideByZeroException.
                switch (FPS)
                {
                    case 20:
                    case 30:
                    case 40:
                    case 50: return 1000 / FPS * 1000;
                    default: return 1000 / FPS * 1000;
                }
            }
        }
        public LtsCameraResolution(object videoCapabilities, string name, int width, int height, int fps, int fpsMax = 40)
        {
            VideoResolution = videoCapabilities;
            Width = width;
            Height = height;
            FPS = fps;
            MaxFps = fpsMax;
            ResolutionName = name;
            // The division is done in double, so 1920x1080 gives 1.78 after rounding, and a height
            // of 0 yields infinity or NaN rather than an exception.
            AspectRatio = Math.Round((double)width / (double)height, 2);
        }
        public override string ToString()
        {
            return ResolutionName;
        }
    }
}
