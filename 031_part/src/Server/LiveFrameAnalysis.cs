using System;
using System.Collections.Generic;
using System.Drawing;
using Analysis.Bricks;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Decoders.CodecWrapper;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.Frames;
using Gardalor.RealTimeFrameProviding;
using Gardalor.RealTimeFrameProviding.Statistics;
using Rect = System.Windows.Rect;

/// <summary>
/// A running channel's live frames (those the web socket API's signed-in senders push into LiveFrameSink):
/// each video frame is decoded by the program's decoders, as the export decodes (JPEG by the IPP JPEG decoder
/// and FrameConverter; H.264 by the decoder of the codec wrapper's factory a module registered, such as
/// 009's), and its size is the channel's main stream size (StreamStatistics). While the channel's analysis
/// runs here with analysts, it gets each frame (BGR) with the motion found in it: the channel's background is
/// 074's background model, fed a copy of the frame of MapWidth x MapHeight; the pixels that differ from it,
/// joined where they touch, are the motion map's objects. A frame that does not decode is left out.
/// </summary>
internal sealed class LiveFrameAnalysis : IDisposable
{
    private const int MapWidth = 160;
    private const int MapHeight = 120;

    private readonly IMcLogger _logger = LoggerFactory.GetLogger("Channels");
    private readonly RealTimeCameraChannel _channel;
    private readonly ChannelAnalyser _analyser;
    private readonly IppJpegDecoder _jpegDecoder = new IppJpegDecoder();
    private readonly CVBackgroundModel _background = new CVBackgroundModel();
    private IVideoDecoder _h264Decoder;
    private Size _streamSize;

    /// <param name="analyser">Null when the channel is analysed elsewhere (its video-analytics server).</param>
    public LiveFrameAnalysis(RealTimeCameraChannel channel, ChannelAnalyser analyser)
    {
        _channel = channel;
        _analyser = analyser;
        _background.Initialize(new BackgroundParameters
        {
            Thresholds = new ThresholdConfig { ImageResolution = 15, Entry = new ThresholdEntry { Sensitivity = 0.75f, Histogram = new HistogramSettings() } },
            LearningTime = 10,
            LearningRate = 1
        });
        LiveFrameSink.Shared.FrameArrived += OnFrame;
    }

    public void Dispose()
    {
        LiveFrameSink.Shared.FrameArrived -= OnFrame;
        lock (_background)
        {
            _h264Decoder?.Release();
            (_h264Decoder as IDisposable)?.Dispose();
            _background.Dispose();
        }
    }

