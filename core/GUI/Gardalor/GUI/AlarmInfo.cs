using System;

namespace Gardalor.GUI
{
    /// <summary>An alarm raised on a channel.</summary>
    public class AlarmInfo : EventArgs
    {
        public Guid ChannelId { get; set; }

        public DateTime Time { get; set; }
    }
}
