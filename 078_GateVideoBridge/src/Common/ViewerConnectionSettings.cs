using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// Where a viewer takes its video from: the archive's frames receivers, the channels and servers of
    /// the configuration, and the user and server to ask (null: the signed-in user, the channel's
    /// server). The bridge's name for the archive viewer's frames receiver provider.
    /// </summary>
    public class ViewerConnectionSettings : ArchiveFramesReceiverProvider
    {
        public ViewerConnectionSettings(ArchiveFramesReceiverFactory framesReceiverFactory, IChannelsConfigReader channelsConfigReader,
            IMultiServerConfigReader multiServerConfigReader, User user, ServerUrls forceServerUrls)
            : base(framesReceiverFactory, channelsConfigReader, multiServerConfigReader, user, forceServerUrls)
        {
        }
    }
}
