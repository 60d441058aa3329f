/// <summary>
/// Puts a pixel's colour in one of 64 classes: four levels of each of red, green and blue (class =
/// red level * 16 + green level * 4 + blue level), after adding the offset to each.
/// </summary>
internal static class ColorClassifier
{
    public const int ClassCount = 64;

    public static int Classify(byte red, byte green, byte blue, int offset)
    {
        return Level(red + offset) * 16 + Level(green + offset) * 4 + Level(blue + offset);
    }

    /// <summary>The brightness of a class: the sum of its three levels, 0 to 9.</summary>
    public static int Brightness(byte colorClass)
    {
        return colorClass / 16 + colorClass / 4 % 4 + colorClass % 4;
    }

    private static int Level(int value)
    {
        return value <= 0 ? 0 : value >= 255 ? 3 : value >> 6;
    }
}
