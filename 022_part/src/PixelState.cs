/// <summary>
/// What a frame shows around a pixel: the colour class most of its neighbourhood has (null where the
/// pixel is not looked at), the neighbourhood's mean brightness, the share of it not of that class
/// (contrast) and the share of neighbouring cells of different classes (edges).
/// </summary>
internal struct PixelState
{
    public byte? Descriptor;
    public double Intensity;
    public double Contrast;
    public double Edge;
}
