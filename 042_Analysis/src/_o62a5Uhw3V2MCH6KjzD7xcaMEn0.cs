using System.Drawing;

/// <summary>An object a classifier found in an image: its bounds in pixels.</summary>
public class _o62a5Uhw3V2MCH6KjzD7xcaMEn0
{
    public _o62a5Uhw3V2MCH6KjzD7xcaMEn0(Rectangle bounds)
    {
        Bounds = bounds;
    }

    public Rectangle Bounds { get; }
}
