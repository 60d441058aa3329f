using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// Where a viewer takes its video from: the archive's frames receivers, the channels and servers of
    /// the configuration, and the user and server to ask (null: the signed-in user, the channel's
    /// server).
    /// </summary>
    public class ViewerConnectionSettings
    {
        public ViewerConnectionSettings(ArchiveFramesReceiverFactory framesReceiverFactory, IChannelsConfigReader channelsConfigReader,
            IMultiServerConfigReader multiServerConfigReader, User user, ServerUrls forceServerUrls)
        {
            FramesReceiverFactory = framesReceiverFactory;
            ChannelsConfigReader = channelsConfigReader;
            MultiServerConfigReader = multiServerConfigReader;
            User = user;
            ForceServerUrls = forceServerUrls;
        }

        public ArchiveFramesReceiverFactory FramesReceiverFactory { get; }

        public IChannelsConfigReader ChannelsConfigReader { get; }

        public IMultiServerConfigReader MultiServerConfigReader { get; }

        public User User { get; }

        public ServerUrls ForceServerUrls { get; }
    }
}
