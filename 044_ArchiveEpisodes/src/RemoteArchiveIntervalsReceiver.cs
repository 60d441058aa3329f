using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;

/// <summary>
/// Reads channels' archive intervals from the servers through ArchiveIntervalsService (each archive
/// asked once for all its channels).
/// </summary>
public class RemoteArchiveIntervalsReceiver : ArchiveClient
{
    private readonly IArchiveIntervalsProvider _archiveIntervalsService;

    public RemoteArchiveIntervalsReceiver(IArchiveIntervalsProvider archiveIntervalsService)
    {
        _archiveIntervalsService = archiveIntervalsService;
    }

    public Task<List<ArchiveDateTimeInterval>> GetArchiveDateTimeIntervalsAsync(List<Guid> channelIds, DateTime fromTime, DateTime toTime)
    {
        return _archiveIntervalsService.GetArchiveIntervalsAsync(channelIds, fromTime, toTime);
    }
}
