using System;
using System.Runtime.InteropServices;
using Gardalor;

/// <summary>
/// The ZKBio Security plug-in's client side: registers the settings dialog of the server's event
/// processor (053's ZkBioSecurityEventProcessor) under that processor's id.
/// </summary>
[Guid("5B0C4A61-3E0F-4D55-9C2E-7A1B0E6F2D93")]
[PluginGUILocalizedName("Plugins.Integration.ZkBioSecurity.PluginName")]
internal class ZkBioSecurityClientPlugin : IPlugin
{
    public string Name => "Plugins.Integration.ZkBioSecurity.PluginName";

    public void Initialize(IPluginHost host)
    {
        host.RegisterEventProcessorConfigurator(new Guid(ZkBioSecurityPlugin.PluginGuid), typeof(ZkBioSecurityEventProcessorConfigurator));
    }
}
