using Gardalor;
/// <summary>
/// Store object references for all layers of the plugin.
/// Initialize references only root source file of the plugin  
/// </summary>
public static class PluginContext {
    public static IPluginAppInfo AppInfo {get; private set;}
    public static IMcLogger Logger {get; private set;}
    public static IPluginHostFactory HostFactory {get; private set;}
    /// <summary>
    /// Properties stay null until this runs. Each call replaces all three references, so it is
    /// meant to run once, from the plugin's Initialize.
    /// </summary>
    public static void Attach (IPluginHost host) {
        AppInfo = host.GetAppInfo();
        Logger = host.GetLogManager().GetLogger("MaskDetection");
        HostFactory = host.CreatePluginHostFabric();
	}
}
