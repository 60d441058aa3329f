using System;
using Gardalor;

/// <summary>
/// The library code's entry to the program's log (the same log as AppLog).
/// </summary>
public static class ErrorLogger
{
    public static IMcLogger GetLogger(string name)
    {
        return AppLog.Manager.GetLogger(name);
    }

    public static IMcLogger GetAppLogger()
    {
        return AppLog.Manager;
    }

    public static void LogException(Exception exception, string message)
    {
        AppLog.Manager.LogException(exception, message);
    }

    /// <summary>A warning of the source named.</summary>
    public static void LogWarning(string source, string message)
    {
        GetLogger(source).LogInfo("Warning: " + message);
    }

    public static void LogError(string message)
    {
        AppLog.Manager.LogError(message);
    }

    public static void LogError(Exception exception, string message)
    {
        AppLog.Manager.LogException(exception, message);
    }

    public static void ErrorException(Exception exception, string message)
    {
        AppLog.Manager.LogException(exception, message);
    }

    public static void Log(Exception exception, string message)
    {
        AppLog.Manager.LogException(exception, message);
    }

    public static void Emergency(Exception exception, string message)
    {
        AppLog.Manager.LogException(exception, "EMERGENCY " + message);
    }
}
