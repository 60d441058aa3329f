using System.Collections.Generic;
using Gardalor;

namespace Configurator.TabServers
{
    /// <summary>Reads what hardware a server has.</summary>
    internal interface IServerHardwareInfoProvider
    {
        /// <summary>The server's network adapters.</summary>
        List<NetworkAdapterInfo> GetNetworkAdapterList();
    }
}
