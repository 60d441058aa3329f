using Gardalor.ClientServer;

/// <summary>Logs a server problem and hands it to the startup listener (the watchdog) as its status code.</summary>
internal static class ServerProblemReporter
{
    public static void Report(ServerProblems problem)
    {
        ErrorReporter.LogInfo("Server problem: " + problem);
        SessionShutdownHandler.Listener?.WriteStatusCode((int)problem);
    }
}
