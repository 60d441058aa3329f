using System;
using Gardalor.Archiving;
using Gardalor.Config;

namespace Gardalor.GUI
{
    /// <summary>
    /// What an archive viewer shows of its channel and what it lets the user do: its times in the
    /// time zones given, its timeline from the archive intervals provider.
    /// </summary>
    public class ArchiveViewerInitParams : VideoViewerInitParams
    {
        public ArchiveViewerInitParams()
        {
        }

        public ArchiveViewerInitParams(ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            TimeZoneSettingsProvider = timeZoneSettingsProvider;
        }

        public ITimeZoneSettingsProvider TimeZoneSettingsProvider { get; }

        public IArchiveIntervalsProvider ArchiveIntervalsProvider { get; set; }

        /// <summary>The channel's settings, once known.</summary>
        protected SecChannel ChDef { get; set; }

        public virtual void SetChannelId(Guid channelId)
        {
            ChannelId = channelId;
        }

        public override SecChannel SecChannel => ChDef;

        public virtual bool IsArchiveDisabled => false;

        public virtual bool IsScreenshotEnable => true;

        public virtual bool ArchiveExportAvailable => true;

        public virtual string ChannelName => ChDef?.Name ?? string.Empty;
    }
}
