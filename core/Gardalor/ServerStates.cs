/// <summary>
/// The state the server is in.
/// </summary>
public enum ServerStates
{
    Undefined,
    ReadyOk,
    Lost,
    Ready,
    Loaded,
    LicenceExpired,
    IncorrectConfig,
    DamagedArchiveFiles,
    ReadyIpirackStateIncorrect,
    ReadyOkWithProblems,
    ReadyV7020DifferentProtobuf,
    Blocked,
    Disabled,
    /// <summary>The server has no licence (no key, or a key without one).</summary>
    NoLicense,
    Offline,
    /// <summary>The server is stopping, and stopped.</summary>
    Stopping,
    Stopped,
    /// <summary>The server runs without a configuration.</summary>
    NotConfigured,
    /// <summary>The server's port is taken by another program.</summary>
    PortAlreadyUsed,
    AcceptingClients,
    ErrorStarting,
    /// <summary>The server works (ReadyOk under the name its services check it by).</summary>
    Active = ReadyOk,
    None = Undefined,
    Unknown = Undefined,
    IncorrectServerConfiguration = IncorrectConfig,
    LicenseError = NoLicense,
    ArchiveFilesCorrupted = DamagedArchiveFiles,
}
