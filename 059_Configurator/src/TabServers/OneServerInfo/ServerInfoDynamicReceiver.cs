/*
 * Supplies server info for the given servers: their ids are the sources, and each fetch finds the
 * server by id and requests info from its URLs for the client's protocol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.DynamicDataCollecting;
using Gardalor.ClientServer;

namespace Configurator.TabServers.OneServerInfo
{
    class ServerInfoDynamicReceiver : IDynamicDataReceiver<ServerInfo>
    {
        private readonly IEnumerable<SecServer> _servers;

        /// <summary>
        /// Rebuilt on each read from the current contents of the server sequence.
        /// </summary>
        List<Guid> IDynamicDataReceiver<ServerInfo>.Sources => _servers.Select(server => server.Id).ToList();

        public ServerInfoDynamicReceiver(IEnumerable<SecServer> servers)
        {
            _servers = servers;
        }

        public ServerInfo ReceiveData(Guid sourceId)
        {
            var server = _servers.FirstOrDefault(item => item.Id == sourceId);
            // Unknown ids throw; on duplicate ids the first match wins.
            if (server == null)
                throw new GardalorException($"Source server with Id {sourceId} not exists for recieve serverInfo");

            var proto = ClientSettings.GetServerProtocol();
            // The as cast returns null for any other response type.
            return ClientServer.SendRequest(new ServerInfoRequest(server.GetServerUrls(proto))) as ServerInfo;
        }
    }
}
