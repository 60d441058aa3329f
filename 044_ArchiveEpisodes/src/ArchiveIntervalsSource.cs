using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.NewArchive;

/// <summary>Where a channel's archives are, and whether a server has the old archive (no intervals support).</summary>
public interface ArchiveIntervalsSource
{
    List<ArchiveInfo> GetArchives(Guid channelId, AuthInfo authInfo);

    bool IsOldArchiveServer(ServerUrls serverUrls, AuthInfo authInfo);
}
