using System;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>
/// The client's archive frames receivers: each plays a channel's archive from the server the channel is bound to
/// (or from the servers given), as the given user or the signed-in one.
/// </summary>
public class ArchiveFramesReceiverFactoryImpl : IService, ArchiveFramesReceiverFactory
{
    private readonly IChannelsConfigReader _channelsConfigReader;

    public ArchiveFramesReceiverFactoryImpl(IChannelsConfigReader channelsConfigReader)
    {
        _channelsConfigReader = channelsConfigReader;
    }

    public ArchiveFramesReceiverBase GetFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor,
        int maxBufferedVideoFrames, User user = null, ServerUrls forceServerUrls = null)
    {
        AuthInfo authInfo = user == null ? AuthInfo.GetCurrent() : user.GetAuthInfo();
        ServerUrls urls = forceServerUrls ?? _channelsConfigReader.ServerForChannelResolver.FindServerByChannel(receiverParams.ChannelId)
            .GetServerUrls(NetworkProtocolSettings.GetProtocol());
        return new ArchiveFramesReceiver(receiverParams, framesDistributor, maxBufferedVideoFrames, authInfo, urls, null);
    }

    /// <summary>The client reads the fragments of its channels through its intervals services.</summary>
    public IFragmentsReceiver CreateFragmentsReceiver(AuthInfo authInfo)
    {
        throw new NotSupportedException();
    }
}
