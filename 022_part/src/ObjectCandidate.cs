using System.Drawing;

/// <summary>A group of abandoned pixels: its box's corner and size, in the frame's pixels.</summary>
internal class ObjectCandidate
{
    public ObjectCandidate(Point location, Size dimensions)
    {
        Location = location;
        Dimensions = dimensions;
    }

    public Point Location { get; }

    public Size Dimensions { get; }
}
