/*
 * Handles the unsubscribe-events command by awaiting UnsubscribeEventsAsync on the injected event
 * subscription service for each command. Unlike the subscribe processor, it does not override
 * Initialize, so it never passes the connection controller to the service itself.
 */
using System.Threading.Tasks;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Network.WebSockets.Dto;

namespace Gardalor.Network.WebSockets.CommandProcessors
{
    [CommandProcessor(CommandType.UnsubscribeEventsCommand)]
    internal class UnsubscribeEventsCommandProcessor : BaseCommandProcessor<UnsubscribeEventsCommand>
    {
        private readonly IEventSubscriptionService _eventSenderCommandProcessorService;

        public UnsubscribeEventsCommandProcessor(IConnectionController connectionController,
            ICommandResponseFactory commandResponseFactory, IEventSubscriptionService eventSenderCommandProcessorService)
            : base(connectionController, commandResponseFactory)
        {
            _eventSenderCommandProcessorService = eventSenderCommandProcessorService;
        }

        protected override async Task ProcessCommandAsync(UnsubscribeEventsCommand command)
        {
            // Any exception from the service reaches the caller that awaits this method.
            await _eventSenderCommandProcessorService.UnsubscribeEventsAsync(command);
        }
    }
}
