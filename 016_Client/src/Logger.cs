using Gardalor;

/// <summary>The mask detection plug-in's log, which its common part opens when the plug-in is loaded.</summary>
internal static class Logger
{
    public static IMcLogger Instance => PluginContext.Logger;
}
