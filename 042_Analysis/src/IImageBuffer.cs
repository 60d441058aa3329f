/*
 * Contract for a pixel buffer: copying a raw strided byte region together with an object
 * collection, reading a pixel value for an object, matching a byte pattern and resetting per
 * object.
 */
using System.Drawing;

public interface IImageBuffer
{
    void CopyRegion(byte[] data, int width, int height, int stride, IObjectCollection objects, System.Drawing.Rectangle region);
    double GetPixelValue(int x, int y, ImageObject obj);
    bool MatchesPattern(byte[] pattern, ImageObject obj);
    void Reset(ImageObject obj);
};
