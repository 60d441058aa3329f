using System;
using Gardalor;
using Xunit;

/// <summary>FrameConverter's managed conversions.</summary>
public class FrameConverterTests
{
    /// <summary>4:2:0 planes of 8 x 2: the left half grey (Y 126, no colour), the right half red (BT.601 video range).</summary>
    private static byte[] Planes420()
    {
        var planes = new byte[8 * 2 + 2 * 4];
        for (int x = 0; x < 8; x++)
        {
            planes[x] = planes[8 + x] = x < 4 ? (byte)126 : (byte)81;
        }
        for (int i = 0; i < 4; i++)
        {
            planes[16 + i] = i < 2 ? (byte)128 : (byte)90;
            planes[20 + i] = i < 2 ? (byte)128 : (byte)240;
        }
        return planes;
    }

    [Fact]
    public void YCbCr420BecomesBgrRowsOfAlignedStride()
    {
        var frame = new DecodedFrame2();
        FrameConverter.ConvertYCbCr420ToBgr(Planes420(), 8, 2, ref frame);
        Assert.Equal(McPixelFormats.PF_BGR24, frame.PixelFormat);
        Assert.Equal(8, frame.Width);
        Assert.Equal(24 * 2, frame.Buffer.Length);
        Assert.Equal(new[] { 128, 128, 128 }, Media.Bgr(frame.Buffer, 24, 1, 1), new Tolerance(2));
        Assert.Equal(new[] { 0, 0, 255 }, Media.Bgr(frame.Buffer, 24, 6, 1), new Tolerance(2));
    }

    [Fact]
    public void Expand420PlanesRepeatsEachChromaSampleOverTwoByTwoPixels()
    {
        var frame = new DecodedFrame2();
        FrameConverter.Expand420Planes(Planes420(), 8, 2, ref frame);
        Assert.Equal(McPixelFormats.PF_YUV444, frame.PixelFormat);
        Assert.Equal(new byte[] { 128, 128, 128, 128, 90, 90, 90, 90 }, Slice(frame.Buffer, 16, 8));
        Assert.Equal(new byte[] { 128, 128, 128, 128, 90, 90, 90, 90 }, Slice(frame.Buffer, 24, 8));
        Assert.Equal(new byte[] { 128, 128, 128, 128, 240, 240, 240, 240 }, Slice(frame.Buffer, 32, 8));
    }

    [Fact]
    public void ConvertFrameScalesBgr24SourcesToTheAlignedTargetSize()
    {
        var source = new byte[IntegerMath.GetStride(4, 24) * 4];
        for (int y = 0; y < 4; y++)
        {
            for (int x = 0; x < 4; x++)
            {
                source[y * 12 + x * 3 + 2] = x < 2 ? (byte)255 : (byte)0;
            }
        }
        var frame = new DecodedFrame2 { SourceBuffer = source, SourceSize = new Int32Size(4, 4), SourcePixelFormat = McPixelFormats.PF_BGR24, TargetSize = new Int32Size(13, 6) };
        FrameConverter.ConvertFrame(ref frame);
        Assert.Equal(16, frame.Width);
        Assert.Equal(8, frame.Height);
        Assert.Equal(255, Media.Bgr(frame.Buffer, 48, 0, 4)[2]);
        Assert.Equal(0, Media.Bgr(frame.Buffer, 48, 15, 4)[2]);

        frame.SourcePixelFormat = McPixelFormats.Yuy2;
        Assert.Throws<ArgumentOutOfRangeException>(() => FrameConverter.ConvertFrame(ref frame));
    }

    [Fact]
    public void GrayPlanesGetNeutralChromaAndGreyBgr()
    {
        var gray = new byte[] { 10, 20, 30, 40, 50, 60, 70, 80 };
        var full = new byte[24];
        FrameConverter.CopyPlanes(gray, Ipp_JPEG_SAMPLING.JS_444, 1, 4, 2, full);
        Assert.Equal(gray, Slice(full, 0, 8));
        Assert.All(Slice(full, 8, 16), b => Assert.Equal(128, b));
        var bgr = new byte[24];
        Assert.Equal(0, FrameConverter.ConvertToBgr(gray, Ipp_JPEG_SAMPLING.JS_444, 1, 4, 2, bgr));
        Assert.Equal(new[] { 60, 60, 60 }, Media.Bgr(bgr, 12, 1, 1));
    }

    private static byte[] Slice(byte[] bytes, int offset, int count)
    {
        var slice = new byte[count];
        Buffer.BlockCopy(bytes, offset, slice, 0, count);
        return slice;
    }

    private class Tolerance : System.Collections.Generic.IEqualityComparer<int>
    {
        private readonly int _tolerance;

        public Tolerance(int tolerance)
        {
            _tolerance = tolerance;
        }

        public bool Equals(int x, int y) => Math.Abs(x - y) <= _tolerance;

        public int GetHashCode(int obj) => 0;
    }
}
