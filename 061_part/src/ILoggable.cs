using Gardalor;

/// <summary>An object that logs under its own logger, with its own form of the texts.</summary>
internal interface ILoggable
{
    IMcLogger Log { get; }

    string GetFormattedLogStr(string info);
}
