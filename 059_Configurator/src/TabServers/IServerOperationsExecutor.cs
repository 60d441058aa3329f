/*
 * Declares three server operations: binding a system, configuring a selected server, and fetching
 * server info by URLs.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI.Authentication;
using Configurator.Common;
using GUISDK;

namespace Configurator.TabServers
{
	internal interface IServerOperationsExecutor
	{
		void BindSystem(IAdvancedConfigProvider connectedConfigProvider, ConfiguratorServerInfo configuratorServerInfo,
			Gardalor.Config.CommonConfig config, AuthHistoryController authHistoryController, IAuthenticationService authenticationService,
			IUserInteractiveService userInteractiveService, IWaitDialog waitDialog, IConfiguratorSwitch configuratorSwitch);

		/// <summary>
		/// The global:: prefix makes these two types resolve from the global namespace, not from an
		/// imported one.
		/// </summary>
		void ConfigureServer(ConfiguratorServerInfo configuratorServerInfo, SecServer selectedServer, Gardalor.Config.CommonConfig config,
			global::DisabledFeaturesInfo disabledFeaturesInfo, IUserInteractiveService userInteractiveService, global::ExternalSystemStorage externalSystemStorage);

		/// <summary>
		/// Unlike the other Try methods here, it returns the result directly, with no out
		/// parameter.
		/// </summary>
		ServerInfoEx TryGetServerInfo(ServerUrls serverUrls);
	}
}
