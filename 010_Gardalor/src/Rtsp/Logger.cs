using System;
using Gardalor;

/// <summary>The RTSP server's log.</summary>
internal static class Logger
{
    private static readonly IMcLogger Log_ = LoggerFactory.GetLogger("RtspServer");

    public static void Debug(string message)
    {
        Log_.LogDebug(message);
    }

    public static void Log(string message)
    {
        Log_.LogInfo(message);
    }

    public static void Error(string message)
    {
        Log_.LogError(message);
    }

    public static void Error(Exception exception, string message)
    {
        Log_.LogException(exception, message);
    }

    public static void Exception(Exception exception, string message)
    {
        Log_.LogException(exception, message);
    }
}
