/*
 * Turns a raw byte message into a channel id and a frame through FrameMessageCodec, then pushes
 * the frame to the injected sink under that channel id.
 */
using System;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Frames;
using Gardalor.RealTimeFrameProviding;

internal class RawFrameHandler
{
    private readonly IRawFrameSink _sink;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("CommandProcessors");

    public RawFrameHandler(IRawFrameSink sink)
    {
        _sink = sink;
    }

    public Task HandleRawFrame(byte[] bytes)
    {
        Tuple<Guid, RawFrameWrapper> parsed = ParseRawFrame(bytes);
        // A null parse result drops the message and returns a completed task.
        if (parsed == null)
        {
            return Task.CompletedTask;
        }

        Guid channelId = parsed.Item1;
        RawFrameWrapper frame = parsed.Item2;
        _sink.PushFrame(channelId, frame);
        return Task.CompletedTask;
    }

    private Tuple<Guid, RawFrameWrapper> ParseRawFrame(byte[] bytes)
    {
        try
        {
            return FrameMessageCodec.Deserialize(bytes);
        }
        catch (Exception ex)
        {
            _logger.LogException(ex, "Error Parsing Raw Frame");
            // The exception is rethrown after logging. HandleRawFrame is not async, so the
            // exception reaches its caller directly rather than as a faulted task.
            throw;
        }
    }
}
