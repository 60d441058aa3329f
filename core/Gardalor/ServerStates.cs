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
}
