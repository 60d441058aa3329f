using System.Configuration;

namespace Gardalor
{
    /// <summary>
    /// The server's own limits and ports.
    /// </summary>
    public class DebugServerParams
    {
        private const int DefaultMaxWebSocketMessageSizeMb = 4;
        private const int DefaultWebSocketPort = 8081;

        /// <summary>The largest web socket message the server takes, in megabytes ("MaxWebSocketMessageSizeMb" setting).</summary>
        public int MaxWebSocketMessageSizeMb { get; set; } =
            int.TryParse(ConfigurationManager.AppSettings["MaxWebSocketMessageSizeMb"], out int size) ? size : DefaultMaxWebSocketMessageSizeMb;

        /// <summary>The port of the server's web socket API, on the request host's address ("WebSocketPort" setting).</summary>
        public int WebSocketPort { get; set; } =
            int.TryParse(ConfigurationManager.AppSettings["WebSocketPort"], out int port) ? port : DefaultWebSocketPort;
    }
}
