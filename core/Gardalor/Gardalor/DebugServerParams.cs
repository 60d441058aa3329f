using System.Configuration;

namespace Gardalor
{
    /// <summary>
    /// The server's own limits.
    /// </summary>
    public class DebugServerParams
    {
        private const int DefaultMaxWebSocketMessageSizeMb = 4;

        /// <summary>The largest web socket message the server takes, in megabytes ("MaxWebSocketMessageSizeMb" setting).</summary>
        public int MaxWebSocketMessageSizeMb { get; set; } =
            int.TryParse(ConfigurationManager.AppSettings["MaxWebSocketMessageSizeMb"], out int size) ? size : DefaultMaxWebSocketMessageSizeMb;
    }
}
