/*
 * Extends the replication archive provider with events for availability changes, servers added or
 * removed by id, and single-server config changes. It also exposes the archive status and lets
 * callers save license parameters and set server state.
 */
using System;
using Gardalor;
using Gardalor.Common;
using Gardalor.Config;
using Gardalor.ConfigProviding;

public interface IReplicationArchiveEvents : IReplicationArchiveProvider{
    event Action<AvailabilityStatus> AvailabilityStatusChanged;
    event Action<Guid> ServerRemoved;
    event Action<Guid> ServerAdded;
    event Action<SingleServerConfig> SingleServerConfigChanged;
    ReplicationArchiveStatus ArchiveStatus { get; }
    void SaveLicenseParams(LicParams licParams);
    void SetServerState(ServerStates state);
}
