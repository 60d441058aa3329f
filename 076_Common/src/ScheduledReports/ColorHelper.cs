/// <summary>The colours of the HTML reports, as HTML colour values.</summary>
internal static class ColorHelper
{
    public static string White() => "#FFFFFF";

    public static string LightBlue() => "#E3EEF9";

    public static string DarkBlue() => "#1F4E79";

    public static string LightBlueTransparent2() => "#5B9BD5";

    public static string DarkBlueTransparent2() => "#2E75B6";
}
