/*
 * Declares the web socket contracts. A transient subscription service handles a connection
 * controller's requests and subscribes or unsubscribes events. A request context exposes
 * authentication, headers and session, and runs actions against the socket wrapper. Converters
 * turn core events into DTOs and command responses, and a factory builds byte-backed message
 * channels. A singleton command dispatcher maps a command type and controller to an active
 * processor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Events.Dto;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;

[ServiceRegMode(ServiceRegModeAttribute.Mode.Transient)]
internal interface IEventSubscriptionService : IService, IDisposable {
    void HandleRequest(IConnectionController controller);
    Task SubscribeEventsAsync(SubscribeEventsCommand command);
    Task UnsubscribeEventsAsync(UnsubscribeEventsCommand command);
}

public interface IRequestContext {
    bool IsAuthenticated { get; }
    IReadOnlyDictionary<string, string> Headers { get; }
    ClientConnectionData Session { get; }
    Task ExecuteAsync(Func<IWebSocketWrapper, Task> action);
}

internal interface IEventDtoConverter {
    EventDtoBase Convert(CoreEvent rawEvent);
}

internal interface IBytesMessageFactory {
    IMessageChannel CreateMessage(IReferencedBytesAllocator allocator, IBytesMemoryManager memoryManager);
    IMessageChannel CreateNamedMessage(IReferencedBytesAllocator allocator, IBytesMemoryManager memoryManager, string name);
    /// <summary>
    /// The three factory methods take the same allocator and memory manager and differ only by the
    /// extra name or tag string.
    /// </summary>
    IMessageChannel CreateTaggedMessage(IReferencedBytesAllocator allocator, IBytesMemoryManager memoryManager, string tag);
}

internal interface IResponseBuilder : IService {
    /// <summary>
    /// The bool result tells whether a response was built for this request id, command type and
    /// event format.
    /// </summary>
    bool TryConstructResponse(Guid requestId, CommandType commandType, CoreEvent coreEvent, EventFormat eventFormat, out CommandResponse response);
}

[ServiceRegMode(ServiceRegModeAttribute.Mode.Singleton)]
internal interface ICommandDispatcher : IService, IDisposable {
    IActiveCommandProcessor Dispatch(CommandType commandType, IConnectionController controller);
    Task StartAsync();
}
