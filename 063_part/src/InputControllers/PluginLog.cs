using Gardalor;

/// <summary>The input controllers plug-in's log, set when the plug-in is loaded.</summary>
public static class PluginLog
{
    public static IMcLogger Logger { get; set; }
}
