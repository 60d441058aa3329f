using System;
using Gardalor;
using Gardalor.RealTimeFrameProviding;

/// <summary>What the client's parts reach of the running client application through ClientHost.</summary>
internal interface IClientApplicationHost
{
    CommandLineArgs CommandLineArgsObj { get; }

    IRealTimeSystemEventsChannel RealTimeSystemEventsChannel { get; }

    void AfterClientCreated(ClientCredentials arg);

    void BeforeClientClosed();

    void SubscribeSystemEvent(Guid subscriberId, Type systemEventType, NewChannelEventEventHandler handler);

    void GenerateCoreEventOnServer(CoreEvent coreEvent);
}
