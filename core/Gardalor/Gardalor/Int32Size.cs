namespace Gardalor
{
    /// <summary>A width and a height in whole pixels.</summary>
    public struct Int32Size
    {
        public Int32Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }
}
