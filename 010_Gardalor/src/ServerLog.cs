/*
 * A static facade that forwards error, info-exception and info messages to one module logger. The
 * logger is obtained once, when the type is initialized, and shared by all three methods.
 */
using Gardalor;
using System;

static class ServerLog
{
    private static readonly IMcLogger Logger = LoggerFactory.GetModuleLogger("OnvifServerErrors");

    public static void LogError(Exception exception, string message)
    {
        Logger.LogException(exception, message);
    }

    public static void LogInfoException(Exception exception, string message)
    {
        Logger.LogInfoException(exception, message);
    }
    
    public static void LogInfo(string message)
    {
        Logger.LogInfo(message);
    }
}
