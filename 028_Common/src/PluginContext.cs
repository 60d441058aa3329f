/*
 * Holds process-wide plugin services in static properties that Configure fills from the host:
 * application info, a logger named "Tracking", and a host factory. Until Configure runs, each
 * property returns null, and a second call replaces all three values.
 */
using System.Diagnostics;
using Gardalor;

public static class PluginContext
{

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static IPluginAppInfo _appInfo;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static IMcLogger logger;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static IPluginHostFactory factory;

    public static IPluginAppInfo AppInfo
    {
        get => _appInfo;
        private set => _appInfo = value;
    }

    public static IMcLogger Logger
    {
        get => logger;
        private set => logger = value;
    }

    public static IPluginHostFactory HostFactory
    {
        get => factory;
        private set => factory = value;
    }


    public static void Configure(IPluginHost pluginHost)
    {
        AppInfo = pluginHost.GetAppInfo();
        Logger = pluginHost.GetLogManager().GetLogger("Tracking");
        HostFactory = pluginHost.CreatePluginHostFabric();
    }

}
