/*
 * Builds the servers configuration from the common configuration on demand: each GetConfig call
 * asks the injected common reader for a fresh common config and wraps it in a new ServersConfig.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Configurator.Common
{
    /// <summary>
    /// На данный момент единственная реализацию возвращаемого класса
    /// </summary>
    class ConfiguratorServersConfigReader : IService, IServersConfigReader
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public ConfiguratorServersConfigReader(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public ServersConfig GetConfig()
        {
            return new ServersConfig(_commonConfigReader.GetCommonConfig());
        }
    }
}
