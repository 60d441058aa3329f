using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>
/// The server's status: it is ready while it works (is not blocked) and the config names it. At its
/// start it hands the server's state (GlobalSettings) the config reader.
/// </summary>
internal class ServerStatusService : IService, IServerStatusService
{
    public ServerStatusService(ICommonConfigReader commonConfigReader)
    {
        GlobalSettings.CommonConfigReader = commonConfigReader;
    }

    public bool IsReady
    {
        get { return GlobalSettings.GetCurrentServerState() == ServerStates.ReadyOk && GlobalSettings.GetIncorrectConfigProblem() == null; }
    }
}
