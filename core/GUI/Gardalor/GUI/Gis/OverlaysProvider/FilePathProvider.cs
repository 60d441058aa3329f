using Gardalor.Config;

namespace Gardalor.GUI.Gis.OverlaysProvider
{
    /// <summary>Resolves the data files a plan names, through the channels config.</summary>
    public class FilePathProvider
    {
        public FilePathProvider(ChannelsConfig channelsConfig)
        {
            ChannelsConfig = channelsConfig;
        }

        public ChannelsConfig ChannelsConfig { get; }
    }
}
