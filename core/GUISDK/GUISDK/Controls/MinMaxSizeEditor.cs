using System;

namespace GUISDK.Controls
{
    /// <summary>
    /// The min/max object size editor as a control of a settings window: the fields of the
    /// <see cref="MinMaxSizeEditorVm"/> in its DataContext, for the channel the window plays.
    /// </summary>
    public class MinMaxSizeEditor : MinMaxSizeEditorView
    {
        /// <summary>The channel whose frame the sizes are measured on; empty until PlayChannel.</summary>
        public Guid ChannelId { get; private set; }

        public void PlayChannel(Guid channelId)
        {
            ChannelId = channelId;
        }
    }
}
