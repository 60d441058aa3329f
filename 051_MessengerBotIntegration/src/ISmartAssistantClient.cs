/*
 * Contract for a client that connects, disconnects, sends typed data under a method, and handles
 * server responses.
 */
using System.Threading.Tasks;
using Gardalor;
using MessengerBotIntegration.SmartAssistant;
using MessengerBotIntegration.SmartAssistant.Types;

public interface ISmartAssistantClient : IService
{
    Task SendAsync<T>(SmartAssistantMethod method, T data);

    Task HandleServerResponseAsync(ServerResponse data);

    Task ConnectAsync();

    Task DisconnectAsync();
}
