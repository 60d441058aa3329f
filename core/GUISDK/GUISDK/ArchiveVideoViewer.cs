using System;
using System.Windows.Controls;

namespace GUISDK
{
    /// <summary>
    /// A channel's archive video inside a plug-in's window, from a given moment on.
    /// </summary>
    public class ArchiveVideoViewer : ContentControl
    {
        public Guid ChannelId { get; private set; }

        public DateTime Position { get; private set; }

        public void SwitchToChannel(Guid channelId, DateTime position)
        {
            ChannelId = channelId;
            Position = position;
        }

        /// <summary>The event marked on the video once the frame of its moment is shown.</summary>
        public Guid VisualizedEventId { get; private set; }

        public DateTime VisualizedEventTime { get; private set; }

        public void VisualizeEventAfterFrameCame(Guid eventId, DateTime eventTime)
        {
            VisualizedEventId = eventId;
            VisualizedEventTime = eventTime;
        }
    }
}
