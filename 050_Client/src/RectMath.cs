using System.Windows;

/// <summary>Rectangle measures the overlays compare boxes with.</summary>
internal static class RectMath
{
    /// <summary>Intersection over union: the common area over the area the two cover; 0 when they don't meet.</summary>
    public static double IoU(Rect first, Rect second)
    {
        Rect common = Rect.Intersect(first, second);
        if (common.IsEmpty)
        {
            return 0;
        }
        double commonArea = common.Width * common.Height;
        double union = first.Width * first.Height + second.Width * second.Height - commonArea;
        return union <= 0 ? 0 : commonArea / union;
    }
}
