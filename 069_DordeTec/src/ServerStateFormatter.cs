using Gardalor.ClientServer;
using Localization;

/// <summary>What the status window tells of a server's info: whether it has a warning, and its details.</summary>
public static class ServerStateFormatter
{
    /// <summary>A problem, or a state that keeps the server from working fully (licence, config, archive).</summary>
    public static bool HasWarning(ServerInfo serverInfo)
    {
        if (serverInfo == null)
            return false;
        switch (serverInfo.ServerState)
        {
            case ServerStates.ReadyOkWithProblems:
            case ServerStates.IncorrectConfig:
            case ServerStates.DamagedArchiveFiles:
            case ServerStates.LicenceExpired:
            case ServerStates.NoLicense:
            case ServerStates.Blocked:
                return true;
            default:
                return serverInfo.ServerProblem != ServerProblems.None;
        }
    }

    /// <summary>The state and, when there is one, the problem; empty without info.</summary>
    public static string FormatDetails(ServerInfo serverInfo)
    {
        if (serverInfo == null || serverInfo.ServerState == ServerStates.Undefined)
            return string.Empty;
        string details = serverInfo.ServerState.GetLocalizedDescription();
        return serverInfo.ServerProblem == ServerProblems.None ? details : details + ": " + serverInfo.ServerProblem.GetLocalizedDescription();
    }
}
