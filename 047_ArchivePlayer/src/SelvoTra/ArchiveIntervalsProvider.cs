using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ArchiveChannelSDK;
using ArchivePlayer;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace SelvoTra
{
    /// <summary>
    /// The intervals of the channels in the archive MainWindow opened (of the archive type chosen there):
    /// runs of video frames without a gap longer than the archive's hole timeout.
    /// </summary>
    internal class ArchiveIntervalsProvider : IArchiveIntervalsProvider
    {
        public Task<List<ArchiveDateTimeInterval>> GetArchiveIntervalsAsync(List<Guid> channels, DateTime fromTimeUtc, DateTime toTimeUtc)
        {
            IArchiveReader reader = MainWindow.GetArchiveReader();
            ArchiveChannelType channelType = MainWindow.GetArchiveType();
            return Task.Run(() => reader == null
                ? new List<ArchiveDateTimeInterval>()
                : channels.SelectMany(channelId => GetIntervals(reader, channelId, channelType, fromTimeUtc, toTimeUtc)).ToList());
        }

        internal static IEnumerable<ArchiveDateTimeInterval> GetIntervals(IArchiveReader reader, Guid channelId, ArchiveChannelType channelType, DateTime fromTimeUtc, DateTime toTimeUtc)
        {
            DateTime? start = null;
            DateTime last = fromTimeUtc;
            foreach (RawFrameWrapper frame in reader.ReadFrames(channelId, channelType, fromTimeUtc, false).TakeWhile(frame => frame.TimeStamp <= toTimeUtc))
            {
                if (start.HasValue && (frame.TimeStamp - last).TotalMilliseconds > HoleTimeouts.ArchiveHoleTimeoutMs)
                {
                    yield return new ArchiveDateTimeInterval(start.Value, last, channelId);
                    start = null;
                }
                start = start ?? frame.TimeStamp;
                last = frame.TimeStamp;
            }
            if (start.HasValue)
            {
                yield return new ArchiveDateTimeInterval(start.Value, last, channelId);
            }
        }
    }
}
