/*
 * Supplies the servers configuration by wrapping what the injected common config reader returns in
 * a new ServersConfig on each GetConfig call.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Configurator.Common
{
	internal class ConfiguratorServersConfigReader : IService, IServersConfigReader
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
