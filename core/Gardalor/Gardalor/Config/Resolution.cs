namespace Gardalor.Config
{
    /// <summary>A video frame size in pixels.</summary>
    public class Resolution
    {
        public Resolution()
        {
        }

        public Resolution(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; set; }

        public int Height { get; set; }
    }
}
