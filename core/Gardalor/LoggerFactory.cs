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

    public static IMcLogger _Bmbaae0ZKEUw5hUCSDOuHsssvk0(string name)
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
}
