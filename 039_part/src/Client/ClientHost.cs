using System;
using Gardalor;
using Gardalor.RealTimeFrameProviding;

/// <summary>The running client application, for the client's parts.</summary>
internal static class ClientHost
{
    private static IClientApplicationHost _host;

    public static void Register(IClientApplicationHost host)
    {
        _host = host;
    }

    public static IRealTimeSystemEventsChannel RealTimeSystemEventsChannel
    {
        get { return _host.RealTimeSystemEventsChannel; }
    }

    public static void SubscribeSystemEvent(Guid subscriberId, Type systemEventType, NewChannelEventEventHandler handler)
    {
        _host.SubscribeSystemEvent(subscriberId, systemEventType, handler);
    }

    public static void AfterClientCreated(ClientCredentials credentials)
    {
        _host.AfterClientCreated(credentials);
    }

    public static void BeforeClientClosed()
    {
        _host.BeforeClientClosed();
    }
}
