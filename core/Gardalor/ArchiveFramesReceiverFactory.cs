using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;

/// <summary>
/// Makes the receivers that play a channel's archive and the receivers of its fragments.
/// </summary>
public interface ArchiveFramesReceiverFactory
{
    ArchiveFramesReceiverBase GetFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor,
        int maxBufferedVideoFrames, Gardalor.Config.User user = null, ServerUrls forceServerUrls = null);

    IFragmentsReceiver CreateFragmentsReceiver(AuthInfo authInfo);
}
