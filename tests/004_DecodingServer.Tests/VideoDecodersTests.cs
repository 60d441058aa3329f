using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.RealTimeFrameProviding;
using Xunit;

/// <summary>The FFmpeg decoders (McLibav) on H.264 and MPEG-4 frames made by ffmpeg.</summary>
public class VideoDecodersTests
{
    private static readonly DecodeRequest Request = new DecodeRequest(default(Int32Size), VideoRequiredTypes.Cpu);

    [Fact]
    public void ValidatedDecoderDecodesH264IntoRgb24Pictures()
    {
        List<byte[]> frames = Media.H264Frames();
        using (var decoder = new ValidatedFfmpegDecoder(McPixelFormats.Rgb24, IppScaleQuality.IQ_BILINEAR, default(Int32Size)))
        {
            Assert.Equal(0, decoder.Configure(null));
            var decoded = new DecodedFrame2();
            int pictures = 0;
            foreach (byte[] frame in frames)
            {
                DecodeStatus status = decoder.DecodeFrame(Media.Frame(frame), Request, ref decoded);
                Assert.NotEqual(DecodeStatus.Fail, status);
                if (status == DecodeStatus.Success)
                {
                    pictures++;
                    Assert.Equal(new Int32Size(Media.Width, Media.Height), decoded.FrameSize);
                    Assert.True(Media.IsRed(Media.Bgr(decoded.Data, Media.Width * 3, 8, 20)));
                    Assert.True(Media.IsBlue(Media.Bgr(decoded.Data, Media.Width * 3, 56, 20)));
                    Assert.True(decoded.RequiredTypes.HasFlag(VideoRequiredTypes.PrimaryPicture));
                }
            }
            Assert.Equal(frames.Count, pictures);

            byte[] scaled = null;
            int length = 0;
            Assert.True(decoder.ExportFrame(ref scaled, ref length, new Int32Size(32, 24)));
            Assert.Equal(32 * 24 * 3, length);
            Assert.True(Media.IsBlue(Media.Bgr(scaled, 32 * 3, 28, 12)));
        }
    }

    [Fact]
    public void ValidatedDecoderTakesOnlyYuy2Yv12AndRgb24()
    {
        Assert.Throws<ArgumentException>(() => new ValidatedFfmpegDecoder(McPixelFormats.PF_BGR32, IppScaleQuality.IQ_BILINEAR, default(Int32Size)));
        using (var decoder = new ValidatedFfmpegDecoder(McPixelFormats.Yuy2, IppScaleQuality.IQ_BILINEAR, new Int32Size(32, 24)))
        {
            var decoded = new DecodedFrame2();
            Assert.Equal(DecodeStatus.Success, decoder.DecodeFrame(Media.Frame(Media.H264Frames()[0]), Request, ref decoded));
            Assert.Equal(McPixelFormats.Yuy2, decoded.PixelFormat);
            Assert.Equal(32 * 24 * 2, decoded.Data.Length);
            Assert.Equal(new Int32Size(Media.Width, Media.Height), decoded.DisplaySize);
        }
    }

    [Fact]
    public void FrameDecoderDecodesH264AndGivesBgr32()
    {
        using (var decoder = new FFmpegFrameDecoder(McPixelFormats.PF_BGR24, IppScaleQuality.IQ_BILINEAR, default(Int32Size)))
        {
            var decoded = new DecodedFrame2();
            Assert.Equal(DecodeStatus.Success, decoder.DecodeFrame(Media.Frame(Media.H264Frames()[0]), new DecodeParameters(default(Int32Size), VideoRequiredTypes.Cpu), ref decoded));
            byte[] buffer = null;
            int length = 0;
            Assert.True(decoder.ConvertToBytes(ref buffer, ref length, default(Int32Size)));
            Assert.Equal(Media.Width * Media.Height * 4, length);
            Assert.True(Media.IsRed(Media.Bgr(buffer, Media.Width * 4, 8, 20, 4)));
            Assert.True(Media.IsBlue(Media.Bgr(buffer, Media.Width * 4, 56, 20, 4)));

            decoder.Reset();
            Assert.False(decoder.ConvertToBytes(ref buffer, ref length, default(Int32Size)));
        }
    }

    [Fact]
    public void Mpeg4DecodersDecodeThroughFfmpeg()
    {
        List<byte[]> frames = Media.Mpeg4Frames();
        using (var wrapper = new FfmpegDecoderWrapper(McPixelFormats.Rgb24, IppScaleQuality.IQ_BILINEAR, default(Int32Size)))
        using (var video = new FfmpegVideoDecoder(McPixelFormats.Rgb24, IppScaleQuality.IQ_BILINEAR, default(Int32Size)))
        {
            Assert.True(wrapper.IsInitialized);
            var decoded = new DecodedFrame2();
            var target = new DecodingTarget(default(Int32Size), VideoRequiredTypes.Cpu);
            foreach (byte[] frame in frames)
            {
                Assert.Equal(DecodeStatus.Success, wrapper.DecodeFrameCached(Media.Frame(frame), Request, ref decoded));
                Assert.True(Media.IsBlue(Media.Bgr(decoded.Data, Media.Width * 3, 56, 20)));
                Assert.Equal(DecodeStatus.Success, video.DecodeStreamed(Media.Frame(frame), target, ref decoded));
                Assert.True(Media.IsRed(Media.Bgr(video.Output, Media.Width * 3, 8, 20)));
            }
            Assert.Throws<InvalidOperationException>(() => wrapper.DecodeDependent(Media.Frame(frames[0]), Request, ref decoded));
            Assert.Throws<InvalidOperationException>(() => video.DecodeUnsupported(Media.Frame(frames[0]), target, ref decoded));
            Assert.True(video.IsFrameReady);
            byte[] buffer = null;
            int length = 0;
            Assert.True(video.TryConvertFrame(ref buffer, ref length, new Int32Size(16, 12)));
            Assert.Equal(16 * 12 * 3, length);
        }
    }

    [Fact]
    public void DataThatIsNoFrameFails()
    {
        using (var decoder = new FFmpegFrameDecoder(McPixelFormats.PF_BGR24, IppScaleQuality.IQ_BILINEAR, default(Int32Size)))
        {
            var decoded = new DecodedFrame2();
            var garbage = new byte[] { 0, 0, 0, 1, 0x65, 0xFF, 0xFF, 0xFF, 0x12, 0x34 };
            Assert.NotEqual(DecodeStatus.Success, decoder.DecodeFrame(Media.Frame(garbage), new DecodeParameters(default(Int32Size), VideoRequiredTypes.Cpu), ref decoded));
            Assert.Null(decoded.Data);
        }
    }
}
