using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;

/// <summary>What the integration reads from the common config: the servers a user group may configure and the analysts a channel offers.</summary>
internal static class CommonConfigExtensions
{
    /// <summary>The servers of the config that the group's forbidden servers leave.</summary>
    public static List<Guid> GetAllowedToConfigureServersForUserGroup(this CommonConfig commonConfig, Guid userGroupId)
    {
        UserGroup group = commonConfig.GetGroupById(userGroupId);
        return commonConfig.Servers.Select(server => server.Id).Where(id => group != null && !group.ForbiddenServers.Contains(id)).ToList();
    }

    /// <summary>The analyst plug-ins attached to the channel.</summary>
    public static IEnumerable<Guid> GetAvailableAnalystPlugins(this SecChannel channel, Guid channelId)
    {
        return channel.AttachedAnalysts;
    }
}
