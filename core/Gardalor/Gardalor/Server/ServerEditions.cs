namespace Gardalor.Server
{
    /// <summary>
    /// The editions of the server.
    /// </summary>
    public enum ServerEditions
    {
        Trial,
        Business,
        Lite,
        Ultra,
        Universal,
        Universal_net6,
    }
}
