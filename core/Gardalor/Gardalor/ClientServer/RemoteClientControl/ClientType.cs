namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>
    /// The kind of program a client connects with.
    /// </summary>
    public enum ClientType
    {
        Client,
        WebClient,
        Cloudless,
    }
}
