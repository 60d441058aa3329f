/// <summary>
/// Plugin class for the Gardalor host. It exposes a fixed id, a localization key as its name and an
/// empty description. Initialize registers DorraTroEventProcessorConfigurator under a second fixed
/// id. That configurator supplies the settings window and the view models for general and channel
/// settings, built around the DorraTro settings types through the ExternalSystems base class.
/// </summary>
[System.Runtime.InteropServices.GuidAttribute("C8BD232C-9183-49EF-9D2B-A1DF9166F181")]
[Gardalor.PluginGUILocalizedNameAttribute("Plugins.Integration.DorraTro.PluginName")]
internal class DorraTroPlugin : Gardalor.IPlugin {
    /// <summary>
    /// Hidden from debugger variable views; the public properties below expose the same values.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly System.Guid _id = new System.Guid("E5CF2B5C-AFBC-4B1D-90D2-4FD696D63A6D");

    /// <summary>
    /// Holds a localization key, the same one given to PluginGUILocalizedNameAttribute, not display
    /// text.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly string _name = "Plugins.Integration.DorraTro.PluginName";

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly string _description = string.Empty;
    
    public System.Guid Id {
        get => this._id;
    }

    public string Name {
        get => this._name;
    }

    public string Description {
        get => this._description;
    }

    public void Initialize(Gardalor.IPluginHost host) {
        // Must stay identical to the EventProcessorConfiguratorAttribute string on
        // DorraTroEventProcessorConfigurator, because the host pairs the registered id with that
        // type.
        System.Guid eventProcessorConfiguratorId = System.Guid.Parse("60177BAA-8E9E-4038-943A-2789B2FDB126");

        // Registers the configurator by its Type rather than by an instance.
        host.RegisterEventProcessorConfigurator(eventProcessorConfiguratorId, typeof (global::DorraTro.DorraTroEventProcessorConfigurator));
    }
}
namespace DorraTro {
    [Gardalor.RealTimeFrameProviding.EventProcessorConfiguratorAttribute("60177BAA-8E9E-4038-943A-2789B2FDB126")]
    [Gardalor.PluginGUILocalizedNameAttribute("Plugins.Integration.DorraTro.PluginName")]
    [Gardalor.PluginHasSettingsAttribute()]
    internal class DorraTroEventProcessorConfigurator : ExternalSystems.GuiCommon.EventProcessorConfigurator<Settings.GeneralSettings.DorraTroGeneralSettings,Settings.ChannelSettings.DorraTroChannelSettings> {
        /// <summary>
        /// Returns a new settings window on each call.
        /// </summary>
        protected override System.Windows.Window CreateSettingsWindow() {
            return new global::DorraTroSettingsWindow();
        }
        /// <summary>
        /// Wraps the given general settings in the view model that also creates the connection and
        /// test-connection view models.
        /// </summary>
        protected override ExternalSystems.GuiCommon.GeneralSettingsViewModel<Settings.GeneralSettings.DorraTroGeneralSettings> CreateGeneralSettingsVm(Settings.GeneralSettings.DorraTroGeneralSettings generalSettings) {
            return new DorraTro.Settings.GeneralSettings.DorraTroGeneralSettingsVm(generalSettings);
        }
        /// <summary>
        /// Channel settings get their own view model, which edits event receiving through
        /// ChannelEventReceivingSettingsVm.
        /// </summary>
        protected override ExternalSystems.GuiCommon.ChannelSettings.ChannelSettingsViewModel<Settings.ChannelSettings.DorraTroChannelSettings> CreateChannelSettingsVm(Settings.ChannelSettings.DorraTroChannelSettings channelSpecificSettings) {
            return new DorraTro.Settings.ChannelSettings.DorraTroChannelSettingsViewModel(channelSpecificSettings);
        }
    }
}
