using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>An event that came on a channel (or the system channel).</summary>
    public class NewChannelEventEventArgs : EventArgs
    {
        public NewChannelEventEventArgs(CoreEvent coreEvent)
        {
            CoreEvent = coreEvent;
        }

        public CoreEvent CoreEvent { get; }
    }
}
