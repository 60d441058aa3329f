using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.Archiving;
using Gardalor.ClientServer;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// The recorded intervals of channels in the main archive of the bridge's server.
    /// </summary>
    public class ArchiveIntervalsProvider : IArchiveIntervalsProvider
    {
        public Task<List<ArchiveDateTimeInterval>> GetArchiveIntervalsAsync(List<Guid> channels, DateTime fromTimeUtc, DateTime toTimeUtc)
        {
            return Task.Run(() => (List<ArchiveDateTimeInterval>)ArchiveConnection.ExecuteRequest(new ArchiveDateTimeIntervalsRequest(
                ServerBridge.GetServerUrls(), channels, fromTimeUtc, toTimeUtc, ArchiveTypes.Main, ServerBridge.GetAuthInfo())));
        }
    }
}
