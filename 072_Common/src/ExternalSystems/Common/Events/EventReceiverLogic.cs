/*
 * Tracks which events were already delivered and where the next query should start. The begin time
 * starts 5 seconds before construction. After each non-empty batch it moves to 0.5 s before the
 * newest recorded event, plus 1 ms. History older than 2 s before that newest event is dropped, so
 * duplicates are detected only within that span.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExternalSystems.Common.Events
{
    public class EventReceiverLogic<T> where T : IEventDto
    {
        /// <summary>
        /// The next query re-reads this much time before the newest event, and any repeats are
        /// removed by the Id check.
        /// </summary>
        internal const double ReceivingThresholdSecs = 0.5;
        private const double InitialReceivingThresholdSecs = 5;
        /// <summary>
        /// This span is wider than the 0.5 s overlap, so events re-read in the overlap are still in
        /// the history when they are checked.
        /// </summary>
        private const double PreviousEventsCapacityInSecs = 2;

        public EventReceiverLogic(IDateTimeProvider dateTimeProvider)
        {
            PreviousReceivedEvents = new List<T>();
            ReceiveEventsBeginDateTimeUtc = dateTimeProvider.NowUtc - TimeSpan.FromSeconds(InitialReceivingThresholdSecs);
        }
        
        public DateTime ReceiveEventsBeginDateTimeUtc { get; private set; }

        public List<T> PreviousReceivedEvents { get; }

        public bool IsEventReceived(T eventDto)
        {
            // Events match by Id only; their timestamps are not compared.
            return PreviousReceivedEvents.Any(previousEventDto => previousEventDto.Id == eventDto.Id);
        }

        public void UpdatePreviousReceivedEvents(List<T> receivedEvents)
        {
            // An empty batch leaves both the history and the begin time untouched.
            if (!receivedEvents.Any())
            {
                return;
            }

            foreach (var receivedEvent in receivedEvents)
            {
                if (PreviousReceivedEvents.Any(eventDto => eventDto.Id == receivedEvent.Id))
                {
                    continue;
                }

                PreviousReceivedEvents.Add(receivedEvent);
            }

            T lastReceivedEvent = PreviousReceivedEvents.OrderByDescending(eventDto => eventDto.OccurredAtUtc).FirstOrDefault();
            if (lastReceivedEvent != null)
            {
                DateTime receiveEventsBeginDateTimeLocal = lastReceivedEvent.OccurredAtUtc - TimeSpan.FromSeconds(PreviousEventsCapacityInSecs);
                List<T> oldEvents = PreviousReceivedEvents.Where(eventDto => eventDto.OccurredAtUtc < receiveEventsBeginDateTimeLocal).ToList();
                foreach (var oldEvent in oldEvents)
                {
                    PreviousReceivedEvents.Remove(oldEvent);
                }

                // Example: if the newest event is at t = 10.000 s, events before t = 8.000 s are
                // pruned here, and the begin time becomes 9.500 s, then 9.501 s after the next
                // line.
                ReceiveEventsBeginDateTimeUtc = lastReceivedEvent.OccurredAtUtc - TimeSpan.FromSeconds(ReceivingThresholdSecs);
            }

            ReceiveEventsBeginDateTimeUtc = ReceiveEventsBeginDateTimeUtc.AddMilliseconds(1);
        }
    }
}
