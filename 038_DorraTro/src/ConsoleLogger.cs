/*
 * Writes every log entry to the console, with no filtering by level. Only LogInfo and LogException
 * put a UTC timestamp on its own line before the text; the error, debug and other exception
 * methods print the message as given.
 */
using Gardalor;
using System;

internal class ConsoleLogger : IMcLogger
{
    public void LogInfo(string info)
    {
        string timestamp = DateTime.UtcNow.ToString("yyyy-MM-dd-hh-mm-ss");
        System.Console.WriteLine($"{timestamp}\r\n{info}");
    }

    public void LogError(string info)
    {
        System.Console.WriteLine(info);
    }

    public void LogException(Exception e, string info)
    {
        string timestamp = DateTime.UtcNow.ToString("yyyy-MM-dd-hh-mm-ss");
        System.Console.WriteLine($"{timestamp} \r\nException: \r\n Info: {info}]\r\n {e}");
    }

    public void LogDebug(string info)
    {
        System.Console.WriteLine(info);
    }

    public void LogDebugException(Exception ex, string info)
    {
        System.Console.WriteLine($"Exception: \r\n Info: {info}]\r\n {ex}");
    }

    public void LogInfoException(Exception ex, string info)
    {
        System.Console.WriteLine($"Exception: \r\n Info: {info}]\r\n {ex}");
    }

    /// <summary>
    /// Always returns an empty string.
    /// </summary>
    public string Name => string.Empty;
}
