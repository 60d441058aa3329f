using Gardalor;
using Localization;
using Torvinix.Biostar2;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

/// <summary>
/// Channel plugin class.
/// </summary>
[PluginGUILocalizedNameAttribute(Strings.Key.Plugins.Integration.Biostar2.PluginName)]
[Guid("92502E08-9E94-4C9A-9E39-01695AD4C7F8")]
public class BiostarPlugin : IPlugin
{
    /// <summary>
    /// Kept separate from the Guid field and from the class Guid attribute; these are three
    /// distinct identifiers.
    /// </summary>
    public const string PluginIdText = "0538DFDB-F056-48B0-8F73-884E9165CB13";
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly Guid Guid = new Guid("B6F509CB-8B68-4CA0-88EC-C10A1A5C04FA");
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string _pluginName = Strings.Key.Plugins.Integration.Biostar2.PluginName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string _path = string.Empty;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static IMcLogger _logger;

    /// <summary>
    /// Static so event and harness code can log without a plugin instance; it is null until
    /// Initialize or the harness sets it.
    /// </summary>
    public static IMcLogger Logger
    {
        get
        {
            return _logger;
        }
        set
        {
            _logger = value;
        }
    }

    public Guid Id => Guid;
    public string Name => _pluginName;
    /// <summary>
    /// Description returns _path, which is always empty.
    /// </summary>
    public string Description => _path;

    // method to perform initialization that can use reference to received interface
    // during this method plugin should register all its events, channels and other related objects in host
    public void Initialize(IPluginHost host)
    {
        Logger = host.GetLogManager().GetLogger("Torvinix.Biostar2");
        // Registering the event type lets the host save and show BiostarRawEvent instances.
        host.RegisterExternalEvent(typeof(BiostarRawEvent));
    }
}
