namespace Gardalor.Config
{
    /// <summary>Whether the server is ready: it has its config and runs as the config's server.</summary>
    public interface IServerStatusService
    {
        bool IsReady { get; }
    }
}
