using System;
using System.ServiceModel;
using System.Threading.Tasks;
using ParsecPlugin.Onvif.EventsCoreService;

/// <summary>
/// Subscribes to a device's events through a pull point.
/// </summary>
internal class EventSubscriber
{
    private readonly DeviceConnection _connection;

    public EventSubscriber(DeviceConnection connection)
    {
        _connection = connection;
    }

    public async Task<NotificationPull> CreatePullPointAsync()
    {
        string eventsUrl = await new DeviceTokenProvider(_connection.GetDeviceServiceUri()).GetEventsUrlAsync();
        return await Task.Run(() =>
        {
            var eventPort = _connection.CreateChannel<EventPortType>(eventsUrl);
            try
            {
                CreatePullPointSubscriptionResponse response = eventPort.CreatePullPointSubscription(
                    new CreatePullPointSubscriptionRequest { InitialTerminationTime = NotificationPull.TerminationTime });
                return new NotificationPull(_connection, response.SubscriptionReference.Address);
            }
            finally
            {
                ((ICommunicationObject)eventPort).Abort();
            }
        });
    }
}

/// <summary>
/// A pull-point subscription: its messages are pulled, and it is renewed before it ends.
/// </summary>
internal class NotificationPull
{
    /// <summary>How long the subscription lives unless renewed (xs:duration).</summary>
    public const string TerminationTime = "PT60S";

    private const string PullTimeout = "PT5S";
    private const int MessageLimit = 100;

    private readonly PullPointSubscription _pullPoint;
    private readonly SubscriptionManager _manager;

    public NotificationPull(DeviceConnection connection, string address)
    {
        _pullPoint = connection.CreateChannel<PullPointSubscription>(address);
        _manager = connection.CreateChannel<SubscriptionManager>(address);
    }

    public Task<NotificationMessageHolderType[]> PullMessagesAsync()
    {
        return Task.Run(() => _pullPoint.PullMessages(new PullMessagesRequest { Timeout = PullTimeout, MessageLimit = MessageLimit }).NotificationMessage
                              ?? new NotificationMessageHolderType[0]);
    }

    public Task RenewAsync()
    {
        return Task.Run(() => _manager.Renew(new RenewRequest { TerminationTime = TerminationTime }));
    }
}
