using Gardalor;

/// <summary>
/// The log of the server's web API: one line per call of a handler.
/// </summary>
public static class EventLog
{
    public static void Log(string handlerName)
    {
        AppLog.ForTag("HttpApi").LogDebug(handlerName);
    }
}
