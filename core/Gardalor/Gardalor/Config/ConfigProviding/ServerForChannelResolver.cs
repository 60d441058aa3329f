using System;

namespace Gardalor.Config.ConfigProviding
{
    /// <summary>Resolves servers through the channels' bindings of the current common config.</summary>
    public class ServerForChannelResolver : IServerForChannelResolver
    {
        private readonly ICommonConfigReader _commonConfigReader;

        public ServerForChannelResolver(ICommonConfigReader commonConfigReader)
        {
            _commonConfigReader = commonConfigReader;
        }

        public SecServer FindServerByChannel(Guid channelId)
        {
            CommonConfig config = _commonConfigReader.GetCommonConfig();
            ChannelBindings bindings;
            if (!config.ChannelsBindings.TryGetValue(channelId, out bindings))
            {
                throw new InvalidOperationException("Channel " + channelId + " is bound to no server");
            }
            SecServer server = config.GetServer(bindings.ServerId);
            if (server == null)
            {
                throw new InvalidOperationException("Channel " + channelId + " is bound to unknown server " + bindings.ServerId);
            }
            return server;
        }

        public SecServer FindReservingServerByChannel(Guid channelId)
        {
            CommonConfig config = _commonConfigReader.GetCommonConfig();
            ChannelBindings bindings;
            if (!config.ChannelsBindings.TryGetValue(channelId, out bindings) || bindings.ReservingServerId == Guid.Empty)
            {
                return null;
            }
            return config.GetServer(bindings.ReservingServerId);
        }

        public SecServer FindServer(Guid serverId)
        {
            return _commonConfigReader.GetCommonConfig().GetServer(serverId);
        }
    }
}
