using System.Collections.Generic;
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.RealTimeFrameProviding;
using Xunit;

/// <summary>The IPP decoders (H.264, MPEG-4, JPEG) over their stand-in, with FrameConverter's conversions.</summary>
public class IppDecodersTests
{
    private static readonly DecodeRequest Request = new DecodeRequest(default(Int32Size), VideoRequiredTypes.Cpu);

    [Fact]
    public void H264DecoderTakesTheKeyFrameAndFeedsTheFramesAfterIt()
    {
        List<byte[]> frames = Media.H264Frames();
        using (var decoder = new H264IppDecoder())
        {
            Assert.Equal(0, decoder.Configure(frames[0]));
            Assert.True(decoder.IsInitialized);
            Assert.Equal(Media.Width, decoder.Width);
            Assert.Equal(Media.Height, decoder.Height);
            Assert.Equal(McPixelFormats.Yuy2, decoder.PixelFormat);
            var decoded = new DecodedFrame2 { RequiredTypes = VideoRequiredTypes.PrimaryPicture };
            Assert.Equal(DecodeStatus.WaitingForDependencies, decoder.DecodeDependent(Media.Frame(frames[1]), Request, ref decoded));
            Assert.Equal(default(VideoRequiredTypes), decoded.RequiredTypes);

            decoder.Release();
            Assert.False(decoder.IsInitialized);
            Assert.NotEqual(0, decoder.Configure(new byte[] { 0, 0, 0, 1, 9, 0x10 }));
            Assert.False(decoder.IsInitialized);
        }
    }

