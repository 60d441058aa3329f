using System;
using Gardalor;

/// <summary>
/// The disk archive's log: named logs of the program's log (AppLog) and the archive's own error log.
/// </summary>
internal static class Logger
{
    private static IMcLogger Archive => AppLog.ForTag("Archive");

    public static IMcLogger Get(string name) => AppLog.ForTag(name);

    public static IMcLogger GetLogger(string name) => AppLog.ForTag(name);

    public static IMcLogger Instance(string name) => AppLog.ForTag(name);

    public static IMcLogger Create(string name) => AppLog.ForTag(name);

    /// <summary>Verbose logging: the GARDALOR_VERBOSE_LOG environment variable is set.</summary>
    public static bool IsVerbose() => !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GARDALOR_VERBOSE_LOG"));

    public static void Error(string message) => Archive.LogError(message);

    public static void Error(Exception exception, string message) => Archive.LogException(exception, message);

    public static void Exception(Exception exception, string message) => Archive.LogException(exception, message);

    public static void LogException(Exception exception, string message) => Archive.LogException(exception, message);

    public static void UnhandledException(Exception exception, string message) => Archive.LogException(exception, message);

    /// <summary>An error the operator should see: the archive runs headless, so it goes to the log as an error.</summary>
    public static void ShowError(Exception exception, string message) => Archive.LogException(exception, message);
}
