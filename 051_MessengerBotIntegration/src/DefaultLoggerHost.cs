using Gardalor;

/// <summary>The loggers of the bot and assistant integration: the main log and the assistant's own.</summary>
internal static class DefaultLoggerHost
{
    public static IMcLogger Logger
    {
        get { return LoggerFactory.Instance(); }
    }

    public static IMcLogger SmartAssistantLogger
    {
        get { return LoggerFactory.GetLogger("SmartAssistant"); }
    }
}
