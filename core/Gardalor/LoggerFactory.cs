using System;
using Gardalor;

/// <summary>
/// The program's log entry point: named loggers and the main log, all written to the program's log
/// (AppLog).
/// </summary>
public static class LoggerFactory
{
    private static IMcLogMgr Manager
    {
        get { return AppLog.Manager; }
    }

    public static IMcLogger GetLogger(string name)
    {
        return Manager.GetLogger(name);
    }

    public static IMcLogger CreateLogger(string name)
    {
        return GetLogger(name);
    }

    public static IMcLogger GetModuleLogger(string name)
    {
        return GetLogger(name);
    }

    /// <summary>The main log.</summary>
    public static IMcLogger Instance()
    {
        return Manager;
    }

    public static IMcLogger Instance(string name)
    {
        return GetLogger(name);
    }

    public static void Write(string message)
    {
        Manager.LogInfo(message);
    }

    public static void LogMessage(string message)
    {
        Manager.LogInfo(message);
    }

    public static void LogWarning(string message)
    {
        Manager.LogInfo("WARNING " + message);
    }

    public static void LogError(string message)
    {
        Manager.LogError(message);
    }

    public static void LogException(Exception exception, string message)
    {
        Manager.LogException(exception, message);
    }

    /// <summary>The logger of that name (GetLogger under the name some parts use).</summary>
    public static IMcLogger GetLog(string name)
    {
        return GetLogger(name);
    }

    /// <summary>An exception that is expected and handled: logged at information level.</summary>
    public static void LogExceptionInfo(Exception exception, string message)
    {
        Manager.LogInfo(exception == null ? message : message + Environment.NewLine + exception);
    }

    public static void LogEx(Exception exception, string message)
    {
        Manager.LogException(exception, message);
    }

    /// <summary>An error the code found itself (no exception was thrown).</summary>
    public static void Exception(string message)
    {
        Manager.LogError(message);
    }

    public static void WriteDebugTrace(string message)
    {
        Manager.LogDebug(message);
    }

    /// <summary>A failure of a raw HTTP request processor.</summary>
    public static void WriteRhExceptionTrace(Exception exception, string message)
    {
        Manager.LogException(exception, message);
    }
}
