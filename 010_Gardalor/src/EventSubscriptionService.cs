using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// One connection's event subscriptions: each subscription (its command's RequestId) takes the
/// events of one camera, or all events when its camera id is empty, and each event goes to the
/// connection as a ProcessCoreEvent message in the subscription's format, one at a time in the order
/// the events came. A connection that can't be sent to any more ends the subscriptions.
/// </summary>
internal class EventSubscriptionService : IEventSubscriptionService
{
    private readonly CoreEventsDistributor _eventsDistributor;
    private readonly IResponseBuilder _responseBuilder;
    private readonly ICommandResponseFactory _responseFactory;
    private readonly Dictionary<Guid, SubscribeEventsParams> _subscriptions = new Dictionary<Guid, SubscribeEventsParams>();
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("WsEvents");
    private IConnectionController _controller;
    private bool _attached;
    private Task _sending = Task.CompletedTask;

    public EventSubscriptionService(CoreEventsDistributor eventsDistributor, IResponseBuilder responseBuilder, ICommandResponseFactory responseFactory)
    {
        _eventsDistributor = eventsDistributor;
        _responseBuilder = responseBuilder;
        _responseFactory = responseFactory;
    }

    public void HandleRequest(IConnectionController controller)
    {
        _controller = controller;
    }

    public async Task SubscribeEventsAsync(SubscribeEventsCommand command)
    {
        lock (_subscriptions)
        {
            _subscriptions[command.RequestId] = command.SubscribeEventsParams ?? new SubscribeEventsParams();
            if (!_attached)
            {
                _attached = true;
                _eventsDistributor.CoreEventDistributed += OnCoreEventDistributed;
            }
        }
        await _controller.SendResponseAsync(_responseFactory.CreateSucceededCommandResponse(command));
    }

    public async Task UnsubscribeEventsAsync(UnsubscribeEventsCommand command)
    {
        lock (_subscriptions)
        {
            foreach (Guid requestId in _subscriptions.Where(s => s.Value.CameraId == command.CameraId).Select(s => s.Key).ToList())
            {
                _subscriptions.Remove(requestId);
            }
        }
        await _controller.SendResponseAsync(_responseFactory.CreateSucceededCommandResponse(command));
    }

    public void Dispose()
    {
        lock (_subscriptions)
        {
            _subscriptions.Clear();
            if (_attached)
            {
                _attached = false;
                _eventsDistributor.CoreEventDistributed -= OnCoreEventDistributed;
            }
        }
    }

    private void OnCoreEventDistributed(CoreEvent coreEvent)
    {
        List<KeyValuePair<Guid, SubscribeEventsParams>> subscriptions;
        lock (_subscriptions)
        {
            subscriptions = _subscriptions.Where(s => s.Value.CameraId == Guid.Empty || s.Value.CameraId == coreEvent.ChannelId).ToList();
        }
        foreach (KeyValuePair<Guid, SubscribeEventsParams> subscription in subscriptions)
        {
            CommandResponse response;
            if (_responseBuilder.TryConstructResponse(subscription.Key, CommandType.ProcessCoreEvent, coreEvent, subscription.Value.EventFormat, out response))
            {
                lock (_subscriptions)
                {
                    _sending = _sending.ContinueWith(_ => SendAsync(response)).Unwrap();
                }
            }
        }
    }

    private async Task SendAsync(CommandResponse response)
    {
        try
        {
            await _controller.SendResponseAsync(response);
        }
        catch (Exception ex)
        {
            _logger.LogException(ex, "An event could not be sent; the connection's subscriptions end");
            Dispose();
        }
    }
}
