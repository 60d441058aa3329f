/*
 * Wraps one FFmpegDecoder fixed to H.264 as a VideoDecoder: the constructor creates and
 * initializes it, and every other member forwards to it, so Dispose must come last and ends its
 * use.
 */
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.PlatformInvoke.FFmpeg;

class FFmpegFrameDecoder : VideoDecoder, System.IDisposable
{
    private readonly FFmpegDecoder decoder;

    public override bool IsSupported
    {
        get
        {
            return true;
        }
    }

    public FFmpegFrameDecoder(McPixelFormats pixelFormat, IppScaleQuality scaleQuality, Int32Size size)
    {
        this.decoder = new FFmpegDecoder(FFmpegCodecId.AV_CODEC_ID_H264, pixelFormat, scaleQuality, size);
        this.decoder.Initialize();
    }

    public DecodeStatus DecodeFrame(EncodedFrame frame, DecodeParameters parameters, ref DecodedFrame2 decodedFrame)
    {
        return this.decoder.DecodeFrame(frame, parameters, ref decodedFrame);
    }

    /// <summary>
    /// Output is always requested as PF_BGR32, whatever pixel format the constructor chose for
    /// decoding.
    /// </summary>
    public override bool ConvertToBytes(ref byte[] buffer, ref int length, Int32Size size)
    {
        return this.decoder.ConvertToBytes(ref buffer, ref length, size, McPixelFormats.PF_BGR32);
    }

    public override void Reset()
    {
        this.decoder.Reset();
    }

    public void Dispose()
    {
        this.decoder.Dispose();
    }
}
