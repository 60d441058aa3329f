using System;

namespace Gardalor.Config.ConfigProviding
{
    /// <summary>Finds the servers of the common config: the one a channel is bound to, its reserving server, or one by id.</summary>
    public interface IServerForChannelResolver
    {
        SecServer FindServerByChannel(Guid channelId);

        /// <summary>The server that reserves the channel, or null.</summary>
        SecServer FindReservingServerByChannel(Guid channelId);

        /// <summary>The server with the id, or null.</summary>
        SecServer FindServer(Guid serverId);
    }
}
