/*
 * Handles the subscribe-events command by passing each command to the injected event subscription
 * service. The registry's Dispatch calls Initialize before returning the processor, and Initialize
 * hands the service this connection's controller. So the service already has the controller before
 * ProcessCommandAsync forwards any command.
 */
using System;
using System.Threading.Tasks;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Network.WebSockets.Dto;

namespace Gardalor.Network.WebSockets.CommandProcessors
{
    [CommandProcessor(CommandType.SubscribeEventsCommand)]
    internal class SubscribeEventsCommandProcessor : BaseCommandProcessor<SubscribeEventsCommand>
    {
        private readonly IEventSubscriptionService _eventSenderCommandProcessorService;

        public SubscribeEventsCommandProcessor(IConnectionController connectionController,
            ICommandResponseFactory commandResponseFactory, IEventSubscriptionService eventSenderCommandProcessorService)
            : base(connectionController, commandResponseFactory)
        {
            _eventSenderCommandProcessorService = eventSenderCommandProcessorService;
        }

        public override void Initialize()
        {
            // Runs once each time the registry creates this processor, not once per command.
            _eventSenderCommandProcessorService.HandleRequest(ConnectionController);
        }

        protected override async Task ProcessCommandAsync(SubscribeEventsCommand command)
        {
            await _eventSenderCommandProcessorService.SubscribeEventsAsync(command);
        }
    }
}
