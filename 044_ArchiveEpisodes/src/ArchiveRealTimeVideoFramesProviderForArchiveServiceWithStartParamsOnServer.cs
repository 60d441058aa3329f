using System;
using Gardalor.Archiving;
using Gardalor.ClientServer;

/// <summary>
/// Provides a channel's archive frames through the archive service's receivers, the start (time link
/// and sound link) being chosen on the server when not given.
/// </summary>
public class ArchiveRealTimeVideoFramesProviderForArchiveServiceWithStartParamsOnServer : IFrameProvider
{
    private readonly ArchiveFramesReceiverFactory _framesReceiverFactory;
    private readonly FrameLink _videoLink;
    private readonly FrameLink _soundLink;
    private readonly bool _oneVideoFrameOnly;

    public ArchiveRealTimeVideoFramesProviderForArchiveServiceWithStartParamsOnServer(ArchiveFramesReceiverFactory framesReceiverFactory,
        Guid channelId, FrameLink videoLink, FrameLink soundLink, bool oneVideoFrameOnly)
    {
        _framesReceiverFactory = framesReceiverFactory;
        ChannelId = channelId;
        _videoLink = videoLink;
        _soundLink = soundLink;
        _oneVideoFrameOnly = oneVideoFrameOnly;
    }

    public Guid ChannelId { get; }

    /// <summary>Starts a receiver that plays the channel forward to the distributor.</summary>
    public ArchiveFramesReceiverBase Start(FramesDistributor distributor, int maxBufferedVideoFrames)
    {
        var receiverParams = new ArchiveFramesReceiverParams(Guid.NewGuid(), ChannelId, _videoLink ?? new FrameLink(ChannelId, DateTime.UtcNow, null),
            _soundLink, Guid.NewGuid(), true, 1, true, false, false, _oneVideoFrameOnly, SearchTypes.Nearest, false);
        var receiver = _framesReceiverFactory.GetFramesReceiver(receiverParams, distributor, maxBufferedVideoFrames);
        receiver.Start();
        return receiver;
    }
}
