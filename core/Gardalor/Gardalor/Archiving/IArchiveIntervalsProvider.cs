using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Gardalor.Archiving
{
    /// <summary>Gives the archive intervals of channels within a time range.</summary>
    public interface IArchiveIntervalsProvider
    {
        Task<List<ArchiveDateTimeInterval>> GetArchiveIntervalsAsync(List<Guid> channels, DateTime fromTimeUtc, DateTime toTimeUtc);
    }
}
