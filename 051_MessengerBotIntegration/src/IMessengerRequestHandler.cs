/*
 * Contract for passing a messenger request on asynchronously.
 */
using Gardalor.MessengerBotIntegration.DataTransferObject;
using System.Threading.Tasks;

internal interface IMessengerRequestHandler
{
    Task SendMessengerRequestAsync(MessengerRequest request);
}
