using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>The program's channel of system events: subscriptions by subscriber id.</summary>
    public interface IRealTimeSystemEventsChannel
    {
        /// <summary>Subscribes, replacing the subscriber's earlier subscription.</summary>
        void SubscribeEvents(Guid subscriberId, SystemEventsSubscriber subscriber);

        void UnsubscribeEvents(Guid subscriberId);
    }
}
