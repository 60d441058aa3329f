/// <summary>
/// The state the server is in.
/// </summary>
public enum ServerStates
{
    Undefined,
    ReadyOk,
    Blocked,
    Disabled,
}
