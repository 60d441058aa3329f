/// <summary>
/// Why a server runs a channel: it is bound to the server, or the server reserves it for another one.
/// </summary>
public enum ChannelInServerType
{
    Normal,
    Reserved
}
