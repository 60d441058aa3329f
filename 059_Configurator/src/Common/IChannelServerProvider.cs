/*
 * Finds the servers that hold a channel in each role: main, reserving, replication and video
 * analytics. Each lookup also reports through an out flag whether that server may be configured.
 * It also lists servers, counts channels per server and gives server URLs.
 */
using System;
using System.Collections.Generic;
using Gardalor.ClientServer;

namespace Configurator.Common
{
    public interface IChannelServerProvider
    {
        bool CanConfigureServers();

        ISecServerProvider GetServerByChannelId(Guid channelId, out bool canConfigureServer);

        ISecServerProvider GetReservingServer(Guid channelId, out bool canConfigureServer);

        ISecServerProvider GetReplicationServer(Guid channelId, out bool canConfigureServer);

        ISecServerProvider GetVideoAnalyticsServer(Guid channelId, out bool canConfigureServer);

        IEnumerable<ISecServerProvider> GetServers();

        int GetRegistratorChannelsCount(Guid serverId);

        int GetServerChannelsCount(Guid serverId);

        string GetServerUrlById(Guid serverId);

        ServerUrls GetServerUrls(Guid serverId);
    }
}
