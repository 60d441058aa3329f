using System;
using System.Collections.Generic;
using System.Linq;
using Configurator;
using Configurator.MainMenu.SettingsChange;
using Configurator.TabCameras.TabAnalyze;
using Gardalor.Config;
using Gardalor.Schedule;
using Xunit;

public class ModificationsProvidersTests
{
    private static CommonConfig Config(params SecServer[] servers)
    {
        var config = new CommonConfig();
        config.Servers.AddRange(servers);
        return config;
    }

    [Fact]
    public void ServersChangeListStartsWithSecureFlagThenAddedRemovedChanged()
    {
        var kept = Guid.NewGuid();
        var initial = Config(new SecServer { Id = kept, Name = "A" }, new SecServer { Id = Guid.NewGuid(), Name = "Gone" });
        var current = Config(new SecServer { Id = kept, Name = "A renamed" }, new SecServer { Id = Guid.NewGuid(), Name = "New" });
        current.OnlySecureConnectionsAllowedForInternalClients = true;

        var list = new ServersModificationsProvider().GetModifications(current, initial).ToList();

        Assert.Equal(new[] { ModificationType.Changed, ModificationType.Added, ModificationType.Removed, ModificationType.Changed },
            list.Select(m => m.Type).ToArray());
        Assert.Equal(Guid.Empty, list[0].Id);
        Assert.Equal(new[] { null, "New", "Gone", "A renamed" }, list.Select(m => m.SourceName));
        Assert.All(list, m => Assert.Equal(ConfigStages.ServerSettings, m.Stage));
    }

    [Fact]
    public void UsersRightsAloneAreNotAChangeButNameIs()
    {
        var id = Guid.NewGuid();
        var other = Guid.NewGuid();
        var initial = new CommonConfig();
        initial.Users.Add(new User { Id = id, Name = "ann", Group = new UserGroup { CanConfigure = false } });
        initial.Users.Add(new User { Id = other, Name = "bob" });
        var current = initial.Clone();
        current.Users[0].Group.CanConfigure = true;

        Assert.Empty(new UsersModificationsProvider().GetModifications(current, initial));

        current.Users[1].Name = "robert";
        var change = Assert.Single(new UsersModificationsProvider().GetModifications(current, initial));
        Assert.Equal(other, change.Id);
        Assert.Equal(ModificationType.Changed, change.Type);
    }

    [Fact]
    public void MapWithChannelsSwappedIsChangedAndUntouchedMapIsNot()
    {
        var initial = new CommonConfig();
        var first = new SecChannel { Id = Guid.NewGuid(), Name = "c1" };
        var second = new SecChannel { Id = Guid.NewGuid(), Name = "c2" };
        initial.ChannelsConfig.RootSecObject.channels.Add(first);
        initial.ChannelsConfig.RootSecObject.channels.Add(second);
        var map = new SecMap { Id = Guid.NewGuid(), Name = "lobby" };
        var other = new SecMap { Id = Guid.NewGuid(), Name = "yard" };
        initial.SecMaps.Add(map);
        initial.SecMaps.Add(other);
        initial.BindChannelToMap(first.Id, map, 0);
        initial.BindChannelToMap(second.Id, map, 1);
        var current = initial.Clone();
        var currentMap = current.SecMaps.First(m => m.Id == map.Id);
        current.BindChannelToMap(first.Id, currentMap, 1);
        current.BindChannelToMap(second.Id, currentMap, 0);

        var change = Assert.Single(new SecMapsModificationsProvider().GetModifications(current, initial));
        Assert.Equal(map.Id, change.Id);
        Assert.Equal(SettingsCategory.SecMaps, change.Category);
    }

    [Fact]
    public void PluginSettingsChangeIsNamedFromTheMapAndUnknownPluginIsLeftOut()
    {
        var known = Guid.NewGuid();
        var unknown = Guid.NewGuid();
        var initial = new CommonConfig();
        initial.PluginSettings[known] = new byte[] { 1 };
        initial.PluginSettings[unknown] = new byte[] { 1 };
        var current = initial.Clone();
        current.PluginSettings[known] = new byte[] { 2 };
        current.PluginSettings[unknown] = new byte[] { 2 };

        var list = new PluginModificationsProvider(new AnalystMap(known, "Face detector")).GetModifications(current, initial).ToList();

        var change = Assert.Single(list);
        Assert.Equal("Face detector", change.SourceName);
        Assert.Equal(ConfigStages.Plugins, change.Stage);
    }

    [Fact]
    public void ScheduledTaskTextChangeMarksTheChannelAndAnalyticTaskIsNamedFromTheRegistry()
    {
        var analyticId = Guid.NewGuid();
        AnalyticModulesRegistry.GetInstance().Register(new AnalyticModule(analyticId, "People counting"));
        var initial = new CommonConfig();
        var channel = new SecChannel { Id = Guid.NewGuid(), Name = "gate" };
        channel.SheduledTasksList.Add(new ScheduledTask { Id = Guid.NewGuid(), DescrForLog = "every hour" });
        initial.ChannelsConfig.RootSecObject.channels.Add(channel);
        var current = initial.Clone();
        var currentChannel = current.ChannelsConfig.SecChannels.Single();
        currentChannel.SheduledTasksList[0].DescrForLog = "every day";
        currentChannel.SheduledTasksList.Add(new AnalyticScheduledTask { Id = Guid.NewGuid(), AnalyticId = analyticId });

        var automation = Assert.Single(new ScheduledTasksAndEventsModificationProvider().GetModifications(current, initial));
        Assert.Equal(channel.Id, automation.Id);
        var analytic = Assert.Single(new AnalyticScheduledTasksModificationsProvider().GetModifications(current, initial));
        Assert.Equal("People counting", analytic.SourceName);
    }

    [Fact]
    public void CloudSettingsChangeGivesOneServersEntry()
    {
        var initial = new CommonConfig();
        var current = initial.Clone();
        Assert.Empty(new CloudConnectionModificationProvider().GetModifications(current, initial));

        current.CloudSettings.PeerToPeerSettings.PeerToPeerUser = new User { Name = "cloud" };
        var change = Assert.Single(new CloudConnectionModificationProvider().GetModifications(current, initial));
        Assert.Equal(ConfigStages.Cloud, change.Stage);
        Assert.Equal(SettingsCategory.Servers, change.Category);
    }

    private class AnalystMap : IAnalystMapProvider
    {
        private readonly Dictionary<Guid, IPluginDefinition> _map = new Dictionary<Guid, IPluginDefinition>();

        public AnalystMap(Guid id, string description)
        {
            _map[id] = new Definition { Id = id, Description = description };
        }

        public List<IPluginDefinition> GetAllPluginDefinitions() => _map.Values.ToList();

        public Dictionary<Guid, IPluginDefinition> GetIdPluginDefinitionDictionary() => _map;

        private class Definition : IPluginDefinition
        {
            public Guid Id { get; set; }

            public string Description { get; set; }

            public string Name => Description;

            public Type AnalystType => null;

            public Type Metadata => null;

            public Type UserControlType => null;

            public bool IsSettingsRequired => false;

            public bool AreSettingsEnabled => false;
        }
    }
}
