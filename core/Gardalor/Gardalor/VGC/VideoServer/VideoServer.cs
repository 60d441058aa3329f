using System.Collections.Generic;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.VGC.VideoServer
{
    /// <summary>
    /// The server's video server: searches of its event archive.
    /// </summary>
    public class VideoServer
    {
        private readonly IArchiveEventsReaderFactory _archiveEventsReaderFactory;

        private readonly Gardalor.Config.ICommonConfigReader _commonConfigReader;

        public VideoServer(IArchiveEventsReaderFactory archiveEventsReaderFactory, Gardalor.Config.ICommonConfigReader commonConfigReader = null)
        {
            _archiveEventsReaderFactory = archiveEventsReaderFactory;
            _commonConfigReader = commonConfigReader;
        }

        /// <summary>The video server's web address at the given host: this server's HTTP port as the config names it.</summary>
        public string GetBaseUrl(string address)
        {
            Gardalor.Config.SecServer server = _commonConfigReader?.GetCommonConfig().GetServer(Gardalor.ClientServer.GlobalSettings.GetServerId());
            if (server == null)
            {
                throw new GardalorException("The config has no server with the id " + Gardalor.ClientServer.GlobalSettings.GetServerId());
            }
            return "http://" + address + ":" + server.Port;
        }

        /// <summary>The archive's events the options select, oldest first, at most LimitCount.</summary>
        public void FindSpecialEvents(FindSpecialEventsOptions options, out List<IArchiveEvent> events)
        {
            var searchParams = new SpecialEventsSearchParams(options.CamerasIds, options.EventType, options.EventCategories,
                options.FromTime, options.ToTime, true, 0, options.LimitCount, null, options.RawQueryOptions);
            events = _archiveEventsReaderFactory.CreateArchiveEventsReader().FindSpecialEvents(searchParams).Events
                .Where(e => options.AllowedChannelIdSelection == null || options.AllowedChannelIdSelection.IsSelected(e.ChannelId))
                .ToList();
        }
    }
}
