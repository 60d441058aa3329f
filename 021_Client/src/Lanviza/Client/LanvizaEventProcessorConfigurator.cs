/*
 * Shows the Lanviza settings dialog for a plugin's settings and writes the edited values back.
 * SetSettings converts both stored settings parts into typed objects and wraps them in one
 * LanvizaSettingsViewModel bound to a modal window. Only when the dialog is accepted does it
 * serialize the general and channel-specific results back into the same PluginSettings instance.
 */
using System.Windows.Interop;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;
using Lanviza.Settings;
using Lanviza.Settings.ChannelSpecificSettings;
using Lanviza.Settings.GeneralSettings;

namespace Lanviza.Client {
    [PluginGUILocalizedName("Plugins.Integration.Lanviza.PluginName")]
    [EventProcessorConfigurator("3C2C4E88-48C3-4B5C-A9F5-2FF8954AD928")]
    [PluginHasSettings]
    internal class LanvizaEventProcessorConfigurator : IEventProcessorConfigurator {

        #region Public Methods

        public PluginSettings SetSettings(PluginSettings settings) {
            var generalSettings = ObjectConverter.CastOrDeserialize<LanvizaGeneralSettings>(settings.generalSettings);
            var channelSpecificSettings = ObjectConverter.CastOrDeserialize<LanvizaChannelSpecificSettings>(settings.channelSpecificSettings);

            var viewModel = new LanvizaSettingsViewModel(generalSettings, channelSpecificSettings);

            var window = new LanvizaSettingsWindow {
                Owner = AncestorHelper.FindActiveWindow(),
                DataContext = viewModel,
            };

            var result = window.ShowDialog();

            // Any result other than true, such as a window closed without OK, returns the input
            // unchanged, and nothing is serialized.
            if (result != true) {
                return settings;
            }

            var updatedGeneralSettings = viewModel.GeneralSettingsVm.GetSettings();
            settings.generalSettings = SerializerProvider.GetSerializer().SerializeObj(updatedGeneralSettings);

            var updatedChannelSpecificSettings = viewModel.ChannelSpecificSettingsVm.BuildSettings();
            settings.channelSpecificSettings = SerializerProvider.GetSerializer().SerializeObj(updatedChannelSpecificSettings);

            return settings;
        }

        #endregion
    }
}
