/*
 * Registers the Paxton event type, the event processor and the open-door external action with the
 * plugin host. It also creates the static logger that the processor and other plugin code write
 * through.
 */
using System;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using PaxtonPlugin;
using PaxtonPlugin.Settings.ExternalActionSettings;
using System.Runtime.InteropServices;

[PluginGUILocalizedName("Plugins.Integration.Paxton.PluginName")]
[Guid("11608B81-6C52-4B14-B468-BD250F1BD3AB")]
[PluginHasSettings]
internal class PaxtonIntegrationPlugin : IPlugin
{
    /// <summary>
    /// The logger is assigned only in Initialize and is null before that.
    /// </summary>
    public static IMcLogger Logger { get; set; }

    /// <summary>
    /// This fixed Id is separate from the Guid attribute on the class.
    /// </summary>
    public Guid Id { get; } = new Guid("97989F74-2D58-47FC-ACF1-D2B2DE2BB109");

    public string Name { get; } = "Plugins.Integration.Paxton.PluginName";

    public string Description { get; } = string.Empty;

    public void Initialize(IPluginHost host)
    {
        host.RegisterExternalEvent(typeof(PaxtonEvent));
        host.RegisterEventProcessor(typeof(PaxtonEventProcessor));
        Logger = host.GetLogManager().GetLogger("Paxton");

        //External actions
        host.RegisterExternalAction(typeof(PaxtonOpenDoorExternalAction));
    }
}
