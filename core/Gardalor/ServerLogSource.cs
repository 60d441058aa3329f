using Gardalor;

/// <summary>
/// A server object that logs under its own logger and puts its own form on what it logs.
/// </summary>
public interface ServerLogSource
{
    IMcLogger LoggerInstance { get; }

    string GetFormattedLogStr(string info);
}
