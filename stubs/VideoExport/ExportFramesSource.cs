// Stands in for the frames source of the MP4 exporter (Gardalor.Gui.Exporting), which can't be had
// here: it reads the frames of an interval of a channel's archive through the frames receiver that the
// receiver factory makes (as the archive editor does), from the server the channel is bound to.
using System;
using System.Collections.Generic;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Gui.Exporting
{
    public class ExportFramesSource
    {
        private readonly ArchiveEditor _editor;

        public ExportFramesSource(ArchiveFramesReceiverFactory framesReceiverFactory, IChannelsConfigReader channelsConfigReader,
            IMultiServerConfigReader multiServerConfigReader, User user, ServerUrls serverUrls)
        {
            _editor = new ArchiveEditor(framesReceiverFactory, channelsConfigReader, multiServerConfigReader, user);
            ServerUrls = serverUrls;
        }

        /// <summary>The server the channel's archive is on.</summary>
        public ServerUrls ServerUrls { get; }

        /// <summary>The channel's frames from fromTime to toTime in time order (video only, unless sound).</summary>
        public List<RawFrameWrapper> ReadFrames(Guid channelId, DateTime fromTime, DateTime toTime, bool sound)
        {
            return _editor.ReadFrames(channelId, fromTime, toTime, sound);
        }
    }
}
