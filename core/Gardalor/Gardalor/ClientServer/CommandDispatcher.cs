using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Hands requests of this server to other servers.
    /// </summary>
    public static class CommandDispatcher
    {
        /// <summary>Sends the request to the server it names; the error, or null when the server took it.</summary>
        public static Exception SendRequest(Request request)
        {
            return ArchiveConnection.SendRequest(request);
        }
    }
}
