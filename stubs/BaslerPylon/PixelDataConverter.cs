// Stand-in for the pixel format converter of the industrial camera SDK (Basler.Pylon). The
// stand-in cameras grab BGRA8packed pixels, so converting to BGRA8packed copies them.
using System;
using System.Runtime.InteropServices;

namespace Basler.Pylon
{
    public enum PixelType
    {
        BGRA8packed
    }

    public class PixelDataConverter
    {
        public PixelType OutputPixelFormat { get; set; }

        public void Convert(IntPtr buffer, long bufferSizeBytes, IGrabResult grabResult)
        {
            byte[] pixels = (byte[])grabResult.PixelData;
            if (bufferSizeBytes < pixels.Length)
            {
                throw new ArgumentException("The buffer is too small for the image.", nameof(bufferSizeBytes));
            }
            Marshal.Copy(pixels, 0, buffer, pixels.Length);
        }
    }
}
