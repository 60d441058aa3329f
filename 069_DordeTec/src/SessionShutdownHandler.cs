using System;
using Gardalor.ClientServer;

/// <summary>
/// Joins the startup listener (the hardware watchdog, when it is enabled) to the program: Subscribe
/// starts it with the current time and the status code of a server without problems;
/// AdditionalOperationOnShutdown tells it of a system shutdown.
/// </summary>
internal static class SessionShutdownHandler
{
    private static IStartupListener _listener;

    public static IStartupListener Listener => _listener;

    public static void Setup(bool enableWatchdog, IStartupListener listener)
    {
        _listener = enableWatchdog ? listener : null;
    }

    public static void Subscribe()
    {
        IStartupListener listener = _listener;
        if (listener == null)
            return;
        try
        {
            listener.WriteCurrentTimeUtc(DateTime.UtcNow);
            listener.WriteStatusCode((int)ServerProblems.None);
        }
        catch (Exception ex)
        {
            ErrorReporter.LogError(ex, "start the startup listener");
        }
    }

    public static void AdditionalOperationOnShutdown()
    {
        try
        {
            _listener?.WriteShutdown();
        }
        catch (Exception ex)
        {
            ErrorReporter.LogError(ex, "shutdown of the startup listener");
        }
    }
}
