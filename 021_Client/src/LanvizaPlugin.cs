/*
 * Plugin entry object that exposes a fixed id, a localized name key and an empty description.
 * Initialize registers the settings configurator with the host under a GUID that matches the one
 * in the configurator's attribute.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Gardalor;
using Lanviza.Client;

#pragma warning disable CS1591

[Guid("2E77F347-7CF2-4A7E-AAF3-642C330CDC82")]
[PluginGUILocalizedName("Plugins.Integration.Lanviza.PluginName")]
internal class LanvizaPlugin : IPlugin {

    #region IPlugin Members

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly Guid _id = Guid.Parse("8C0A7EF8-BFEF-4A82-8DD8-A064F6FE33F9");
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string _name = "Plugins.Integration.Lanviza.PluginName";
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string _descr = string.Empty;

    public Guid Id => _id;

    public string Name => _name;

    public string Description => _descr;

    public void Initialize(IPluginHost host) {
        // Equal to the EventProcessorConfigurator attribute value on
        // LanvizaEventProcessorConfigurator.
        var configuratorId = Guid.Parse("3C2C4E88-48C3-4B5C-A9F5-2FF8954AD928");
        host.RegisterEventProcessorConfigurator(configuratorId, typeof(LanvizaEventProcessorConfigurator));
    }

    #endregion
}
