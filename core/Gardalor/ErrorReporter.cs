using System;
using Gardalor;

/// <summary>
/// Where the programs report their errors and notes: everything goes to the program's log (AppLog),
/// under the logger a caller names or the main one. CriticalErrorHandler is what the program does on a
/// critical error.
/// </summary>
public static class ErrorReporter
{
    public static Action CriticalErrorHandler { get; set; }

    public static IMcLogger GetLogger()
    {
        return AppLog.Manager;
    }

    public static IMcLogger GetLogger(string name)
    {
        return AppLog.ForTag(name);
    }

    public static IMcLogger GetDefaultLogger()
    {
        return AppLog.Manager;
    }

    public static void LogInfo(string message)
    {
        AppLog.Manager.LogInfo(message);
    }

    public static void LogMessage(string message)
    {
        AppLog.Manager.LogInfo(message);
    }

    public static void LogWarning(string message)
    {
        AppLog.Manager.LogInfo("Warning: " + message);
    }

    public static void LogError(Exception exception, string message)
    {
        AppLog.Manager.LogException(exception, message);
    }

    public static void LogFatal(string message)
    {
        AppLog.Manager.LogError(message);
    }

    public static void Report(Exception exception, string message)
    {
        AppLog.Manager.LogException(exception, message);
    }

    public static void ReportException(Exception exception, string message)
    {
        AppLog.Manager.LogException(exception, message);
    }

    /// <summary>An error of the given source object, logged under its type's name.</summary>
    public static void ReportError(object source, Exception exception, string message)
    {
        AppLog.ForTag(source?.GetType().Name ?? "Error").LogException(exception, message);
    }

    public static void ShowError(string message)
    {
        AppLog.Manager.LogError(message);
    }
}
