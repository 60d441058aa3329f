/*
 * Polls an events provider from the begin time held by the shared EventReceiverLogic and returns
 * only events whose Id it has not seen yet. The query window ends one day after the current UTC
 * time. The new events are then handed back to the logic, which records them and moves the begin
 * time forward for the next poll.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ExternalSystems.Common.Events
{
    public class EventReceiver<T> where T : IEventDto
    {
        private readonly IEventsProvider<T> _eventsProvider;
        private readonly EventReceiverLogic<T> _receiverLogic;
        private readonly IDateTimeProvider _dateTimeProvider;

        public EventReceiver(IEventsProvider<T> eventsProvider, EventReceiverLogic<T> receiverLogic, IDateTimeProvider dateTimeProvider)
        {
            _eventsProvider = eventsProvider;
            _receiverLogic = receiverLogic;
            _dateTimeProvider = dateTimeProvider;
        }

        public async Task<List<T>> ReceiveEventsAsync(CancellationToken cancellationToken)
        {
            DateTime beginDateTimeUtc = _receiverLogic.ReceiveEventsBeginDateTimeUtc;
            // Events stamped up to one day after the local clock still fall inside this window.
            DateTime endDateTimeUtc = (_dateTimeProvider.NowUtc + TimeSpan.FromDays(1));
            List<T> events = await _eventsProvider.GetEventsAsync(beginDateTimeUtc, endDateTimeUtc, cancellationToken);
            var result = new List<T>();
            foreach (T eventDto in events)
            {
                if (_receiverLogic.IsEventReceived(eventDto))
                {
                    continue;
                }

                result.Add(eventDto);
            }

            // This must follow filtering, because it records these Ids and advances the begin
            // time. Without it, the next poll would return the same events again.
            _receiverLogic.UpdatePreviousReceivedEvents(result);
            return result;
        }
    }
}
