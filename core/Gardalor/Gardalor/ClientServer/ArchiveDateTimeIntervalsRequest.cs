using System;
using System.Collections.Generic;
using Gardalor.Archiving;

namespace Gardalor.ClientServer
{
    /// <summary>Asks an archive for the intervals of channels within a time range; the answer is a List&lt;ArchiveDateTimeInterval&gt;.</summary>
    [Serializable, GardalorSerializable]
    public class ArchiveDateTimeIntervalsRequest : Request
    {
        public ArchiveDateTimeIntervalsRequest(ServerUrls serverUrls, List<Guid> channelIds, DateTime fromTime, DateTime toTime,
            ArchiveTypes archiveType, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ChannelIds = channelIds;
            FromTime = fromTime;
            ToTime = toTime;
            ArchiveType = archiveType;
        }

        public List<Guid> ChannelIds { get; set; }

        public DateTime FromTime { get; set; }

        public DateTime ToTime { get; set; }

        public ArchiveTypes ArchiveType { get; set; }
    }
}
