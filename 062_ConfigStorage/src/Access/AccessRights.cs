using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;

/// <summary>
/// The config storage's rules of access over a config: who may configure, the config a junior
/// administrator edits, a server's own config, and the repairs a stored config gets.
/// </summary>
internal static class AccessRights
{
    /// <summary>The credentials are the servers' own account or a user whose group may configure.</summary>
    public static bool CanConfigure(CommonConfig config, AuthInfo authInfo)
    {
        if (authInfo == null)
        {
            return false;
        }
        if (authInfo.UserName == config.SuperUser && string.Equals(authInfo.Password, config.SuperPass, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        User user = config.GetAuthorizedUser(authInfo);
        return user != null && user.Group.CanConfigure;
    }

    /// <summary>A copy of the config without the channels the user's group may not configure.</summary>
    public static CommonConfig CutConfigForUserGroup(CommonConfig config, User user)
    {
        CommonConfig copy = config.GetDeepCopy();
        foreach (KeyValuePair<Guid, ChannelBindings> pair in copy.ChannelsBindings.ToList())
        {
            if (pair.Value.IsConfigureForbidden(user.Group))
            {
                copy.ChannelsConfig.RemoveSecChannel(pair.Key);
                copy.ChannelsBindings.Remove(pair.Key);
            }
        }
        return copy;
    }

    /// <summary>Removes the channels the server runs (is the main server of).</summary>
    public static void RemoveServersChannelsFromConfig(CommonConfig config, Guid serverId)
    {
        foreach (Guid channelId in config.ChannelsBindings.Where(pair => pair.Value.ServerId == serverId).Select(pair => pair.Key).ToList())
        {
            config.ChannelsConfig.RemoveSecChannel(channelId);
            config.ChannelsBindings.Remove(channelId);
        }
    }

    /// <summary>The users or groups differ: in number, or in a user's name, password or group, or a group's name.</summary>
    public static bool AreUsersAndGroupsDifferent(CommonConfig first, CommonConfig second)
    {
        Func<CommonConfig, string> users = config => string.Join("|", config.Users.OrderBy(user => user.Id)
            .Select(user => user.Id + ":" + user.Name + ":" + user.PassHash + ":" + user.Group?.Id));
        Func<CommonConfig, string> groups = config => string.Join("|", config.UserGroups.OrderBy(group => group.Id)
            .Select(group => group.Id + ":" + group.Name));
        return users(first) != users(second) || groups(first) != groups(second);
    }

    /// <summary>
    /// Each user's group is the config's group of that id, and no binding stays of a channel the config
    /// hasn't. A new storage's config (isNewStorage) also gets its users and groups checked for repeated ids.
    /// </summary>
    public static void RepairConfig(CommonConfig config, bool isNewStorage)
    {
        foreach (User user in config.Users.Where(user => user.Group != null))
        {
            UserGroup group = config.GetGroupById(user.Group.Id);
            if (group != null)
            {
                user.Group = group;
            }
        }
        foreach (Guid channelId in config.ChannelsBindings.Keys.Where(id => config.ChannelsConfig.GetChannel(id) == null).ToList())
        {
            config.ChannelsBindings.Remove(channelId);
        }
        if (isNewStorage)
        {
            config.CheckConfigIntegrityAndFixIfCan();
        }
    }

    /// <summary>
    /// The config of one server: a copy of the system's config with that server first. It keeps the other
    /// servers and their channels: the server proxies to them, finds their modules and saves the copy back.
    /// </summary>
    public static SingleServerConfig CutToSingleServersConfig(CommonConfig config, Guid serverId)
    {
        CommonConfig copy = config.GetDeepCopy();
        copy.Servers = copy.Servers.OrderBy(server => server.Id != serverId).ToList();
        return new SingleServerConfig(copy);
    }

    /// <summary>A copy of the server's config in which the server, and every binding to it, has the new id.</summary>
    public static SingleServerConfig ReplaceServerId(SingleServerConfig singleServerConfig, Guid newServerId, Guid oldServerId)
    {
        CommonConfig copy = singleServerConfig.Config.GetDeepCopy();
        foreach (SecServer server in copy.Servers.Where(server => server.Id == oldServerId))
        {
            server.Id = newServerId;
        }
        foreach (ChannelBindings bindings in copy.ChannelsBindings.Values)
        {
            if (bindings.ServerId == oldServerId) bindings.ServerId = newServerId;
            if (bindings.ReservedServerId == oldServerId) bindings.ReservedServerId = newServerId;
            if (bindings.ReplicationServerId == oldServerId) bindings.ReplicationServerId = newServerId;
            if (bindings.VideoAnalyticsServerId == oldServerId) bindings.VideoAnalyticsServerId = newServerId;
        }
        return new SingleServerConfig(copy);
    }
}
