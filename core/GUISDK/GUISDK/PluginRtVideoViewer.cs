using System;
using System.Windows.Controls;

namespace GUISDK
{
    /// <summary>
    /// The live video of one channel inside a plug-in's window (settings editors draw their zones on
    /// top of it). Play names the channel to show.
    /// </summary>
    public class PluginRtVideoViewer : ContentControl
    {
        public Guid ChannelId { get; private set; }

        public void Play(Guid channelId)
        {
            ChannelId = channelId;
        }
    }
}
