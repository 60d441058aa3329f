using System.Net.WebSockets;
using System.Threading.Tasks;

namespace Gardalor.ClientServer.WebSockets
{
    /// <summary>
    /// One client's web socket connection as its command processors see it: who is signed in, and
    /// the way back to the client.
    /// </summary>
    public interface IConnectionController
    {
        AuthInfo GetAuthInfo();

        AuthInfo GetClientAuthInfo();

        Task SendResponseAsync(CommandResponse response);

        Task SendCommandResponse(CommandResponse response);

        Task CloseConnectionAsync(WebSocketCloseStatus status, string description);
    }
}
