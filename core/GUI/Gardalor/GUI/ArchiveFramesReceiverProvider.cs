using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor.GUI
{
    /// <summary>
    /// How an archive viewer gets its frames: the receivers of the program's receiver factory, for the
    /// given user and servers (null: the signed-in user, the channel's own servers).
    /// </summary>
    public class ArchiveFramesReceiverProvider
    {
        private readonly ArchiveFramesReceiverFactory _framesReceiverFactory;
        private readonly User _user;
        private readonly ServerUrls _forceServerUrls;

        public ArchiveFramesReceiverProvider(ArchiveFramesReceiverFactory framesReceiverFactory, IChannelsConfigReader channelsConfigReader,
            IMultiServerConfigReader multiServerConfigReader, User user, ServerUrls forceServerUrls)
        {
            _framesReceiverFactory = framesReceiverFactory;
            _user = user;
            _forceServerUrls = forceServerUrls;
        }

        public ArchiveFramesReceiverBase GetFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor, int maxBufferedVideoFrames)
        {
            return _framesReceiverFactory.GetFramesReceiver(receiverParams, framesDistributor, maxBufferedVideoFrames, _user, _forceServerUrls);
        }
    }
}
