/*
 * Gathers every page of access events for a date range through a paged device client and returns
 * them sorted by parsed event time, so a caller advancing a cursor event by event ends on the
 * latest time.
 */
using System;
using ZkBioSecurity.Common;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Клиент для получения событий доступа с сервера
/// </summary>
internal class TransactionClient
{
    private readonly PagedDeviceClient _client;

    public TransactionClient(IDeviceCommandSender commandSender)
    {
        _client = new PagedDeviceClient(commandSender);
    }

    /// <summary>
    /// Получает события за указанный период, отсортированные по EventTime
    /// </summary>
    public async Task<List<AccessEventRecord>> GetEventsAsync(DateTime startDate, DateTime endDate, CancellationToken cancellationToken)
    {
        var url = "/api/transaction/list";
        // A null formatted date is sent as an empty string; the key is still present.
        var parameters = new Dictionary<string, string>
        {
            { "startDate", DateTimeHelper.Format(startDate) ?? "" },
            { "endDate", DateTimeHelper.Format(endDate) ?? "" }
        };

        var events = await _client.GetAllPagesAsync<AccessEventRecord>(url, parameters, cancellationToken);
        // OrderBy is stable, so events sharing one time keep their server order.
        events = events.OrderBy(eventDto => DateTimeHelper.ParseLocal(eventDto.EventTime)).ToList();
        return events;
    }
}
