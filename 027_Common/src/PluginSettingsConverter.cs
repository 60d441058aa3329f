/*
 * Maps plugin settings to and from JSON shaped as RestPluginSettings wrapping a zone list.
 * Serializing falls back to one default zone when the settings hold no ChannelSpecificSettings.
 * Deserializing takes zones from the JSON, else from the base settings, else from defaults,
 * validates them, and returns settings carrying only that channel part.
 */
using Gardalor;
using Gardalor.Rest.Exceptions;
using QueueCounter.Common;
using QueueCounter.Common.Rest.Dto;

public class PluginSettingsConverter
{
    private readonly IJsonConverter _converter;
    private readonly ChannelSettingsValidator _parametersValidator;
    public PluginSettingsConverter(IJsonConverter converter)
    {
        _converter = converter;
        _parametersValidator = new ChannelSettingsValidator();
    }

    public string SerializeSettings(PluginSettings pluginSettings)
    {
        var restSettings = new RestPluginSettings();
        var settings = pluginSettings.channelSpecificSettings as ChannelSpecificSettings
                       ?? ChannelSpecificSettings.GetDefaultSettings();
        restSettings.ChannelSettings = new QueueCounterRestChannelSettings
        {
            DetectionZones = settings.DetectionZones,
        };

        return _converter.SerializeObj(restSettings);
    }

    public PluginSettings DeserializeSettings(string json, PluginSettings baseSettings)
    {
        PluginSettings channelSettings = default(PluginSettings);

        var userSettings = _converter.DeserializeObj<RestPluginSettings>(json);

        var baseChannelsSettings = baseSettings.channelSpecificSettings as ChannelSpecificSettings
                                   ?? ChannelSpecificSettings.GetDefaultSettings();
        // The list is replaced whole, not merged zone by zone: JSON lacking ChannelSettings or
        // DetectionZones keeps the base list, while an empty list in the JSON replaces it and then
        // fails the zone-count check.
        var detectionZones = userSettings?.ChannelSettings?.DetectionZones
                             ?? baseChannelsSettings.DetectionZones;

        var updatedSettings = new ChannelSpecificSettings(detectionZones);

        _parametersValidator.Validate(updatedSettings);

        channelSettings.channelSpecificSettings = updatedSettings;
        return channelSettings;
    }
}
