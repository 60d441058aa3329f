using System.Linq;

namespace Configurator.TabServers.OneServerInfo
{
    /// <summary>
    /// Whether the server may change its replication role: a replication server serves no channels
    /// as their main server, and a server that stops replicating leaves its replicated channels
    /// without a replication server once the user agrees.
    /// </summary>
    internal static class ServerInfoViewModelReplicationChecks
    {
        public static bool GetCanBeReplicationServer(this ServerInfoViewModel serverInfoViewModel)
        {
            var secServer = serverInfoViewModel.ServerItemVm.SecServer;
            if (!serverInfoViewModel.CanBeReplicationServer || secServer == null)
            {
                return false;
            }
            if (serverInfoViewModel.Config.GetServerChannels(secServer.Id).Any())
            {
                serverInfoViewModel.UserInteractiveService.ShowInfo(Localization.Strings.Configurator.ServersTab.ReplicationServerHasChannels);
                return false;
            }
            return true;
        }

        public static bool GetCanBeNonReplicationServer(this ServerInfoViewModel serverInfoViewModel)
        {
            var secServer = serverInfoViewModel.ServerItemVm.SecServer;
            if (secServer == null)
            {
                return true;
            }
            var replicatedChannels = serverInfoViewModel.Config.GetReplicationChannels(secServer.Id);
            if (replicatedChannels.Count == 0)
            {
                return true;
            }
            if (!serverInfoViewModel.UserInteractiveService.GetUserConfirmation(Localization.Strings.Configurator.ServersTab.ReplicationChannelsWillBeUnbound))
            {
                return false;
            }
            foreach (var channel in replicatedChannels)
            {
                serverInfoViewModel.Config.UnbindChannelFromReplicationServer(channel.Id);
            }
            return true;
        }
    }
}
