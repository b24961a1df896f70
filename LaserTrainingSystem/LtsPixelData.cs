namespace LaserTrainingSystem
{
    /// <summary>
    /// Raw pixel bytes of one grabbed frame with its size.
    /// </summary>
    public class LtsPixelData
    {
        public byte[] Pixels { get; }
        public int Width { get; }
        public int Height { get; }

        public LtsPixelData(byte[] pixels, int width, int height)
        {
            Pixels = pixels;
            Width = width;
            Height = height;
        }
    }
}
