using System;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The client's relay of events to the servers and of system-event subscriptions.
/// </summary>
public interface ISystemEventRelay
{
    void GenerateCoreEventOnServer(CoreEvent coreEvent);

    void SubscribeSystemEvent(Guid subscriberId, Type systemEventType, NewChannelEventEventHandler handler);

    void SubscribeSystemEvent(Guid subscriberId, NewChannelEventEventHandler handler);

    void UnsubscribeSystemEvent(Guid subscriberId);

    void UnsubscribeAllSystemEvents();
}
