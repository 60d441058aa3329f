using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Archiving.InteractiveSearch;
using Gardalor.NewArchive;

namespace InteractiveSearch.Common
{
    /// <summary>
    /// The server's archive as the search sees it: the start of a channel's recordings comes from the
    /// server's recorded fragments. The disk archive keeps no indexator or tracker objects (the search
    /// database holds the motion objects), so those searches find none.
    /// </summary>
    public class ServerSearchArchive : IArchive, IService
    {
        private readonly IFragmentsReceiver _fragmentsReceiver;

        public ServerSearchArchive(IFragmentsReceiver fragmentsReceiver)
        {
            _fragmentsReceiver = fragmentsReceiver;
        }

        public int FindIndexatorObjects(List<Guid> channels, InteractiveSearchParams searchParams, ArchiveTypes archiveType, ref List<FramePartLink> links)
        {
            links = null;
            return 0;
        }

        public int FindMotionObjects(List<Guid> channels, InteractiveSearchParams searchParams, ArchiveTypes archiveType, out List<FramePartLink> links)
        {
            links = new List<FramePartLink>();
            return 0;
        }

        public DateTime GetArchiveStartTime(List<Guid> channels)
        {
            List<DateTime> starts = channels
                .SelectMany(channel => _fragmentsReceiver.GetOriginalFragments(channel, DateTime.MinValue, DateTime.MaxValue, 1, null))
                .Select(fragment => fragment.begLink.timestmp.ToUniversalTime()).ToList();
            return starts.Count == 0 ? DateTime.MinValue : starts.Min();
        }
    }
}
