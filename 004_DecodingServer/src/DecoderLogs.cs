using System;
using Gardalor;

/// <summary>The decoders' log ("Decoders", or the named one).</summary>
internal static class DecoderLogs
{
    public static IMcLogger GetLogger(string name)
    {
        return LoggerFactory.GetLogger(name);
    }

    public static void ReportError(string message)
    {
        GetLogger("Decoders").LogError(message);
    }

    public static void Error(Exception exception, string message)
    {
        GetLogger("Decoders").LogException(exception, message);
    }

    public static void Exception(Exception exception, string message)
    {
        GetLogger("Decoders").LogException(exception, message);
    }
}
