/*
 * Collects diagnostic info from each server the requesting user may configure and replies with a
 * single list. ProcessRequestAsync reads the full multi-server config and filters servers by the
 * user's group rights. It then starts one aggregated task per server, awaits them all, clears the
 * aggregator and wraps the results with HTTP 200. Each task sends a ServerDiagnosticInfoRequest
 * with a 7000 ms timeout. On any failure it logs and adds an offline entry built from config, so
 * each queried server yields one item.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.Network;
using Gardalor.Util;
using MessengerBotIntegration.SmartAssistant.Types;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace MessengerBotIntegration.SmartAssistant.RequestProcessors
{
    /// <summary>
    /// Carries only the target server's URLs, with an empty guid and default auth. This matches its
    /// processor, which is registered as needing no auth.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    class ServerDiagnosticInfoRequest : SingleObjectRequest
    {
        public ServerDiagnosticInfoRequest(ServerUrls serverUrls) 
            : base(serverUrls, Guid.Empty, AuthInfo.GetDefault()) {}
    }

    internal class SystemDiagnocticInfoRequestProcessor : 
        SmartAssistantReplyingRequestProcessor<PayloadWrapper<List<ServerInfoResponse>>>
    {
        /// <summary>
        /// Set on every outgoing request, so each server's wait is bounded.
        /// </summary>
        private const int ServerDiagnosticInfoRequestTimeoutMs = 7000;

        private readonly IAuthorizator _authorizator;
        private readonly IMcLogger _logger = DefaultLoggerHost.Logger;
        /// <summary>
        /// Belongs to the instance and is reused across calls. It is cleared after WhenAll so
        /// finished tasks do not carry into a later request.
        /// </summary>
        private readonly TaskAggregator _serverDiagInfoRequestsTasksAggregator = new TaskAggregator();
        private readonly IConfigProvider _multiServerConfigProvider;

        internal SystemDiagnocticInfoRequestProcessor(
            ISmartAssistantClient smartAssistantConnection, 
            SmartAssistantRequest smartAssistantRequest, 
            IConfigProvider multiServerConfigProvider, 
            IAuthorizator authorizator)
            : base(smartAssistantConnection, smartAssistantRequest)
        {
            _multiServerConfigProvider = multiServerConfigProvider;
            _authorizator = authorizator;
        }

        protected override async Task<PayloadWrapper<List<ServerInfoResponse>>> ProcessRequestAsync()
        {
            var fullCommonConfig = _multiServerConfigProvider.GetFullConfig();
            var servers = GetAvailableToConfigureServers(fullCommonConfig);

            // Tasks add results concurrently, so a thread-safe bag is used. The final list's order
            // is not tied to the server order.
            var results = new ConcurrentBag<ServerInfoResponse>();
            foreach (var server in servers)
            {
                _serverDiagInfoRequestsTasksAggregator.StartNew($"Request server({server.Ip}) info Task", 
                    () => RequestServerDiagnosticInfoAndAggregate(server, fullCommonConfig, results));
            }

            await _serverDiagInfoRequestsTasksAggregator.WhenAll();

            _serverDiagInfoRequestsTasksAggregator.Clear();
            return new PayloadWrapper<List<ServerInfoResponse>>
            {
                Code = HttpStatusCode.OK, 
                ErrorMessage = string.Empty, 
                Payload = results.ToList()
            };
        }

        /// <summary>
        /// Returns no servers when the user is not authenticated or the group cannot configure.
        /// Otherwise it keeps only servers whose id is in the group's allowed set. Example: servers
        /// A, B and C with allowed ids {A, C} give A and C.
        /// </summary>
        private IEnumerable<SecServer> GetAvailableToConfigureServers(CommonConfig commonConfig)
        {
            IEnumerable<SecServer> servers = commonConfig.Servers;
            
            var user = _authorizator.TryGetAuthenticatedUser(AuthInfo);
            if (user == null || !user.Group.CanConfigure)
            {
                return Enumerable.Empty<SecServer>();
            }

            var list = commonConfig.GetAllowedToConfigureServersForUserGroup(user.Group.Id);
            // Duplicate ids in the allowed list collapse, and lookups during the filter are
            // constant-time.
            var serversAvailableToConfigure = new HashSet<Guid>(list);
            
            servers = servers.Where(server => serversAvailableToConfigure.Contains(server.Id));

            // Materialising the result runs the filter once, instead of on every enumeration by
            // the caller.
            return servers.ToList();
        }

        private void RequestServerDiagnosticInfoAndAggregate(SecServer server, CommonConfig fullConfig, ConcurrentBag<ServerInfoResponse> results)
        {
            // Any failure here is caught below, including errors from ExecuteRequest and a failed
            // cast of its result.
            try
            {
                var networkProtocol = NetworkProtocolProvider.GetNetworkProtocol();
                var request = new ServerDiagnosticInfoRequest(server.GetServerUrls(networkProtocol))
                {
                    TimeoutMs = ServerDiagnosticInfoRequestTimeoutMs
                };
                var info = (ServerInfoResponse)ArchiveConnection.ExecuteRequest(request);
                results.Add(info);
            }
            catch (Exception e)
            {
                _logger.LogException(e, $"Error requesting server information {server.Name}. (69B6ABCB-FEDA-4C64-9768-8E23636C610F)");
                var unavailableServerInfo = CreateUnavailableServerDiagnosticInfo(server, fullConfig);
                results.Add(unavailableServerInfo);
            }
        }

        /// <summary>
        /// Treats every configured channel of the unreachable server as broken. With 3 channels,
        /// the total and broken counts are both 3, all three names are listed, and the server state
        /// is Offline.
        /// </summary>
        private ServerInfoResponse CreateUnavailableServerDiagnosticInfo(SecServer server, CommonConfig fullConfig)
        {
            var serverId = server.Id;
            var channels = fullConfig.GetServerChannels(serverId);

            var result = new ServerInfoResponse
            {
                ChannelsInfo = new ChannelsInfo
                {
                    TotalChannelsCount = channels.Count,
                    BrokenChannelsCount = channels.Count,
                    BrokenChannelsName = channels.Select(x => x.Name).ToList()
                },
                ServerInfo = new ServerInfo
                {
                    ServerState = ServerStates.Offline,
                    ServerName = server.Name
                },
                ServerId = serverId
            };

            return result;
        }
    }
}
