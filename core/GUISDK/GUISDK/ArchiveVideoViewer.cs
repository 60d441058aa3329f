using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Archiving;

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

        /// <summary>The entries a plug-in adds to the viewer's context menu.</summary>
        public IEnumerable<MenuItem> ContextMenuActions
        {
            get { return ContextMenu?.ItemsSource as IEnumerable<MenuItem>; }
            set { ContextMenu = new ContextMenu { ItemsSource = value }; }
        }

        /// <summary>The archive the frames are read from (the plug-ins' archive reader).</summary>
        public IArchiveEventsReader ArchiveReader { get; set; }

        /// <summary>
        /// The recorded frame at the viewer's position (the first one from it on) at its full size;
        /// null when the archive has none.
        /// </summary>
        public ImageData FindCurrentOriginalFrame()
        {
            ArchiveFoundVideoFrame frame = ArchiveReader?.FindNearestVideoFrameAsync(ChannelId, Position, ArchiveFrameSearchDirection.Forward).Result;
            if (frame?.Bytes == null)
            {
                return null;
            }

            return new ImageData(frame.Width, frame.Height, frame.Bytes, frame.FrameTime ?? Position, frame.Stride * 8 / Math.Max(frame.Width, 1), frame.Stride);
        }
    }
}
