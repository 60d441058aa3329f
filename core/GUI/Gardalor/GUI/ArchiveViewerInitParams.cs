using System;
using Gardalor.Config;

namespace Gardalor.GUI
{
    /// <summary>What an archive viewer shows of its channel and what it lets the user do.</summary>
    public class ArchiveViewerInitParams
    {
        public ArchiveViewerInitParams()
        {
        }

        public ArchiveViewerInitParams(ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            TimeZoneSettingsProvider = timeZoneSettingsProvider;
        }

        public ITimeZoneSettingsProvider TimeZoneSettingsProvider { get; }

        public Guid ChannelId { get; private set; }

        /// <summary>The channel's settings, once known.</summary>
        protected SecChannel ChDef { get; set; }

        public virtual void SetChannelId(Guid channelId)
        {
            ChannelId = channelId;
        }

        public virtual SecChannel SecChannel => ChDef;

        public virtual bool IsArchiveDisabled => false;

        public virtual bool IsScreenshotEnable => true;

        public virtual bool IsSoundReceivingEnabled => false;

        public virtual bool ArchiveExportAvailable => true;

        public virtual string ChannelName => ChDef?.Name ?? string.Empty;
    }
}
