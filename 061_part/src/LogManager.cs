using System;
using Gardalor;

/// <summary>The platform services' log: the program's log (AppLog), under the platform's logger or a named one.</summary>
internal static class LogManager
{
    private static IMcLogger Platform => AppLog.ForTag("Platform");

    public static IMcLogger GetLogger(string name)
    {
        return AppLog.ForTag(name);
    }

    public static void Log(Exception exception, string message)
    {
        Platform.LogException(exception, message);
    }

    public static void LogError(Exception exception, string message)
    {
        Platform.LogException(exception, message);
    }

    public static void Error(Exception exception, string message)
    {
        Platform.LogException(exception, message);
    }

    public static void Warning(string message)
    {
        Platform.LogInfo("Warning: " + message);
    }

    public static void Info(string message)
    {
        Platform.LogInfo(message);
    }
}
