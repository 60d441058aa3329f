using System;

namespace Gardalor.Archiving
{
    /// <summary>
    /// A span of a channel's archive. Intervals order by start, then end; two are equal when channel,
    /// start and end are.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ArchiveDateTimeInterval : IComparable<ArchiveDateTimeInterval>
    {
        public ArchiveDateTimeInterval(DateTime startArchiveDateTime, DateTime endArchiveDateTime, Guid channelId)
        {
            StartArchiveDateTime = startArchiveDateTime;
            EndArchiveDateTime = endArchiveDateTime;
            ChannelId = channelId;
        }

        public DateTime StartArchiveDateTime { get; }

        public DateTime EndArchiveDateTime { get; }

        public Guid ChannelId { get; }

        /// <summary>True when the two spans share at least one instant (touching ends count).</summary>
        public bool IsOverlapping(ArchiveDateTimeInterval other)
        {
            return StartArchiveDateTime <= other.EndArchiveDateTime && other.StartArchiveDateTime <= EndArchiveDateTime;
        }

        /// <summary>The same span with UTC times converted to local time.</summary>
        public ArchiveDateTimeInterval ToLocalDateTime()
        {
            return new ArchiveDateTimeInterval(StartArchiveDateTime.ToLocalTime(), EndArchiveDateTime.ToLocalTime(), ChannelId);
        }

        public int CompareTo(ArchiveDateTimeInterval other)
        {
            int result = StartArchiveDateTime.CompareTo(other.StartArchiveDateTime);
            return result != 0 ? result : EndArchiveDateTime.CompareTo(other.EndArchiveDateTime);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ArchiveDateTimeInterval;
            return other != null && ChannelId == other.ChannelId
                && StartArchiveDateTime == other.StartArchiveDateTime && EndArchiveDateTime == other.EndArchiveDateTime;
        }

        public override int GetHashCode()
        {
            return ChannelId.GetHashCode() ^ StartArchiveDateTime.GetHashCode() ^ (EndArchiveDateTime.GetHashCode() * 31);
        }

        public override string ToString()
        {
            return string.Format("{0}: {1:O} - {2:O}", ChannelId, StartArchiveDateTime, EndArchiveDateTime);
        }
    }
}
