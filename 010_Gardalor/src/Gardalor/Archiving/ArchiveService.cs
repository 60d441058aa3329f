using System;
using System.Collections.Generic;

namespace Gardalor.Archiving
{
    /// <summary>
    /// The server's archive as its handlers ask it: the recorded fragments of a channel in a range,
    /// through the server's archive reader (ArchiveFramesReceiverFactory). The server creates the
    /// service at start; the last one created answers.
    /// </summary>
    public class ArchiveService : IService
    {
        private static ArchiveService _current;
        private readonly ArchiveFramesReceiverFactory _framesReceiverFactory;

        public ArchiveService(ArchiveFramesReceiverFactory framesReceiverFactory)
        {
            _framesReceiverFactory = framesReceiverFactory;
            _current = this;
        }

        /// <summary>The channel's recorded fragments from fromTime to toTime, in time order.</summary>
        public static List<VideoFragment> GetFragments(Guid channelId, DateTime fromTime, DateTime toTime)
        {
            if (_current == null)
            {
                throw new InvalidOperationException("The server's archive is not started");
            }
            return _current._framesReceiverFactory.CreateFragmentsReceiver(null).GetOriginalFragments(channelId, fromTime, toTime, int.MaxValue, null);
        }

        /// <summary>The fragments (descriptions of the records) of the channel's archive in the range.</summary>
        public static IEnumerable<VideoFragment> GetArchiveRecordsDescriptions(Guid channelId, DateTime fromTime, DateTime toTime)
        {
            return GetFragments(channelId, fromTime, toTime);
        }
    }
}
