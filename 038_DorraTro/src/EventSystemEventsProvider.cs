/*
 * Fetches access events for a time window from the resource client's event-system endpoint and
 * returns them ordered by occurrence time. Both bounds are formatted into query pairs, the client
 * gathers all pages, and the combined list is sorted once at the end.
 */
using ExternalSystems.Common;
using DateTime = System.DateTime;

internal class EventSystemEventsProvider : IEventsProvider<AccessEventRecord>
{
    private readonly DorraTroResourceClient _client;

    public EventSystemEventsProvider(DorraTroResourceClient client)
    {
        _client = client;
    }

    public async System.Threading.Tasks.Task<System.Collections.Generic.List<AccessEventRecord>> GetEventsAsync(
        DateTime beginDateTimeUtc,
        DateTime endDateTimeUtc,
        System.Threading.CancellationToken cancellationToken)
    {
        const string pathAndQuery = "api/eventsystem";

        var beginDatetimeString = beginDateTimeUtc.FormatLocal();
        var endDatetimeString = endDateTimeUtc.FormatLocal();
        // A null formatted bound is sent as an empty string rather than dropped, so both keys
        // always appear in the query.
        var pairs = new System.Collections.Generic.Dictionary<string, string> {
            { "beginDatetime", beginDatetimeString ?? "" },
            { "endDatetime", endDatetimeString ?? "" }
        };

        var events = await _client.GetAllPagesAsync<AccessEventRecord>(pathAndQuery, pairs, cancellationToken);
        // Pages are joined in server order, so the result is sorted by OccurredAtUtc afterwards;
        // OrderBy is stable, keeping equal times in page order.
        return System.Linq.Enumerable.ToList(
            System.Linq.Enumerable.OrderBy(events, accessEvent => accessEvent.OccurredAtUtc)
        );
    }
}
