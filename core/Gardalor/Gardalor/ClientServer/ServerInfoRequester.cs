using System;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server for its ServerInfo and remembers which product type the server said it is.</summary>
    public class ServerInfoRequester : IServersRequesterBase, IDisposable
    {
        private readonly ServerInfoRequest _request;
        private string _serverProductType;

        public ServerInfoRequester(ServerInfoRequest request)
        {
            _request = request;
        }

        public ServerUrls ServerUrls => _request.ServerUrls;

        /// <summary>The address of a service beside the server that answers for it; null when there is none.</summary>
        public string ExtraServiceUrl => null;

        public ServerInfo GetServerInfo()
        {
            using (var connection = new ArchiveConnection(_request))
            {
                var serverInfo = (ServerInfo)connection.GetResult();
                _serverProductType = connection.ServerProductType;
                return serverInfo;
            }
        }

        ServerInfo IServersRequesterBase.EnlistActionOnceWithAbortDialogTry(CommonConfigProvider configProvider, Func<ServerInfo> action,
            ServerUrls serverUrls, string extraServiceUrl, string wrongProductTypeMessage)
        {
            var serverInfo = action();
            if (configProvider.ProductType != null && _serverProductType != null && configProvider.ProductType != _serverProductType)
            {
                throw new GardalorException(wrongProductTypeMessage);
            }
            return serverInfo;
        }

        public void Dispose()
        {
        }
    }
}
