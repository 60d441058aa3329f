using System.Collections.Generic;
using System.Threading;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The events of a channel, kept for one reader: at most capacity are kept (the oldest dropped),
    /// Dequeue waits for the next.
    /// </summary>
    public class ChannelEventQueue
    {
        private readonly Queue<CoreEvent> _events = new Queue<CoreEvent>();
        private readonly int _capacity;

        public ChannelEventQueue(int capacity, bool isSystemEventsIncluded)
        {
            _capacity = capacity;
            IsSystemEventsIncluded = isSystemEventsIncluded;
        }

        public bool IsSystemEventsIncluded { get; }

        public void Enqueue(CoreEvent coreEvent)
        {
            lock (_events)
            {
                if (_events.Count >= _capacity)
                {
                    _events.Dequeue();
                }
                _events.Enqueue(coreEvent);
                Monitor.PulseAll(_events);
            }
        }

        /// <summary>The next event, or null when none came within the time-out.</summary>
        public CoreEvent Dequeue(int timeoutMs)
        {
            lock (_events)
            {
                if (_events.Count == 0)
                {
                    Monitor.Wait(_events, timeoutMs);
                }
                return _events.Count > 0 ? _events.Dequeue() : null;
            }
        }
    }
}
