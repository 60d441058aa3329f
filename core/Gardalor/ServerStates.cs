/// <summary>
/// The state the server is in.
/// </summary>
public enum ServerStates
{
    Undefined,
    ReadyOk,
    None = Undefined,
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
    /// <summary>The server doesn't answer (the standalone shell's view of a server it can't reach).</summary>
    Offline,
    Stopped,
    AcceptingClients,
    ErrorStarting,
}
