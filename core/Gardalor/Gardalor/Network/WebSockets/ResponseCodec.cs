using System.Text;
using Gardalor.ClientServer.WebSockets;
using Newtonsoft.Json;

namespace Gardalor.Network.WebSockets
{
    /// <summary>
    /// Reads a response message that came over a web socket: UTF-8 JSON of a CommandResponse.
    /// </summary>
    public static class ResponseCodec
    {
        public static CommandResponse Deserialize(byte[] message)
        {
            return JsonConvert.DeserializeObject<CommandResponse>(Encoding.UTF8.GetString(message));
        }
    }
}
