/*
 * Registers the Lanviza integration with the Gardalor host. Initialize gets a logger named
 * "Lanviza" and the host's JSON converter and stores them in static properties, then registers
 * LanvizaRawEvent as an external event type. Both statics stay null until Initialize runs, so code
 * that reads them, such as ObjectConverter, must run after it.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Gardalor;
using Lanviza;

[Guid("FEC0DB65-D652-4045-980C-E8FC6E4E49E6")]
[PluginGUILocalizedName("Plugins.Integration.Lanviza.PluginName")]
public class LanvizaPlugin : IPlugin
{
    public const string PluginGuidText = "3C2C4E88-48C3-4B5C-A9F5-2FF8954AD928";

    public static IMcLogger Logger { get; set; }
    public Guid Id => _id;
    public string Name => _name;
    public string Description => _description;

    public static IJsonConverter JsonConverter { get; private set; }

    public void Initialize(IPluginHost host)
    {
        Logger = host.GetLogManager().GetLogger("Lanviza");
        host.RegisterExternalEvent(typeof(LanvizaRawEvent));
        JsonConverter = host.GetJsonConverter();
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly Guid _id = new Guid("C216710D-DB75-4F42-8224-8485F7817D65");

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string _name = "Plugins.Integration.Lanviza.PluginName";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string _description = string.Empty;
}
