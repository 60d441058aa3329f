using System.Linq;
using Gardalor.ClientServer;

namespace Gardalor.Config.XmlSerialization
{
    /// <summary>Builds the exported config of a user's config, as the given server answers it.</summary>
    public static class XmlConfigPreparer
    {
        public static XmlConfig CreateXmlConfig(CommonConfig config, User user, string serverName)
        {
            return new XmlConfig
            {
                ServerName = serverName,
                UserName = user.Name,
                Servers = config.Servers.Select(server => new XmlServer { Id = server.Id, Name = server.Name, Url = server.GetServerUrl(NetworkProtocol.Http) }).ToList(),
                Channels = config.ChannelsConfig.SecChannels.Select(channel =>
                {
                    ChannelBindings bindings = config.TryGetBindings(channel.Id);
                    return new XmlChannel
                    {
                        Id = channel.Id,
                        Name = channel.Name,
                        IsDisabled = channel.IsDisabled,
                        ServerId = bindings?.ServerId ?? System.Guid.Empty,
                        RealTimeAllowed = bindings == null || !bindings.IsRealTimeForbidden(user.Group),
                        ArchiveAllowed = bindings == null || !bindings.IsArchiveForbidden(user.Group)
                    };
                }).ToList()
            };
        }
    }
}
