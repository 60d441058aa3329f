using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Gardalor.Archiving
{
    /// <summary>Asks the archive for the date-time intervals of channels.</summary>
    public interface ArchiveClient
    {
        Task<List<ArchiveDateTimeInterval>> GetArchiveDateTimeIntervalsAsync(List<Guid> channelIds, DateTime fromTime, DateTime toTime);
    }
}
