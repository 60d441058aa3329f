/*
 * Registers the plugin with the host in Initialize: the Parsec event type, an event processor and
 * the external system id. It also registers a face-provider factory and a settings-control factory
 * that share the host's JSON converter. It then initializes the logger from the host's log
 * manager.
 */
using Gardalor;
using System;
using System.Runtime.CompilerServices;

[PluginHasSettings]
[PluginGUILocalizedName("Plugins.Integration.Parsec.PluginName")]
public class ParsecIntegrationPlugin : IPlugin
{
    public Guid PluginId => _pluginId;

    public string Name => _name;

    public string Description => _description;

    public void Initialize(IPluginHost host)
    {
        host.RegisterExternalEvent(typeof(ParsecPlugin.EventReceiving.ParsecEvent));
        host.RegisterEventProcessor(typeof(ParsecEventProcessor));
        host.RegisterExternalSystem(ParsecPlugin.FaceSync.Settings.ParsecSettings.Id, "Parsec");
        var converter = host.GetJsonConverter();
        var factory = new ParsecFaceProviderFactory(converter);
        host.RegisterExternalFaceProviderFactory(ParsecPlugin.FaceSync.Settings.ParsecSettings.Id, factory);
        var controlFactory = new ParsecSettingsControlFactory(converter);
        host.RegisterExternalSystemSettingsControlFactory(ParsecPlugin.FaceSync.Settings.ParsecSettings.Id, controlFactory);
        Logger.Initialize(host.GetLogManager());
    }

    /// <summary>
    /// PluginId returns this constant, so the plugin reports the same id on every run.
    /// </summary>
    private readonly Guid _pluginId = new Guid("6AB4F08D-F8CF-4ABD-96CB-29FD3B1A648E");
    private readonly string _name = "Parsec integration plugin";
    private readonly string _description = string.Empty;
}