    [Fact]
    public void Mpeg4DecoderGivesBgrPicturesAndYuv444Planes()
    {
        List<byte[]> frames = Media.Mpeg4Frames();
        using (var decoder = new Mpeg4Decoder())
        {
            Assert.Equal(0, decoder.Configure(frames[0]));
            Assert.Equal(Media.Width, decoder.AlignedWidth);
            var decoded = new DecodedFrame2();
            foreach (byte[] frame in frames)
            {
                Assert.Equal(DecodeStatus.Success, decoder.DecodeFrame(Media.Frame(frame), Request, ref decoded));
                Assert.Equal(McPixelFormats.PF_BGR24, decoded.PixelFormat);
                Assert.Equal(Media.Width * Media.Height * 2, decoded.Data.Length);
                Assert.True(Media.IsRed(Media.Bgr(decoded.Buffer, Media.Width * 3, 8, 20)));
                Assert.True(Media.IsBlue(Media.Bgr(decoded.Buffer, Media.Width * 3, 56, 20)));
            }

            Assert.Equal(DecodeStatus.Success, decoder.DecodeBuffered(Media.Frame(frames[1]), Request, ref decoded));
            Assert.Equal(McPixelFormats.PF_YUV444, decoded.PixelFormat);
            int plane = Media.Width * Media.Height;
            // Red: high Cr; blue: high Cb.
            Assert.True(decoded.Buffer[2 * plane + 20 * Media.Width + 8] > 200);
            Assert.True(decoded.Buffer[plane + 20 * Media.Width + 56] > 200);

            byte[] lastGood = (byte[])decoded.Buffer.Clone();
            Assert.Equal(DecodeStatus.Fail, decoder.DecodeBuffered(Media.Frame(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }), Request, ref decoded));
            Assert.Equal(lastGood, decoded.Buffer);
        }
    }

    [Theory]
    [InlineData("yuvj444p", Ipp_JPEG_SAMPLING.JS_444, 3)]
    [InlineData("yuvj422p", Ipp_JPEG_SAMPLING.JS_422, 3)]
    [InlineData("yuvj420p", Ipp_JPEG_SAMPLING.JS_411, 3)]
    public void JpegDecoderGivesPixelsAndPlanesThatConvertBack(string pixelFormat, Ipp_JPEG_SAMPLING expectedSampling, int expectedChannels)
    {
        byte[] jpeg = Media.Jpeg(pixelFormat);
        var decoder = new IppJpegDecoder();
        byte[] image = null, planes = null;
        Ipp_JPEG_SAMPLING sampling = Ipp_JPEG_SAMPLING.JS_OTHER;
        int channels = 0, alignedWidth = 0, alignedHeight = 0, width = 0, height = 0, stride = 0;
        Assert.True(decoder.DecodeFrameFull(new ReferencedBytes(jpeg, jpeg.Length, null), ref image, ref planes, ref sampling, ref channels,
            ref alignedWidth, ref alignedHeight, ref width, ref height, ref stride));
        Assert.Equal(expectedSampling, sampling);
        Assert.Equal(expectedChannels, channels);
        Assert.Equal(Media.Width, width);
        Assert.Equal(IntegerMath.GetStride(Media.Width, channels * 8), stride);

        // The planes as 4:4:4 and in BGR.
        var full = new byte[alignedWidth * alignedHeight * 3];
        FrameConverter.CopyPlanes(planes, sampling, channels, alignedWidth, alignedHeight, full);
        int plane = alignedWidth * alignedHeight;
        var bgr = new byte[IntegerMath.GetStride(alignedWidth, 24) * alignedHeight];
        int converted = FrameConverter.ConvertToBgr(full, Ipp_JPEG_SAMPLING.JS_444, channels == 1 ? 1 : 3, alignedWidth, alignedHeight, bgr);
        Assert.Equal(0, converted);
        if (channels == 3)
        {
            Assert.True(Media.IsRed(Media.Bgr(image, stride, 8, 20)));
            Assert.True(Media.IsBlue(Media.Bgr(image, stride, 56, 20)));
            Assert.True(full[2 * plane + 20 * alignedWidth + 8] > 200);
            Assert.True(full[plane + 20 * alignedWidth + 56] > 200);
            Assert.True(Media.IsRed(Media.Bgr(bgr, IntegerMath.GetStride(alignedWidth, 24), 8, 20)));
            Assert.True(Media.IsBlue(Media.Bgr(bgr, IntegerMath.GetStride(alignedWidth, 24), 56, 20)));
        }
        else
        {
            Assert.Equal(image[20 * stride + 8], full[20 * alignedWidth + 8]);
            Assert.Equal(128, full[plane + 5]);
            Assert.Equal(image[20 * stride + 8], bgr[20 * IntegerMath.GetStride(alignedWidth, 24) + 8 * 3]);
        }

        byte[] coefficients = null;
        Assert.True(decoder.DecodeCoefficientData(new ReferencedBytes(jpeg, jpeg.Length, null), ref coefficients, ref sampling, ref channels, ref alignedWidth, ref alignedHeight));
        Assert.Equal(planes, coefficients);
    }

    [Fact]
    public void JpegDecoderRefusesWhatIsNoBaselineJpeg()
    {
        var decoder = new IppJpegDecoder();
        byte[] image = null, planes = null;
        Ipp_JPEG_SAMPLING sampling = Ipp_JPEG_SAMPLING.JS_444;
        int channels = 0, alignedWidth = 0, alignedHeight = 0, width = 0, height = 0, stride = 0;
        byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        Assert.False(decoder.DecodeFrameFull(new ReferencedBytes(png, png.Length, null), ref image, ref planes, ref sampling, ref channels,
            ref alignedWidth, ref alignedHeight, ref width, ref height, ref stride));
        Assert.False(decoder.DecodeFrameFull(null, ref image, ref planes, ref sampling, ref channels, ref alignedWidth, ref alignedHeight, ref width, ref height, ref stride));
        Assert.Null(image);
        Assert.Equal(-1, FrameConverter.ConvertToBgr(new byte[16], Ipp_JPEG_SAMPLING.JS_411, 3, 4, 4, new byte[64]));
    }
}
