/*
 * Contract for reading and changing the common configuration and the roles of servers. It covers
 * fetching and saving the full config, storage location, id and config info, detaching a server,
 * making one main, and saving a server's network info. Several operations take an IWaitDialog for
 * progress.
 */
using System;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Configurator.TabServers;
using GUISDK;

namespace Configurator.Common
{
    interface IAdvancedConfigProvider
    {
        CommonConfig GetFullConfig();

        bool TryFixStorageLocalAddressIfNeedAsync(CommonConfig config);

        void DetachServer(Guid serverId, IWaitDialog waitDialog);

        void MakeServerMain(Guid serverId, CommonConfig config, IWaitDialog waitDialog, IUserInteractiveService userInteractiveService, IServerOperationsExecutor serverOperationsExecutor);

        TimedServersConnectionsInfo GetTimedServersConnectionsInfo();

        CommonConfigInfo GetSingleServerCommonConfigInfo();

        Guid GetStorageId();

        void SaveConfig(CommonConfig commonConfig);

        /// <summary>
        /// logOriginalException is optional and defaults to true.
        /// </summary>
        ServerLocation GetStorageLocation(bool logOriginalException = true);

        void SaveServerNetworkInfo(Guid serverId, ServerNetworkInfo newServerNetworkInfo, CommonConfig config, IWaitDialog waitDialog);

        CommonConfigInfo GetStorageConfigInfo();
    }
}
