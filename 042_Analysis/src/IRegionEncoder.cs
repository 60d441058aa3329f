/*
 * Contract turning an image area, given by bounds and a polygon, into encoded bytes.
 */
using System.Drawing;
using Gardalor;

public interface IRegionEncoder
{
    byte[] EncodeRegion(Gardalor.ImageData image, System.Drawing.Rectangle bounds, System.Drawing.Point[] polygon);
};
