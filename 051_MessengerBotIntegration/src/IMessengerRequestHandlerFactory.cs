/*
 * Contract for creating a request handler bound to a connection id and a bot client.
 */
using Gardalor;

internal interface IMessengerRequestHandlerFactory : IService
{
    IMessengerRequestHandler CreateMessengerRequestSender(string connectionId, IMessengerBotClient telegramClientProvider);
}
