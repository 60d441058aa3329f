/*
 * Holds host services in static properties that stay null until InitializeFromHost runs; the
 * plugin's Initialize calls it first, and every later reader depends on that order.
 */
using Gardalor;

public static class PluginHostContext
{
    public static IPluginAppInfo AppInfo { get; private set; }
    public static IPluginHostFactory HostFactory { get; private set; }

    public static IMcLogger Logger { get; private set; }

    public static void InitializeFromHost(IPluginHost host)
    {
        AppInfo = host.GetAppInfo();
        Logger = host.GetLogManager().GetLogger("QueueCounter");
        HostFactory = host.CreatePluginHostFabric();
    }
}
