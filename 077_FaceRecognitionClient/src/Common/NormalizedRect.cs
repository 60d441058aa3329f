namespace FaceRecognition.Client.Common
{
    /// <summary>A rectangle on a frame in fractions of the frame's width and height (0..1).</summary>
    internal class NormalizedRect
    {
        public NormalizedRect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; }

        public double Y { get; }

        public double Width { get; }

        public double Height { get; }
    }
}
