using Gardalor;

/// <summary>The hard-hat detection plug-in's log.</summary>
internal static class PluginLogger
{
    public static IMcLogger GetLogger()
    {
        return LoggerFactory.GetLogger("HardHatDetection");
    }
}
