using Gardalor;

/// <summary>The interactive search's log, once its common plug-in was initialized.</summary>
internal static class DiagnosticsHub
{
    public static IMcLogger Current { get; private set; }

    public static void Initialize(IPluginHost host)
    {
        Current = host.GetLogManager().GetLogger("InteractiveSearch");
    }
}
