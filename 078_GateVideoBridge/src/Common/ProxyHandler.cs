using System;
using Gardalor.ClientServer;

namespace Gate.VideoBridge.Common
{
    /// <summary>
    /// Sends a request to its server and keeps the connection while the server's product type and
    /// protocol version (named in its answer) are read.
    /// </summary>
    internal class ProxyHandler : IDisposable
    {
        private readonly ArchiveConnection _connection;

        public ProxyHandler(Request request)
        {
            _connection = new ArchiveConnection(request);
            _connection.GetResult();
        }

        public string GetProductType()
        {
            return _connection.ServerProductType;
        }

        public string GetVersion()
        {
            return _connection.ServerProtocolVersion;
        }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }
}
