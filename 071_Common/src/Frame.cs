public class Frame
{
    private readonly int _width;
    private readonly int _height;
    private readonly short[] _pixelValues;

    public int Width => _width;
    public int Height => _height;
    public short[] Pixels => _pixelValues;

    /// <summary>
    /// Stores the array reference as given, so later writes through Pixels change this frame;
    /// nothing checks that its length matches width times height.
    /// </summary>
    public Frame(int width, int height, short[] pixelValues)
    {
        _width = width;
        _height = height;
        _pixelValues = pixelValues;
    }
}
