namespace Configurator.SettingsValidator
{
    /// <summary>
    /// Interface describes validator for detecting using feature on multi channels
    /// </summary>
    internal interface IMultiChannelValidator
    {
        /// <summary>Gets the channels count with feature enabled.</summary>
        /// <returns>Channels count or null if channels could not be in one execution scope.</returns>
        int? GetCountOfChannelsWithFeatureEnabled();
        /// <summary>Gets all channels count.</summary>
        /// <returns>Count of all channels in system.</returns>
        int GetAllChannelsCount();
    }
}
