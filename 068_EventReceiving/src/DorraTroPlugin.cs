/*
 * Plugin entry point: Initialize stores a logger in the static Log property and registers
 * DorraTroEventProcessor with the host.
 */
using Gardalor;
using System;
using System.Runtime.InteropServices;

[PluginGUILocalizedName("Plugins.Integration.DorraTro.PluginName")]
[Guid("E31FE35E-2454-47CB-AE22-6DBEE007E160")]
internal class DorraTroPlugin : IPlugin
{
    public const string PluginIdText = "d54fb3d7-64c3-466a-8bc3-ed19bc729e73";

    public Guid Id { get; } = new Guid("DBAB6D84-FD63-416B-923E-95951BBAE388");

    public string Name { get; } = "Plugins.Integration.DorraTro.PluginName";

    public string Description { get; } = string.Empty;

    public static IMcLogger Log { get; set; }

    public void Initialize(IPluginHost host)
    {
        // The event processor and its extractor log through this static property, so it must be
        // set before any processor starts, or their logging calls find it null.
        Log = host.GetLogManager().GetLogger("DorraTro");
        host.RegisterEventProcessor(typeof(DorraTroEventProcessor));
    }
}
