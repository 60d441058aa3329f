namespace Configurator
{
    /// <summary>
    /// The sections of the configuration editor. A section is named both by its tab (Channels) and by
    /// its settings (ChannelsSettings); the two names are one value.
    /// </summary>
    internal enum ConfigStages
    {
        None,
        NoRights,
        Channels,
        ChannelsSettings = Channels,
        Servers,
        ServerSettings = Servers,
        ActiveDirectory,
        Users = ActiveDirectory,
        UserSettings = ActiveDirectory,
        Plans,
        PlanSettings = Plans,
        Gis,
        GisSettings = Gis,
        ProfileGridTours,
        ProfilesSettings = ProfileGridTours,
        Automation,
        AutomationSettings = Automation,
        VideoAnalytics,
        VideoAnalyticsSettings = VideoAnalytics,
        Analytics = VideoAnalytics,
        SecMaps,
        Plugins,
        Cloud
    }
}
