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

        public VideoServer(IArchiveEventsReaderFactory archiveEventsReaderFactory)
        {
            _archiveEventsReaderFactory = archiveEventsReaderFactory;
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
