using Gardalor.ClientServer;

namespace Configurator
{
    /// <summary>Sends a request to a server and returns its answer (ArchiveConnection).</summary>
    internal static class ClientServer
    {
        public static object SendRequest(Request request)
        {
            return ArchiveConnection.ExecuteRequest(request);
        }
    }
}
