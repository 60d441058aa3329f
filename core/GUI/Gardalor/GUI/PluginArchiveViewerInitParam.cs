namespace Gardalor.GUI
{
    /// <summary>An archive viewer's settings for a channel that no config describes (its id is all that is known).</summary>
    public class PluginArchiveViewerInitParam : ArchiveViewerInitParams
    {
        public PluginArchiveViewerInitParam(ITimeZoneSettingsProvider timeZoneSettingsProvider)
            : base(timeZoneSettingsProvider)
        {
        }
    }
}
