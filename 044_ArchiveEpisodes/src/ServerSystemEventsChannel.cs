/*
 * Sends system events to the server through a SystemEventsGenerator. It also relays events from
 * every ServerSystemEventsSubscriber instance to this channel's own subscribers through
 * DistributeSystemEvent.
 */
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// Клиентский канал системных событий.
/// </summary>
public class ServerSystemEventsChannel : RealTimeSystemEventsChannel, ISystemEventsGeneratorHost, IRealTimeSystemEventsChannel
{
    private readonly SystemEventsGenerator _systemEventsGenerator;

    /// <summary>
    /// Конструктор.
    /// </summary>
    public ServerSystemEventsChannel(IServerUrlsSet serverUrlsSet) => _systemEventsGenerator = new SystemEventsGenerator(serverUrlsSet);

    /// <summary>
    /// Генерация системного события на сервере.
    /// </summary>
    public void GenerateSystemEventOnServer(CoreEvent coreEvent)
    {
        _systemEventsGenerator.GenerateSystemEventOnServer(coreEvent);
    }

    protected override void SetSystemEventsSubscription(bool subscribe)
    {
        foreach (var subscriber in ServerSystemEventsSubscriber.GetInstances())
        {
            // Selected items are pushed to every subscriber on both subscribe and unsubscribe.
            subscriber.SetSelectedItems(SelectedItemsForAllSubscribers);
            if (subscribe)
            {
                // Detaching before attaching keeps the handler attached once, even if subscribe is
                // requested repeatedly.
                subscriber.SystemEventCame -= InfoChannelOnSystemEventCame;
                subscriber.SystemEventCame += InfoChannelOnSystemEventCame;
            }
            else if (SystemEventsSubscribersMap.Count == 0)
            {
                subscriber.SystemEventCame -= InfoChannelOnSystemEventCame;
            }
        }
    }

    private void InfoChannelOnSystemEventCame(object sender, NewChannelEventEventArgs newChannelEventEventArgs)
    {
        DistributeSystemEvent(sender, newChannelEventEventArgs);
    }
}
