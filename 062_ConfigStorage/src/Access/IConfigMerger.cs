using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;

/// <summary>
/// Merges the config of a system that is attached to this one: its servers and channels (under the
/// attaching user's rights), plans, archive mark categories, plug-in settings, views and view switchers.
/// What this system already has of the same id stays as it is.
/// </summary>
internal static class IConfigMerger
{
    public static void MergeServersAndChannels(CommonConfig config, CommonConfig attachableConfig, User executingUser)
    {
        foreach (SecServer server in attachableConfig.Servers.Where(server => !config.HasServer(server.Id)))
        {
            config.AddServer(server);
            if (executingUser != null && !executingUser.Group.IsAdmin)
            {
                config.AllowServer(executingUser.Group.Id, server.Id);
            }
        }
        foreach (SecChannel channel in attachableConfig.ChannelsConfig.SecChannels.Where(channel => !config.ChannelsConfig.HasSecChannel(channel.Id)).ToList())
        {
            config.ChannelsConfig.AddChannel(config.ChannelsConfig.RootSecObject, channel);
            ChannelBindings bindings;
            if (attachableConfig.ChannelsBindings.TryGetValue(channel.Id, out bindings))
            {
                config.ChannelsBindings[channel.Id] = bindings;
            }
        }
    }

    public static void MergePlans(CommonConfig config, CommonConfig attachableConfig)
    {
        MergeById(config.Plans, attachableConfig.Plans, plan => plan.Id);
    }

    public static void MergeArchiveMarkCategories(CommonConfig config, CommonConfig attachableConfig)
    {
        MergeById(config.ArchiveMarkCategories, attachableConfig.ArchiveMarkCategories, category => category.Id);
    }

    public static void MergePluginSettings(CommonConfig config, CommonConfig attachableConfig)
    {
        foreach (KeyValuePair<Guid, byte[]> settings in attachableConfig.PluginSettings.Where(settings => !config.PluginSettings.ContainsKey(settings.Key)))
        {
            config.PluginSettings[settings.Key] = settings.Value;
        }
    }

    public static void MergeSecMaps(CommonConfig config, CommonConfig attachableConfig)
    {
        MergeById(config.SecMaps, attachableConfig.SecMaps, map => map.Id);
    }

    public static void MergeSecMapSwitchers(CommonConfig config, CommonConfig attachableConfig)
    {
        MergeById(config.SecMapsSwitchers, attachableConfig.SecMapsSwitchers, switcher => switcher.Id);
    }

    private static void MergeById<T>(IList<T> target, IEnumerable<T> source, Func<T, Guid> id)
    {
        if (source == null)
        {
            return;
        }
        foreach (T item in source.Where(item => target.All(existing => id(existing) != id(item))).ToList())
        {
            target.Add(item);
        }
    }
}
