using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.ClientServer;

namespace Configurator.TabServers
{
    /// <summary>Asks one server about its hardware with the user's credentials.</summary>
    internal class ServerHardwareInfoProvider : IServerHardwareInfoProvider
    {
        private readonly ServerUrls _serverUrls;
        private readonly AuthInfo _authInfo;

        public ServerHardwareInfoProvider(ServerUrls serverUrls, AuthInfo authInfo)
        {
            _serverUrls = serverUrls;
            _authInfo = authInfo;
        }

        public List<NetworkAdapterInfo> GetNetworkAdapterList()
        {
            return (List<NetworkAdapterInfo>)new GetNetworkAdaptersRequest(_serverUrls, _authInfo).Do();
        }

        /// <summary>Sets the adapter's configured addresses on the server; the server's error, or null when it took them.</summary>
        public Exception SetAdapterInfo(NetworkAdapterInfo adapter)
        {
            return new SetNetworkAdapterRequest(_serverUrls, _authInfo, adapter).DoAndGetErrorIfHave();
        }

        /// <summary>Runs the drive action on the server (all drives for an empty name); its answer: the drives as they are now.</summary>
        public object SetandgetDriveInfo(DriveHardwareRequest.SetDriveHardwaresAction action, string driveName)
        {
            return new DriveHardwareRequest(_serverUrls, _authInfo, action, driveName).Do();
        }
    }
}
