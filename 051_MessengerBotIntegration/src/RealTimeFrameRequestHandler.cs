using System;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.Media;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.Util.TaskUtility;

/// <summary>Answers the bot's request for a channel's current frame with its latest frame.</summary>
internal class RealTimeFrameRequestHandler : RequestFrameProcessorBase
{
    private readonly IDecodingFrameProvider _decodingFrameProvider;

    public RealTimeFrameRequestHandler(ICommonConfigReader commonConfigReader, ISingleServerConfigReader singleServerConfigReader,
        IMessengerBotClient botServiceConnection, IDecodingFrameProvider decodingFrameProvider)
        : base(commonConfigReader, singleServerConfigReader, botServiceConnection)
    {
        _decodingFrameProvider = decodingFrameProvider;
    }

    protected override async Task<TimedFrame> CaptureFrameAsync(MessengerRequestParameters request)
    {
        FrameSource frame = null;
        DateTime date = default(DateTime);
        bool found = await TaskLauncher.RunLongRunningTaskAsync(() => _decodingFrameProvider.TryGetRealTimeFrame(request.ChannelId, out frame, out date));
        if (!found)
        {
            return null;
        }
        using (frame)
        {
            return new TimedFrame(frame.GetFrame(), date);
        }
    }
}
