using System;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

namespace ConfigStorage.RequestProcessors.Storage
{
    /// <summary>
    /// The server as its config storage knows it (ServerInfoEx): its id, its state, the port it answers
    /// on and its licence, and the config it runs with. Anyone may ask, before signing in.
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = false, NeedAuth = false, NeedConfig = false, NeedLicense = false, CanExecuteWhenIncorrectState = true)]
    internal class ServerInfoRequestProcessor : SingleObjectRequestProcessor<ServerInfoRequest, ServerInfo>
    {
        private readonly ISingleServerConfigProvider _serverProvidingService;
        private readonly IServerPorts _serverPorts;
        private readonly ILicenseParametersReader _licenseParametersReader;

        public ServerInfoRequestProcessor(ISingleServerConfigProvider serverProvidingService, IServerPorts serverPorts, ILicenseParametersReader licenseParametersReader)
        {
            _serverProvidingService = serverProvidingService;
            _serverPorts = serverPorts;
            _licenseParametersReader = licenseParametersReader;
        }

        protected override ServerInfo ProcessAndGetResult(ServerInfoRequest request)
        {
            Guid serverId = _serverProvidingService.SingleServerConfigReader.TryGetServerId();
            var info = new ServerInfoEx
            {
                ServerId = serverId,
                ServerState = GlobalSettings.GetCurrentServerState(),
                ServerPort = _serverPorts.GetHttpPort(),
                ClientIp = ClientData.UserDomain,
                LicenseParameters = _licenseParametersReader.LicenseParameters
            };
            CommonConfig config = _serverProvidingService.SingleServerConfigReader.TryGetSingleServerConfig()?.Config;
            if (config != null)
            {
                info.ConfigId = config.Id;
                info.ConfigName = config.Name;
                info.ConfigRevId = config.RevId;
                info.ConfigTimeStamp = config.TimeStamp;
                info.IsReplicationServer = config.GetServer(serverId)?.IsReplicationServer == true;
            }
            return info;
        }
    }
}
