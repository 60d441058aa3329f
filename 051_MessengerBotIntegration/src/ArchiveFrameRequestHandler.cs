/*
 * Fetches one archived frame for a bot request: the requested local time is turned into UTC and
 * passed to the decoding frame provider on a long-running task, and the decoded image is wrapped
 * with the timestamp the provider returns. A missing frame or any exception gives null, with
 * exceptions logged.
 */
using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Media;
using Gardalor.Util.TaskUtility;

internal class ArchiveFrameRequestHandler : RequestFrameProcessorBase {
    private readonly IDecodingFrameProvider _decodingFrameProvider;

    public ArchiveFrameRequestHandler(ICommonConfigReader commonConfigReader,
        ISingleServerConfigReader singleServerConfigReader, IMessengerBotClient botServiceConnection,
        IDecodingFrameProvider decodingFrameProvider)
        : base(commonConfigReader, singleServerConfigReader, botServiceConnection) {
        _decodingFrameProvider = decodingFrameProvider;
    }

    protected override async Task<TimedFrame> CaptureFrameAsync(
        MessengerRequestParameters request) {
        try {
            // Subtracting the local offset in effect at the requested time turns it into UTC,
            // daylight saving included, so e.g. 12:00 at offset +3 becomes 09:00.
            DateTime frameTime = request.FrameTime - TimeZoneInfo.Local.GetUtcOffset(request.FrameTime);
            FrameSource frame = null;
            DateTime date = default(DateTime);
            // The provider call is synchronous and fills out parameters, so it runs inside the
            // lambda, and frame and date are read only after the await has completed.
            var isGetted = await TaskLauncher.RunLongRunningTaskAsync(
                () => _decodingFrameProvider.TryGetArchiveFrame(
                    request.ChannelId,
                    frameTime,
                    out frame,
                    out date));
            // Null means the provider found no archive frame for that channel and time.
            if (!isGetted) {
                return null;
            }
            // The frame source is disposed as soon as GetFrame has produced the image for the
            // TimedFrame.
            using (frame) {
                // The timestamp is the date returned by the provider, not the requested time.
                return new TimedFrame(frame.GetFrame(), date);
            }
        }
        catch (Exception e) {
            logger.LogException(e, string.Format("Error while getting a frame for channel {0}", request.ChannelId));
            return null;
        }
    }
}
