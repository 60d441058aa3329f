using System;
using System.Runtime.InteropServices;
using Gardalor;
using HoneywellProWatchPlugin.EventReceiving;

/// <summary>
/// The Pro-Watch plug-in: registers its event and the server's event processor that raises it.
/// </summary>
[Guid("0E3C5B7A-2F4D-4C1E-9A6B-8D7F1E2C3B4A")]
[PluginGUILocalizedName("Plugins.Integration.HoneywellProWatch.PluginName")]
internal class HoneywellProWatchIntegrationPlugin : IPlugin
{
    public static IMcLogger Logger { get; private set; }

    public string Name => "Plugins.Integration.HoneywellProWatch.PluginName";

    public void Initialize(IPluginHost host)
    {
        Logger = host.GetLogManager().GetLogger("ProWatch");
        host.RegisterExternalEvent(typeof(ProWatchEvent));
        host.RegisterEventProcessor(typeof(ProWatchEventProcessor));
    }
}
