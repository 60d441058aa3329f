/*
 * Runs a modal settings dialog for a plugin that keeps general and channel-specific settings as
 * loosely typed objects. The configurator converts both objects to typed instances, lets a
 * subclass build the two view models and the window, then binds a combined view model to the
 * window and shows it. The combined view model passes external objects announced by the general
 * view model on to the channel view model. After the dialog closes, both settings are written back
 * as JSON strings on the same PluginSettings object.
 */
using GUISDK.Helpers;
using System;
using System.Threading.Tasks;
using System.Windows;
using Gardalor;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using System.Windows.Controls;

namespace ExternalSystems.GuiCommon
{
    public abstract class EventProcessorConfigurator<TGeneralSettings, TChannelSettings> : IEventProcessorConfigurator
        where TGeneralSettings : class, new()
        where TChannelSettings : class, new()
    {
        protected abstract Window CreateSettingsWindow();

        protected abstract GeneralSettingsViewModel<TGeneralSettings> CreateGeneralSettingsVm(TGeneralSettings generalSettings);

        protected abstract ChannelSettings.ChannelSettingsViewModel<TChannelSettings> CreateChannelSettingsVm(TChannelSettings channelSpecificSettings);

        /// <summary>
        /// Changes and returns the settings object it was given. If the dialog returns false or
        /// null, the values converted on entry are serialized again unchanged, so both fields
        /// become JSON strings whichever way the user closes it.
        /// </summary>
        public PluginSettings SetSettings(PluginSettings settings)
        {
            TGeneralSettings generalSettings = ObjectConversionHelper.ConvertObjectToType<TGeneralSettings>(settings.generalSettings);
            TChannelSettings channelSpecificSettings = ObjectConversionHelper.ConvertObjectToType<TChannelSettings>(settings.channelSpecificSettings);

            // The general settings go through a JSON serialize/deserialize round trip, so the view
            // model gets an instance built by the converter, while the channel settings object is
            // passed as is.
            var generalSettingsVm = CreateGeneralSettingsVm(GuiCommonPlugin.JsonConverter.DeserializeObj<TGeneralSettings>(GuiCommonPlugin.JsonConverter.SerializeObj(generalSettings)));
            var channelSettingsVm = CreateChannelSettingsVm(channelSpecificSettings);
            var settingsVm = new SettingsViewModel<TGeneralSettings, TChannelSettings>(generalSettingsVm, channelSettingsVm);

            var window = CreateSettingsWindow();
            // Owner and DataContext are set before ShowDialog, which blocks until the window
            // closes; the window's bindings resolve against the combined view model.
            window.Owner = AncestorHelper.FindActiveWindow();
            window.DataContext = settingsVm;
            bool? dialogResult = window.ShowDialog();
            const bool okDialogResult = true;
            if (dialogResult == okDialogResult)
            {
                generalSettings = settingsVm.GeneralSettingsVm.GetGeneralSettings();
                channelSpecificSettings = settingsVm.ChannelSettingsVm.GetChannelSettings();
            }

            settings.generalSettings =
                GuiCommonPlugin.JsonConverter.SerializeObj(generalSettings);
            settings.channelSpecificSettings =
                GuiCommonPlugin.JsonConverter.SerializeObj(channelSpecificSettings);

            return settings;
        }
    }

    public class SettingsViewModel<TGeneralSettings, TChannelSettings> : BaseViewModel
    {
        public SettingsViewModel(GeneralSettingsViewModel<TGeneralSettings> generalSettingsVm,
            ChannelSettings.ChannelSettingsViewModel<TChannelSettings> channelSettingsVm)
        {
            GeneralSettingsVm = generalSettingsVm;
            ChannelSettingsVm = channelSettingsVm;
            // Links the two view models so objects announced by the general settings reach the
            // channel settings.
            GeneralSettingsVm.ObjectsReceived += UpdateChannelSettingsObjects;
        }


        private void UpdateChannelSettingsObjects(ExternalObjectsIndex objectsInfo)
        {
            ChannelSettingsVm.UpdateObjects(objectsInfo);
        }

        public ChannelSettings.ChannelSettingsViewModel<TChannelSettings> ChannelSettingsVm { get; }
        public GeneralSettingsViewModel<TGeneralSettings> GeneralSettingsVm { get; }
    }

    public abstract class GeneralSettingsViewModel<TGeneralSettings> : BaseViewModel, IConnectionTestStatusSupplier
    {
        private readonly TGeneralSettings _generalSettings;
        public abstract Task TestConnectionStatusAsync(System.Threading.CancellationToken cancellationToken);

        public GeneralSettingsViewModel(TGeneralSettings generalSettings)
        {
            _generalSettings = generalSettings;
        }

        public event Action<ExternalObjectsIndex> ObjectsReceived;

        protected void OnObjectsReceived(ExternalObjectsIndex objectsInfo)
        {
            // The null-conditional call means raising with no subscribers does nothing.
            ObjectsReceived?.Invoke(objectsInfo);
        }

        /// <summary>
        /// By default returns the instance given to the constructor; subclasses can override it to
        /// build settings from edited state.
        /// </summary>
        public virtual TGeneralSettings GetGeneralSettings()
        {
            return _generalSettings;
        }
    }
}
