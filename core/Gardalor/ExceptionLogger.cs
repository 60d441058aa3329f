using System;
using Gardalor;

/// <summary>
/// Logs errors and access events under the name of the object they happened in.
/// </summary>
public static class ExceptionLogger
{
    public static void LogMessage(object source, Exception exception, string message)
    {
        AppLog.Manager.LogException(exception, source + ": " + message);
    }

    /// <summary>Something a user did on the server that the access log keeps.</summary>
    public static void LogAccessEvent(object source, string message)
    {
        AppLog.ForTag("Access").LogInfo(source + ": " + message);
    }

    public static void LogInfo(ServerLogSource source, string message)
    {
        (source.LoggerInstance ?? LoggerFactory.GetLogger("Server")).LogInfo(source.GetFormattedLogStr(message));
    }

    public static void LogException(ServerLogSource source, Exception exception, string message)
    {
        (source.LoggerInstance ?? LoggerFactory.GetLogger("Server")).LogException(exception, source.GetFormattedLogStr(message));
    }

    /// <summary>An expected failure, logged at information level (no exception when null).</summary>
    public static void LogExceptionInfo(Exception exception, string message)
    {
        AppLog.Manager.LogInfo(exception == null ? message : message + Environment.NewLine + exception);
    }
}