    private void OnFrame(Guid channelId, RawFrameWrapper frame)
    {
        if (channelId != _channel.ChannelId || !frame.IsVideoFrame() || frame.Data == null)
        {
            return;
        }
        lock (_background)
        {
            try
            {
                ImageData image = Decode(frame.Data, frame.TimeStamp);
                if (image == null)
                {
                    return;
                }
                if (image.Size != _streamSize)
                {
                    _streamSize = image.Size;
                    var statistics = new StreamStatistics(ChannelStreamTypes.Main);
                    statistics.SetStreamSize(new StreamSizeStatistic(image.Size));
                    _channel.GetStreamsStatistics().Set(statistics);
                }
                if (_analyser != null && _analyser.Analysts.Count > 0)
                {
                    Analyse(image);
                }
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "A live frame of channel " + channelId + " was not analysed");
            }
        }
    }

    private ImageData Decode(byte[] data, DateTime timeStamp)
    {
        if (data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8)
        {
            byte[] bgr = FrameConverter.DecodeJpegToBgr(_jpegDecoder, data, out int width, out int height, out int stride);
            return bgr == null ? null : Packed(bgr, stride, width, height, timeStamp);
        }

        if (_h264Decoder == null)
        {
            ICodecWrapperDecoderFabric fabric = PluginManager.GetInstance().CreateRealization<ICodecWrapperDecoderFabric>();
            if (fabric == null)
            {
                return null;
            }
            _h264Decoder = fabric.CreateDecoder(McPixelFormats.Rgb24, IppScaleQuality.IQ_BILINEAR, default(Int32Size));
            _h264Decoder.Configure(data);
        }
        var decoded = new DecodedFrame2();
        var bytes = new ReferencedBytes(data, data.Length, null);
        if (_h264Decoder.DecodeFrame(new EncodedFrame(bytes), new DecodeRequest(default(Int32Size), VideoRequiredTypes.Cpu), ref decoded) != DecodeStatus.Success)
        {
            return null;
        }
        return Packed(decoded.Data, decoded.FrameSize.Width * 3, decoded.FrameSize.Width, decoded.FrameSize.Height, timeStamp);
    }

    /// <summary>The picture's width x height pixels as BGR rows of width * 3 bytes.</summary>
    private static ImageData Packed(byte[] bgr, int stride, int width, int height, DateTime timeStamp)
    {
        var pixels = new byte[width * height * 3];
        for (int y = 0; y < height; y++)
        {
            Buffer.BlockCopy(bgr, y * stride, pixels, y * width * 3, width * 3);
        }
        return new ImageData(width, height, pixels, timeStamp, 24, width * 3);
    }

    private unsafe void Analyse(ImageData image)
    {
        var small = new byte[MapWidth * MapHeight * 3];
        for (int y = 0; y < MapHeight; y++)
        {
            for (int x = 0; x < MapWidth; x++)
            {
                Buffer.BlockCopy(image.Data, y * image.Height / MapHeight * image.Stride + x * image.Width / MapWidth * 3, small, (y * MapWidth + x) * 3, 3);
            }
        }
        fixed (byte* pixels = small)
        {
            _background.Update(new SafeBackgroundData(new SafeImage((IntPtr)pixels, MapWidth, MapHeight, MapWidth * 3, (ulong)image.Timestamp.Ticks), 0));
        }
        SafeBackgroundResult result = _background.GetResult();
        var background = new byte[small.Length];
        for (int i = 0; i < background.Length; i++)
        {
            background[i] = result.Background[i];
        }
        List<MotionObject> motionObjects = FindMotionObjects(result);
        _analyser.ProcessFrame(image, motionObjects.Count == 0 ? null : new MotionMap(MapWidth, MapHeight, motionObjects),
            new BackgroundImage(new ImageData(MapWidth, MapHeight, background, image.Timestamp, 24, MapWidth * 3)));
    }

    /// <summary>Each group of foreground pixels that touch (side or corner): its box in map cells and its pixel count.</summary>
    private static List<MotionObject> FindMotionObjects(SafeBackgroundResult result)
    {
        var objects = new List<MotionObject>();
        var seen = new bool[MapWidth * MapHeight];
        var pending = new Stack<int>();
        for (int start = 0; start < seen.Length; start++)
        {
            if (seen[start] || result[start] == 0)
            {
                continue;
            }
            int left = MapWidth, top = MapHeight, right = 0, bottom = 0, count = 0;
            seen[start] = true;
            pending.Push(start);
            while (pending.Count > 0)
            {
                int pixel = pending.Pop();
                int x = pixel % MapWidth, y = pixel / MapWidth;
                count++;
                left = Math.Min(left, x);
                top = Math.Min(top, y);
                right = Math.Max(right, x);
                bottom = Math.Max(bottom, y);
                for (int ny = Math.Max(0, y - 1); ny <= Math.Min(MapHeight - 1, y + 1); ny++)
                {
                    for (int nx = Math.Max(0, x - 1); nx <= Math.Min(MapWidth - 1, x + 1); nx++)
                    {
                        int next = ny * MapWidth + nx;
                        if (!seen[next] && result[next] != 0)
                        {
                            seen[next] = true;
                            pending.Push(next);
                        }
                    }
                }
            }
            objects.Add(new MotionObject(new Rect(left, top, right - left + 1, bottom - top + 1), count));
        }
        return objects;
    }
}
