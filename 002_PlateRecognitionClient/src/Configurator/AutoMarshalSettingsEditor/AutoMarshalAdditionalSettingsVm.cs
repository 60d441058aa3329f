using System;
using Gardalor;
using GUISDK.GuiEngine;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.Configurator.Common.AdditionalSettings;
using PlateRecognition.Common;
using PlateRecognition.Common.Settings.AutoMarshal;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    /// <summary>
    /// The engine's settings file for the second engine: an imported file also sets the channel's
    /// recognition settings from its entries for the channel (see SettingsHelper); the file to export
    /// comes with the server's core settings.
    /// </summary>
    [View(typeof(AdditionalSettingsEditor))]
    internal class AutoMarshalAdditionalSettingsVm : AdditionalSettingsVm
    {
        private readonly AutoMarshalChannelSettings _settings;
        private readonly SettingsHelper _settingsHelper;

        public AutoMarshalAdditionalSettingsVm(IPluginClientToolSet toolSet, AutoMarshalChannelSettings settings, Guid channelId,
            SettingsHelper settingsHelper)
            : base(toolSet, channelId, CarUtils.AnalystAutoMarshalId)
        {
            _settings = settings;
            _settingsHelper = settingsHelper;
        }

        public ServerCoreSettings CoreSettings
        {
            get => NotifyPropertyGet(() => CoreSettings);
            set
            {
                NotifyPropertySet(() => CoreSettings, value);
                ServerSettingFileContent = new SettingsFileContent(value?.SettingsFileLines);
            }
        }

        protected override void ApplyImportedFile(string path)
        {
            _settingsHelper.UpdateChannelSettingsFromFile(_settings, path);
        }
    }
}
