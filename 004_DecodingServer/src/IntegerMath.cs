using Gardalor;

/// <summary>Sizes and strides of pictures.</summary>
public static class IntegerMath
{
    /// <summary>The bytes of a row of pixels, rounded up to whole 32-bit words.</summary>
    public static int GetStride(int width, int bitsPerPixel)
    {
        return (width * bitsPerPixel + 31) / 32 * 4;
    }

    /// <summary>The value rounded up to a multiple of alignment.</summary>
    public static int AlignUp(int value, int alignment)
    {
        return (value + alignment - 1) / alignment * alignment;
    }

    public static int RoundUp(int value, int alignment)
    {
        return AlignUp(value, alignment);
    }

    public static Int32Size AlignSize(Int32Size size, int alignment)
    {
        return new Int32Size(AlignUp(size.Width, alignment), AlignUp(size.Height, alignment));
    }
}
