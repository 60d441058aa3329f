/*
 * Polls an event source on a background thread, asks for the events in a sliding time window and
 * drops those already seen in the previous batch. Each new event is passed to subscribers together
 * with its type description, alarm flag and section name. A second class wraps a service client:
 * it gets a login token, then fetches every section and that section's device items one request at
 * a time, grouping the items by their ItemType string.
 */
using Gardalor;
using OrionPlugin.Settings;
using OrionWsdlService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Polling runs only while _isArrive is true. Dispose just clears it, so the thread finishes its
/// current cycle and sleep before it exits, and nothing waits for it.
/// </summary>
internal class OrionEventPoller : IDisposable
{
    private readonly OrionEventSource _connection;
    private OrionEventPoller(OrionEventSource connection)
    {
        _connection = connection;
    }

    public event Action<EventReceivedArgs> EventReceived;

    /// <summary>
    /// The receiving thread is already running when this returns.
    /// </summary>
    public static OrionEventPoller StartNew(OrionEventSource connection)
    {
        var receiver = new OrionEventPoller(connection);
        receiver.StartAsyncReceiver();
        return receiver;
    }

    /// <summary>
    /// Volatile, so the polling thread sees the false written by Dispose.
    /// </summary>
    volatile bool _isArrive = false;

    void StartAsyncReceiver()
    {
        _isArrive = true;
        // A background thread does not keep the process alive at shutdown.
        var t = new Thread(ReceiveLoop)
        {
            IsBackground = true,
        };
        t.Start();
    }

    public void Dispose()
    {
        _isArrive = false;
    }

    const int MAX_EVENT_COUNT_PER_REQUEST = 10;
    const int RECEIVE_EVENTS_INTERVAL_MILLISECONDS = 500;

    void ReceiveLoop()
    {
        // The first window reaches five seconds into the past.
        var lastDate = DateTime.Now.AddSeconds(-5);
        var lastReceivedEvents = new List<TEvent>();
        while (_isArrive)
        {
            var toDate = DateTime.Now;
            // If lastDate has moved ahead of the clock, the window end becomes lastDate plus one
            // second so the range never runs backwards.
            if (toDate < lastDate)
            {
                toDate = lastDate.AddSeconds(1);
            }

            try
            {
                var totalCount = _connection.GetEventsCount(lastDate, toDate);
                OrionIntegrationPlugin.Logger.LogDebug($"ReceiveEvents. Got {totalCount} " +
                          $"from {lastDate:O} to {toDate:O}");

                var receiveEvents = new List<TEvent>(totalCount);
                // Counts once, then pages through the window ten events at a time using the number
                // already collected as the offset. If the server returns fewer events than it
                // counted, this loop stops at the first empty page.
                while (receiveEvents.Count < totalCount)
                {
                    int rest = totalCount - receiveEvents.Count;

                    int take = Math.Min(rest, MAX_EVENT_COUNT_PER_REQUEST);
                    var events = _connection.GetEvents(lastDate, toDate, receiveEvents.Count, take);
                    if (events == null || !events.Any())
                        break;

                    receiveEvents.AddRange(events);
                }

                // The next window starts at the newest event's date, so events at that boundary
                // can come back. They are matched against the previous non-empty batch by id.
                var lastEventIdset = lastReceivedEvents.Select(x => x.EventId).ToList();

                var filteredEvents = new List<TEvent>();
                foreach (var receivedEvent in receiveEvents)
                {
                    if (lastEventIdset.Contains(receivedEvent.EventId))
                        continue;

                    // An event with a different id is also dropped when its date, type and item
                    // match an event from the previous batch.
                    if (lastReceivedEvents.Any(e => e.EventDate == receivedEvent.EventDate &&
                                                    e.EventTypeId == receivedEvent.EventTypeId &&
                                                    e.ItemId == receivedEvent.ItemId))
                        continue;

                    filteredEvents.Add(receivedEvent);
                }

                ProcessEvents(filteredEvents);

                // The window start moves to the newest kept event's date plus 1 ms. For example, a
                // newest event at 12:00:00.200 makes the next window start at 12:00:00.201. With
                // no new events, it only moves forward by 1 ms.
                var lastEventDate = filteredEvents.OrderByDescending(x => x.EventDate).FirstOrDefault();

                lastDate = lastEventDate?.EventDate ?? lastDate;

                lastDate = lastDate.AddMilliseconds(1);

                // An empty cycle keeps the earlier batch, so the duplicate check still covers it.
                if (filteredEvents.Any())
                    lastReceivedEvents = filteredEvents;
            }
            catch (OrionException error)
            {
                // lastDate is left unchanged here, so the same window is requested again on the
                // next cycle.
                OrionIntegrationPlugin.Logger.LogException(error,
                              "Orion error while getting events. Continue cycle");
            }
            catch (Exception exception)
            {
                OrionIntegrationPlugin.Logger.LogException(exception,
                              "Exception while getting events. Reinitializing");
                try
                {
                    // If reinitializing fails, that error is only logged and polling goes on.
                    _connection.Reinitialize();
                }
                catch (Exception rex)
                {
                    OrionIntegrationPlugin.Logger.LogException(rex, "Error while reinitializing");
                }
            }
            finally
            {
                // Every cycle waits here, including failed ones, so errors cannot make the loop
                // spin.
                Thread.Sleep(RECEIVE_EVENTS_INTERVAL_MILLISECONDS);
            }
        }
    }

