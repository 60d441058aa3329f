/*
 * Serves archive interval queries by building one loader from two required dependencies at
 * construction and passing each query straight to it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor.Archiving;

public class ArchiveIntervalsService2 : BaseService, Gardalor.IService
{
    readonly ArchiveIntervalLoader archiveIntervalLoader;

    public ArchiveIntervalsService2(
        RemoteArchiveIntervalsReceiver remoteArchiveIntervalsReceiver,
        FrameDecoderKey serversFeaturesProvider)
    {
        // Both checks run before the loader is built, so a missing dependency fails here rather
        // than on the first query.
        if (remoteArchiveIntervalsReceiver == null) throw new ArgumentNullException("remoteArchiveIntervalsReceiver");
        if (serversFeaturesProvider == null) throw new ArgumentNullException("serversFeaturesProvider");

        archiveIntervalLoader = new ArchiveIntervalLoader(remoteArchiveIntervalsReceiver, serversFeaturesProvider);
    }

    public async Task<List<ArchiveDateTimeInterval>> GetArchiveIntervalsAsync(List<Guid> channels, DateTime fromTimeUtc, DateTime toTimeUtc)
    {
        // Channels and the time range reach the loader unchecked.
        return await archiveIntervalLoader.GetArchiveIntervalsAsync(channels, fromTimeUtc, toTimeUtc);
    }
}
