using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ClientServer;
using Gardalor.Config;

namespace Configurator.Common
{
    /// <summary>
    /// The servers of the edited config by channel (main, reserving, replication, analytics), read from
    /// the channels' bindings, and whether the signed-in user may configure each: an administrator may
    /// configure every server, another user the servers its group isn't denied, when it may configure
    /// servers at all.
    /// </summary>
    internal class ChannelServerProvider : IChannelServerProvider
    {
        private readonly CommonConfig _config;
        private readonly User _user;

        public ChannelServerProvider(CommonConfig config, User user)
        {
            _config = config;
            _user = user;
        }

        public bool CanConfigureServers()
        {
            return _user.Group.IsAdmin || _user.Group.CanConfigureServers;
        }

        public ISecServerProvider GetServerByChannelId(Guid channelId, out bool canConfigureServer)
        {
            return Server(Bindings(channelId)?.ServerId, out canConfigureServer);
        }

        public ISecServerProvider GetReservingServer(Guid channelId, out bool canConfigureServer)
        {
            return Server(Bindings(channelId)?.ReservedServerId, out canConfigureServer);
        }

        public ISecServerProvider GetReplicationServer(Guid channelId, out bool canConfigureServer)
        {
            return Server(Bindings(channelId)?.ReplicationServerId, out canConfigureServer);
        }

        public ISecServerProvider GetVideoAnalyticsServer(Guid channelId, out bool canConfigureServer)
        {
            return Server(Bindings(channelId)?.VideoAnalyticsServerId, out canConfigureServer);
        }

        public IEnumerable<ISecServerProvider> GetServers()
        {
            return _config.Servers.Select(server => new SecServerProvider(server)).ToList();
        }

        public int GetRegistratorChannelsCount(Guid serverId)
        {
            return ChannelsOf(serverId).Count(channel => channel.IsOnlyRegistratorChannel);
        }

        public int GetServerChannelsCount(Guid serverId)
        {
            return ChannelsOf(serverId).Count();
        }

        public string GetServerUrlById(Guid serverId)
        {
            return _config.GetServer(serverId)?.GetServerUrl();
        }

        public ServerUrls GetServerUrls(Guid serverId)
        {
            return _config.GetServer(serverId)?.GetServerUrls(NetworkProtocolSettings.GetProtocol());
        }

        private IEnumerable<SecChannel> ChannelsOf(Guid serverId)
        {
            return _config.ChannelsConfig.SecChannels.Where(channel => Bindings(channel.Id)?.ServerId == serverId);
        }

        private ChannelBindings Bindings(Guid channelId)
        {
            return _config.ChannelsBindings.TryGetValue(channelId, out ChannelBindings bindings) ? bindings : null;
        }

        private ISecServerProvider Server(Guid? serverId, out bool canConfigureServer)
        {
            SecServer server = serverId.HasValue && serverId.Value != Guid.Empty ? _config.GetServer(serverId.Value) : null;
            canConfigureServer = server != null && CanConfigureServers()
                && (_user.Group.IsAdmin || _config.UserGroupHasSecServer(_user.Group.Id, server.Id));
            return server == null ? null : new SecServerProvider(server);
        }
    }
}