    void ProcessEvents(List<TEvent> receivedEvents)
    {
        foreach (var receivedEvent in receivedEvents)
        {
            // An unknown event type gives an empty name and isAlarm false. An unknown section
            // gives an empty name.
            var eType = _connection.EventTypes.FirstOrDefault(x => x.Id == receivedEvent.EventTypeId);

            string eTypeName = eType?.Description ?? string.Empty;
            bool isAlarm = eType?.IsAlarm ?? false;

            string sectionName = _connection.Sections.FirstOrDefault(x => x.Id == receivedEvent.SectionId)?.Name ?? string.Empty;
            int deviceItemId = receivedEvent.ItemId;

            var e = new EventReceivedArgs(receivedEvent, eTypeName, isAlarm, sectionName, deviceItemId);
            EventReceived?.Invoke(e);
        }
    }
}

internal class OrionServiceClient : IDisposable
{
    readonly OrionProClient client;
    public OrionServiceClient(OrionGeneralSettings generalSettings)
    {
        client = BoolTextFormatter.CreateOrionClient(generalSettings.Address);
    }

    public async Task<TOperationResultString> GetLoginTokenAsync(string login, string password)
    {
        // The password is sent as its MD5 hash, never as plain text.
        string hashedPassword = MD5Helper.MD5Hash(password);
        var result = await client.GetLoginTokenAsync(login, hashedPassword);
        return result.@return;
    }

    /// <summary>
    /// Any failed response throws OrionException, and the sections collected so far are discarded.
    /// Cancellation is checked before each section request.
    /// </summary>
    public async Task<List<SectionDevices>> GetSectionDevicesAsync(string token, CancellationToken cancelToken)
    {
        var orionAllItems = new List<SectionDevices>();

        var sectionItems = await client.GetSectionsAsync(token);
        if (!sectionItems.@return.Success)
            throw new OrionException("An error occured while get section list");

        var sectionList = sectionItems.@return.OperationResult.ToList();

        foreach (var item in sectionList)
        {
            cancelToken.ThrowIfCancellationRequested();
            var deviceItemsResult = await client.GetSectionItemsAsync(item, token);
            if (!deviceItemsResult.@return.Success)
                throw new OrionException("An error occured while get device items");

            var itemsList = deviceItemsResult.@return.OperationResult;
            var orionSection = DistributeDeviceItems(item, itemsList);

            orionAllItems.Add(orionSection);
        }

        return orionAllItems;
    }

    /// <summary>
    /// The ItemType match is exact and case-sensitive. Items with any other type are left out, and
    /// the constructor takes zones before readers.
    /// </summary>
    static SectionDevices DistributeDeviceItems(TSection section, TDeviceItem[] devicesItems)
    {
        var readers = devicesItems.Where(x => x.ItemType == "READER").ToList();
        var zones = devicesItems.Where(x => x.ItemType == "LOOP").ToList();
        var exits = devicesItems.Where(x => x.ItemType == "RELAY").ToList();

        return new SectionDevices(section, zones, readers, exits);
    }

    public void Dispose()
    {
        try
        {
            // Close can throw if the channel is faulted. In that case Abort tears it down and the
            // error is logged instead of rethrown.
            client.Close();
        }
        catch (Exception ex)
        {
            client.Abort();
            OrionIntegrationPlugin.Logger.LogError("An error occured while close WCF Client [3]: " + ex.Message);
        }
    }
}
