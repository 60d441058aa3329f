/*
 * Plugin entry point: once the host calls Initialize, it keeps the host's application info in a
 * static holder and registers the four smoke and fire events.
 */
using System;
using Gardalor;
using System.Runtime.InteropServices;


[assembly: ComVisible(false)]

[Guid("F41B3543-2738-4D8B-9FCE-E2399A7E9220")]
public class SmokeFireDetectorPlugin : IPlugin
{

    public Guid Id
    {
        // Same value as the class Guid attribute and the EventSource attribute on each event.
        get { return new Guid("F41B3543-2738-4D8B-9FCE-E2399A7E9220"); }
    }

    public string Name
    {
        get
        {
            return Localization.Strings.Plugins.SmokeFireDetector.PluginName + ". Common.";
        }
    }

    public string PlatformName
    {
        get { return "Macroscop"; }
    }

    public void Initialize(IPluginHost host)
    {
        // Stored statically so code that cannot reach the host can read it; it stays null until
        // Initialize runs.
        PluginAppInfoHolder.AppInfo = host.GetAppInfo();
        host.RegisterExternalEvent(typeof(SmokeFireDetectorLogic.SmokeAlarmEvent));
        host.RegisterExternalEvent(typeof(SmokeFireDetectorLogic.SmokeVisualisatorEvent));
        host.RegisterExternalEvent(typeof(SmokeFireDetectorLogic.FireAlarmEvent));
        host.RegisterExternalEvent(typeof(SmokeFireDetectorLogic.FireVisualisatorEvent));
    }
}

public static class PluginAppInfoHolder
{
    /// <summary>
    /// Overwritten on every Initialize call.
    /// </summary>
    public static IPluginAppInfo AppInfo;

}
