using Gardalor.Archiving;

namespace Gardalor.GUI
{
    /// <summary>
    /// What an archive video viewer shows: its times in the time zones given, its timeline from the
    /// archive intervals provider.
    /// </summary>
    public class ArchiveViewerInitParams : VideoViewerInitParams
    {
        public ArchiveViewerInitParams(ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            TimeZoneSettingsProvider = timeZoneSettingsProvider;
        }

        public ITimeZoneSettingsProvider TimeZoneSettingsProvider { get; }

        public IArchiveIntervalsProvider ArchiveIntervalsProvider { get; set; }
    }
}
