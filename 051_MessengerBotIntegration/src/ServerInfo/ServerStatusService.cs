using Gardalor;

/// <summary>The server is ready once the host started its services (this one among them).</summary>
internal class ServerStatusService : IService, IStartable, IServerStatusService
{
    public bool IsReady { get; private set; }

    public void Start()
    {
        IsReady = true;
    }

    public void Stop()
    {
        IsReady = false;
    }
}
