/*
 * Source of events for a UTC time range. EventReceiver calls it with the begin time from its logic
 * and an end one day past now.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ExternalSystems.Common
{
    public interface IEventsProvider<T> where T : IEventDto
    {
        Task<List<T>> GetEventsAsync(
            DateTime beginDateTimeUtc,
            DateTime endDateTimeUtc,
            CancellationToken cancellationToken);
    }
}
