/*
 * Writes every log call straight to the console, so the integration can run outside the plugin
 * host. Only info and exception entries get a UTC timestamp line; error, debug and the other
 * exception calls print the bare text.
 */
using System;
using Gardalor;

internal class ConsoleLogger : IMcLogger
{
    public string Name => string.Empty;

    public void LogInfo(string info)
    {
        // The date goes on its own line above the message, in UTC rather than local time.
        string date = DateTime.UtcNow.ToString("yyyy-MM-dd-hh-mm-ss");
        Console.WriteLine(date + "\r\n" + info);
    }

    public void LogError(string info)
    {
        Console.WriteLine(info);
    }

    public void LogException(Exception e, string info)
    {
        string date = DateTime.UtcNow.ToString("yyyy-MM-dd-hh-mm-ss");
        Console.WriteLine($"{date} \r\nException: \r\n Info: {info}]\r\n {e}");
    }

    public void LogDebug(string info)
    {
        Console.WriteLine(info);
    }

    public void LogDebugException(Exception ex, string info)
    {
        Console.WriteLine($"Exception: \r\n Info: {info}]\r\n {ex}");
    }

    public void LogInfoException(Exception ex, string info)
    {
        Console.WriteLine($"Exception: \r\n Info: {info}]\r\n {ex}");
    }
}
