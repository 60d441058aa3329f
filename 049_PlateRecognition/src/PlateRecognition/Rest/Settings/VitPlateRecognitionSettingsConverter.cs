/*
 * Converts plugin settings to and from a REST JSON shape that carries only the channel DbId.
 * Outgoing, the current channel settings or defaults supply the DbId. Incoming, a new
 * PluginSettings reuses the current general settings object and builds channel settings from the
 * current ones. It overlays the DbId when the JSON has one, then validates the merged channel
 * settings before attaching them.
 */
using Gardalor;
using AutoVPRSPlugin;
using PlateRecognition.Rest.Dto;
using PlateRecognition.Settings.Vit.Validatiors;

namespace PlateRecognition.Rest.Settings
{
    public class VitPlateRecognitionSettingsConverter
    {
        private readonly IJsonConverter _jsonConverter;
        private readonly VitPlateRecognitionSettingsValidator _vitPlateRecognitionSettingsValidator;

        public VitPlateRecognitionSettingsConverter(IJsonConverter jsonConverter)
        {
            _jsonConverter = jsonConverter;
            _vitPlateRecognitionSettingsValidator = new VitPlateRecognitionSettingsValidator();
        }

        public string ToJsonSettings(PluginSettings pluginSettings)
        {
            var restVitPlateRecognitionSettings = new RestVitPlateRecognitionSettings();
            // A missing or differently typed channel settings object falls back to defaults.
            var channelSettings = pluginSettings.channelSpecificSettings as ChannelSettings
                                  ?? ChannelSettings.GetDefaultSettings();
            restVitPlateRecognitionSettings.ChannelSettings = new RestVitPlateChannelSettings
            {
                DbId = channelSettings.DbId
            };

            return _jsonConverter.SerializeObj(restVitPlateRecognitionSettings);
        }

        public PluginSettings ToPluginSettings(string settingsJson, PluginSettings currentSettings)
        {
            var pluginSettings = new PluginSettings();
            var restSettings = _jsonConverter.DeserializeObj<RestVitPlateRecognitionSettings>(settingsJson);
            var generalSettings = currentSettings.generalSettings as GeneralSettings
                                            ?? GeneralSettings.GetDefaultSettings();
            pluginSettings.generalSettings = generalSettings;
            var channelSettings = new ChannelSettings(currentSettings.channelSpecificSettings as ChannelSettings
                                     ?? ChannelSettings.GetDefaultSettings());
            // Only a non-null DbId overrides, and every other channel value comes from the current
            // settings or the defaults.
            if (restSettings.ChannelSettings?.DbId != null)
                channelSettings.DbId = restSettings.ChannelSettings.DbId;
            // Validation runs on the merged settings, after the DbId overlay.
            _vitPlateRecognitionSettingsValidator.ValidateRestChannelSettings(channelSettings);
            pluginSettings.channelSpecificSettings = channelSettings;

            return pluginSettings;
        }
    }
}
