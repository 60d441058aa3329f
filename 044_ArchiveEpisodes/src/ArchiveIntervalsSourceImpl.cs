using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.NewArchive;

/// <summary>
/// A channel's archives are the main archive of the server it is bound to and, when the channel is
/// reserved, the reserve archive of its reserving server. A server is old when its ServerInfoEx says it
/// has no archive intervals; the answer is kept per server.
/// </summary>
internal class ArchiveIntervalsSourceImpl : ArchiveIntervalsSource
{
    private readonly IServerForChannelResolver _serverForChannelResolver;
    private readonly ConcurrentDictionary<ServerUrls, bool> _oldServers = new ConcurrentDictionary<ServerUrls, bool>();

    public ArchiveIntervalsSourceImpl(IServerForChannelResolver serverForChannelResolver)
    {
        _serverForChannelResolver = serverForChannelResolver;
    }

    public List<ArchiveInfo> GetArchives(Guid channelId, AuthInfo authInfo)
    {
        NetworkProtocol protocol = NetworkProtocolSettings.GetProtocol();
        var archives = new List<ArchiveInfo>
        {
            new ArchiveInfo(_serverForChannelResolver.FindServerByChannel(channelId).GetServerUrls(protocol), ArchiveTypes.Main, authInfo)
        };
        var reservingServer = _serverForChannelResolver.FindReservingServerByChannel(channelId);
        if (reservingServer != null)
        {
            archives.Add(new ArchiveInfo(reservingServer.GetServerUrls(protocol), ArchiveTypes.Reserve, authInfo));
        }
        return archives;
    }

    public bool IsOldArchiveServer(ServerUrls serverUrls, AuthInfo authInfo)
    {
        return _oldServers.GetOrAdd(serverUrls, urls =>
        {
            var serverInfo = ArchiveConnection.ExecuteRequest(new ServerInfoRequest(urls)) as ServerInfoEx;
            return serverInfo == null || !serverInfo.IsArchiveIntervalsSupported;
        });
    }
}
