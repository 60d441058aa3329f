/*
 * Declares factory methods for the servers tab's view models and models. Most take no arguments,
 * while a few take the server item and info they describe.
 */
using System;
using System.Collections.Generic;
using Gardalor.ClientServer;
using Gardalor.Config;
using Configurator.TabServers.ListServers;
using Configurator.TabServers.MultiServerInfo;
using Configurator.TabServers.OneServerInfo;
using Configurator.TabServers.SystemSecurity;

namespace Configurator.TabServers
{
	internal interface IServersViewModelsFactory
	{
		MainServerVm CreateMainServerVm();

		ServersListVm CreateServersListVm();

		SelectedServerInfoVm CreateSelectedServerInfoVm();

		SelectedMultiServerInfoVm CreateSelectedMultiServerInfoVm();

		SystemSecuritySettingsVm CreateSystemSecuritySettingsVm();

		ServersListModel CreateServersListModel();

		ServerInfoViewModel CreateServerInfoViewModel(ServerItemVm serverItemVm, ServerInfo serverInfo);

		ServerAddressAndPortEditorVm CreateServerAddressAndPortEditorVm(ServerItemVm serverItemVm, ServerInfo serverInfo);

		/// <summary>
		/// Takes license parameters, server info, the SecServer and a list of server Guids.
		/// </summary>
		LicParamsVm CreateLicParamsVm(LicParams licParams, ServerInfo serverInfo, SecServer secServer, List<Guid> serverIdsOnSameKey);

		MultiServerCamerasBindingVm CreateMultiServerCamerasBindingVm();

		/// <summary>
		/// The returned type is CloudConnectorVm, though the method name says
		/// ConnectedCloudServerVm.
		/// </summary>
		CloudConnectorVm CreateConnectedCloudServerVm();
	}
}
