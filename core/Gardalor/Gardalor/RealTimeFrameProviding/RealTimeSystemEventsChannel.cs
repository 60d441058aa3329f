using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Keeps the subscriptions to system events and hands each event that comes to the subscribers
    /// that selected its type. The derived channel connects to the events' source while there are
    /// subscriptions (SetSystemEventsSubscription), selecting what any subscriber selected.
    /// </summary>
    public abstract class RealTimeSystemEventsChannel : IRealTimeSystemEventsChannel
    {
        protected readonly Dictionary<Guid, SystemEventsSubscriber> SystemEventsSubscribersMap = new Dictionary<Guid, SystemEventsSubscriber>();

        /// <summary>Everything any subscriber selected.</summary>
        protected SelectedItems<Guid> SelectedItemsForAllSubscribers
        {
            get
            {
                lock (SystemEventsSubscribersMap)
                {
                    var selections = SystemEventsSubscribersMap.Values.Select(s => s.SelectedEventTypes).ToList();
                    if (selections.Any(s => s.IsAll))
                    {
                        return SelectedItems<Guid>.CreateAll();
                    }
                    return SelectedItems<Guid>.CreateSelective(selections.SelectMany(s => s.Items).Distinct().ToArray());
                }
            }
        }

        public void SubscribeEvents(Guid subscriberId, SystemEventsSubscriber subscriber)
        {
            lock (SystemEventsSubscribersMap)
            {
                SystemEventsSubscribersMap[subscriberId] = subscriber;
            }
            SetSystemEventsSubscription(true);
        }

        public void UnsubscribeEvents(Guid subscriberId)
        {
            lock (SystemEventsSubscribersMap)
            {
                SystemEventsSubscribersMap.Remove(subscriberId);
            }
            SetSystemEventsSubscription(false);
        }

        protected abstract void SetSystemEventsSubscription(bool subscribe);

        /// <summary>Calls the handler of every subscriber that selected the event's type; a failing handler does not stop the others.</summary>
        protected void DistributeSystemEvent(object sender, NewChannelEventEventArgs eventArgs)
        {
            List<SystemEventsSubscriber> subscribers;
            lock (SystemEventsSubscribersMap)
            {
                subscribers = SystemEventsSubscribersMap.Values.ToList();
            }
            Guid eventTypeId = eventArgs.CoreEvent.RawEvent.GetType().GUID;
            foreach (SystemEventsSubscriber subscriber in subscribers.Where(s => s.SelectedEventTypes.IsSelected(eventTypeId)))
            {
                try
                {
                    subscriber.Handler(sender, eventArgs);
                }
                catch (Exception ex)
                {
                    ErrorLogger.LogException(ex, "System event handler failed");
                }
            }
        }
    }
}
