/*
 * Adds to the replication archive provider events for availability, channel and single-server
 * config changes, plus license checking and saving and server state setting.
 */
using System;
using Gardalor;
using Gardalor.Common;
using Gardalor.Config;
using Gardalor.ConfigProviding;

public interface IServerConfigProvider : IReplicationArchiveProvider
{
    event Action<AvailabilityStatus> AvailabilityChanged;
    
    /// <summary>
    /// Both channel events pass only the affected channel's Guid.
    /// </summary>
    event Action<Guid> ChannelEnabled;
    
    event Action<Guid> ChannelDisabled;

    event Action<SingleServerConfig> SingleServerConfigChanged;
    
    IReplicationArchive Archive { get; }

    void SaveLicenseParams(LicParams licParams);

    void SetServerState(ServerStates state);

    bool IsLicenseParamsIncorrect(LicParams licParams);
}
