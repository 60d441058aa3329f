/*
 * Runs a background loop that opens a pull point on the device's event service and pulls batches
 * of notifications from it. For each notification it raises MessageReceived with the topic and the
 * deserialized Message element. Dispose only sets a flag, which the loop checks between pulls, so
 * a pull already in progress finishes first. On any exception the loop logs it, waits, then opens
 * a new pull point.
 */
using System;
using System.Threading.Tasks;
using ParsecPlugin.Onvif.EventsCoreService;
using System.Xml.Serialization;

/// <summary>
/// Maps a notification's Message element: the Source and Data children, and UtcTime kept as raw
/// attribute text.
/// </summary>
[XmlRoot(ElementName = "Message")]
public class NotificationMessage
{
    [XmlElement(ElementName = "Source")] 
    public NotificationElement Source { get; set; }

    [XmlElement(ElementName = "Data")] 
    public NotificationElement Data { get; set; }

    [XmlAttribute(AttributeName = "UtcTime")]
    public string UtcTime { get; set; }
}

internal class EventMessage2
{
    public NotificationMessage Message { get; set; }
    public string Topic { get; set; }

    /// <summary>
    /// Parses the Message element again from its XML text. The topic is the first node of the topic
    /// content, so a topic with no nodes throws here.
    /// </summary>
    public static EventMessage2 CreateFromOnvifMessage(NotificationMessageHolderType message)
    {
        var keyConectMessage = XmlDeserializer.Deserialize<NotificationMessage>(message.Message.OuterXml);
        return new EventMessage2
        {
           Message = keyConectMessage,
           Topic = message.Topic.Any[0].Value,
        };
    }
}

internal sealed class EventPump : IDisposable
{
    public event Action<EventMessage2> MessageReceived;

    /// <summary>
    /// Pulling starts before the caller can subscribe, so messages pulled before then may have no
    /// handler and are dropped.
    /// </summary>
    public static EventPump Create(DeviceConnection serviceContext)
    {
        var result = new EventPump(serviceContext);
        result.CreateDataPullingThread();
        return result;
    }

    private readonly EventSubscriber _eventReceiverServiceBridge;

    private EventPump(DeviceConnection serviceContext)
    {
        _eventReceiverServiceBridge = new EventSubscriber(serviceContext);
    }

    /// <summary>
    /// Volatile because Dispose writes it while the loop reads it on a pool thread.
    /// </summary>
    private volatile bool _isDisposed;

    public void Dispose()
    {
        if (_isDisposed) return;
         
        _isDisposed = true;
    }

    private void CreateDataPullingThread()
    {
        Task.Run(new Action(PullLoop));
    }

    private async void PullLoop()
    {
        while (!_isDisposed)
        {
            try
            {
                var notificationPull = await _eventReceiverServiceBridge.CreatePullPointAsync();
                while (!_isDisposed)
                {
                    var eventMessages = await notificationPull.PullMessagesAsync();

                    Logger.LogInfo(string.Format("Got {0} mesages", eventMessages.Length));

                    foreach (var message in eventMessages)
                    {
                        Logger.LogInfo(string.Format("Got {0} mesages", message.Topic));
                        Logger.LogInfo("Message: \n " + message.Message.OuterXml);

                        var openDoorEvent = EventMessage2.CreateFromOnvifMessage(message);
                        OnEventReceived(openDoorEvent);
                    }
                }

                await notificationPull.RenewAsync();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "An error occurred while receiving events");
                // Waits 5 × 1000 = 5000 ms before the outer loop opens a fresh pull point.
                await Task.Delay(5 * 1000);
            }
        }
    }


    private void OnEventReceived(EventMessage2 door)
    {
        // Handlers run on the pulling thread. An exception thrown by a handler reaches the loop's
        // catch, which drops the rest of the batch and reopens the pull point.
        MessageReceived?.Invoke(door);
    }
}
