using System.Collections.Generic;
using Gardalor.ClientServer;

namespace Gardalor
{
    /// <summary>
    /// Where and how a web socket client connects: the web socket addresses, the HTTP addresses of the
    /// same server (watched for availability), the credentials and extra connection parameters.
    /// </summary>
    public abstract class WebSocketClientParams
    {
        public abstract ServerUrls WebSocketUrls { get; }

        public abstract ServerUrls HttpServerUrls { get; }

        public abstract string Login { get; }

        public abstract string Password { get; }

        public Dictionary<string, string> ExtraParameters { get; } = new Dictionary<string, string>();
    }
}
