public class DepthMap
{
    private readonly int _width;
    private readonly int _height;
    private readonly short[] _pixelValues;

    public int Width => _width;
    public int Height => _height;
    public short[] Data => _pixelValues;

    /// <summary>
    /// Stores the array reference as given, so later writes through Data change this map;
    /// nothing checks that its length matches width times height.
    /// </summary>
    public DepthMap(int width, int height, short[] pixelValues)
    {
        _width = width;
        _height = height;
        _pixelValues = pixelValues;
    }
}
