/*
 * Plugin entry point for the host. It exposes fixed identity values and, in Initialize, stores the
 * host's "DorraTro" logger and its JSON converter in static properties and registers
 * DorraTroRawEvent as an external event type. The statics are shared across the process and stay
 * null until Initialize runs or a caller sets them.
 */
using Gardalor;
using Localization;
using DorraTro;
using System;
using System.Runtime.InteropServices;

[Guid("99BF4A44-A373-4F75-AD45-3130D9CC0C03")]
[PluginGUILocalizedName(nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                        nameof(Strings.Plugins.Integration.DorraTro) + "." +
                        nameof(Strings.Plugins.Integration.DorraTro.PluginName))]
public class DorraTroPlugin : IPlugin
{
    private readonly Guid _id = new Guid("598928EB-9694-4AC6-9A80-78E97AD861FA");
    public Guid Id => _id;

    /// <summary>
    /// Holds the key path "Plugins.Integration.DorraTro.PluginName", not display text.
    /// </summary>
    private readonly string _name = nameof(Strings.Plugins) + "." + nameof(Strings.Plugins.Integration) + "." +
                                    nameof(Strings.Plugins.Integration.DorraTro) + "." +
                                    nameof(Strings.Plugins.Integration.DorraTro.PluginName);
    public string Name => _name;

    private readonly string _description = string.Empty;

    public string Description => _description;
    public static IMcLogger Logger { get; set; }

    public const string PluginIdText = "60177BAA-8E9E-4038-943A-2789B2FDB126";

    public void Initialize(IPluginHost host)
    {
        Logger = host.GetLogManager().GetLogger("DorraTro");
        host.RegisterExternalEvent(typeof(DorraTroRawEvent));
        JsonConverter = host.GetJsonConverter();
    }

    public static IJsonConverter JsonConverter { get; private set; }
}
