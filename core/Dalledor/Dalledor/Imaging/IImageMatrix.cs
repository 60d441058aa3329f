namespace Dalledor.Imaging
{
    /// <summary>An image held as a matrix of pixels (grey or colour).</summary>
    public interface IImageMatrix
    {
        int Width { get; }

        int Height { get; }
    }
}
