using System;
using Gardalor;
using PosTerminalPlugin.Settings;

/// <summary>
/// The POS terminal plug-in's log (the program's log, tag PosTerminal). An instance writes for one
/// channel's terminal and names its address in each entry.
/// </summary>
class ErrorLogger
{
    static readonly IMcLogger Log = AppLog.ForTag("PosTerminal");

    readonly string _terminal;

    public ErrorLogger(PosTerminalChannelSettings settings)
    {
        _terminal = settings.Address + ":" + settings.Port;
    }

    public void LogError(Exception exception, string message)
    {
        Log.LogException(exception, _terminal + ": " + message);
    }

    public void LogDebug(string message)
    {
        Log.LogDebug(_terminal + ": " + message);
    }

    public static void LogWarning(Exception exception, string message)
    {
        Log.LogInfoException(exception, message);
    }

    public static void Write(Exception exception, string message)
    {
        Log.LogException(exception, message);
    }

    public static void Error(Exception exception, string message)
    {
        Log.LogException(exception, message);
    }

    public static void HandleLog4NetError(Exception exception, string message)
    {
        Log.LogException(exception, message);
    }
}
