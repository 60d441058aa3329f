using System;
using Gardalor;

/// <summary>
/// The Parsec plug-in's log, set by the plug-in's Initialize; nothing is written before.
/// </summary>
internal static class Logger
{
    private static IMcLogger _logger;

    public static void Initialize(IMcLogMgr logManager)
    {
        _logger = logManager.GetLogger("ParsecPlugin");
    }

    public static void LogInfo(string message)
    {
        _logger?.LogInfo(message);
    }

    public static void LogError(string message)
    {
        _logger?.LogError(message);
    }

    public static void LogError(Exception exception, string message)
    {
        _logger?.LogException(exception, message);
    }
}
