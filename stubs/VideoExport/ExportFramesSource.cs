// Stands in for the frames source of the MP4 exporter (Gardalor.Gui.Exporting), which can't be had
// here: the frames of an interval of a channel's archive, read through the archive editor, from the
// server the channel is bound to.
using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor.Gui.Exporting
{
    public class ExportFramesSource
    {
        public ExportFramesSource(ArchiveFramesReceiverFactory framesReceiverFactory, IChannelsConfigReader channelsConfigReader,
            IMultiServerConfigReader multiServerConfigReader, User user, ServerUrls serverUrls)
        {
            Editor = new ArchiveEditor(framesReceiverFactory, channelsConfigReader, multiServerConfigReader, user);
            ServerUrls = serverUrls;
        }

        /// <summary>Reads the channel's frames of an interval.</summary>
        public ArchiveEditor Editor { get; }

        /// <summary>The server the channel's archive is on.</summary>
        public ServerUrls ServerUrls { get; }
    }
}
