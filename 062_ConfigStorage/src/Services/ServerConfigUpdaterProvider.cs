using System;
using System.Linq;
using Gardalor.Config;
using Gardalor.ConfigProviding;

/// <summary>
/// The updates the server makes to the stored config at its start: every scheduled task of a channel has
/// an id (the tasks are assigned by it), and this server's record holds the platform it runs on.
/// </summary>
internal class ServerConfigUpdaterProvider
{
    private readonly ISingleServerConfigReader _singleServerConfigReader;

    public ServerConfigUpdaterProvider(ISingleServerConfigReader singleServerConfigReader)
    {
        _singleServerConfigReader = singleServerConfigReader;
    }

    public IServerConfigUpdater GetServerConfigAssigningTaskUpdatersUpdater()
    {
        return new ScheduledTaskIdsUpdater();
    }

    public IServerConfigUpdater GetServerPlatformInformationUpdater()
    {
        return new PlatformInformationUpdater(_singleServerConfigReader.TryGetServerId());
    }

    private class ScheduledTaskIdsUpdater : IServerConfigUpdater
    {
        public bool NeedToUpdate(CommonConfig config)
        {
            return config.ChannelsConfig.SecChannels.Any(channel => channel.SheduledTasksList != null && channel.SheduledTasksList.Any(task => task.Id == Guid.Empty));
        }

        public void Update(CommonConfig config)
        {
            foreach (var task in config.ChannelsConfig.SecChannels.Where(channel => channel.SheduledTasksList != null)
                .SelectMany(channel => channel.SheduledTasksList).Where(task => task.Id == Guid.Empty))
            {
                task.SetUniqId();
            }
        }
    }

    private class PlatformInformationUpdater : IServerConfigUpdater
    {
        private readonly Guid _serverId;
        private readonly PlatformInformation _platformInformation = new PlatformInfoProvider().PlatformInformation;

        public PlatformInformationUpdater(Guid serverId)
        {
            _serverId = serverId;
        }

        public bool NeedToUpdate(CommonConfig config)
        {
            SecServer server = config.GetServer(_serverId);
            return server != null && !_platformInformation.Equals(server.PlatformInformation);
        }

        public void Update(CommonConfig config)
        {
            config.GetServer(_serverId).PlatformInformation = _platformInformation;
        }
    }
}
