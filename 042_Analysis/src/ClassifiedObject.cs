using System.Drawing;

/// <summary>An object a classifier found in an image: its bounds in pixels.</summary>
public class ClassifiedObject
{
    public ClassifiedObject(Rectangle bounds)
    {
        Bounds = bounds;
    }

    public Rectangle Bounds { get; }
}
