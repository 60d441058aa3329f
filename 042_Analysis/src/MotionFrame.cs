/*
 * Frame record bundling a motion map with its width, height and a bounding rectangle.
 */
using Gardalor.Analysis;
using System.Drawing;

using Gardalor.Analysis.Clustering;
using Gardalor.Analysis.SearchStructures;


public struct MotionFrame
{
    public MotionMap Map;
    public int Width;
    public int Height;

    public Rectangle Bounds;
}
