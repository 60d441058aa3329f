using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Gis;
using Newtonsoft.Json;

namespace Gardalor.Config
{
    /// <summary>
    /// The whole configuration of a system: its servers, the channels tree and the channels' bindings to
    /// servers, users and groups, plans, GIS and cloud settings.
    /// </summary>
    public class CommonConfig
    {
        public CommonConfig()
        {
        }

        /// <summary>
        /// A new system's config: the administrators' group with every right, its user "root" with the
        /// given password hash, and the account the system's servers use with each other.
        /// </summary>
        public CommonConfig(string rootPassHash)
        {
            Id = Guid.NewGuid();
            RevId = Guid.NewGuid();
            var administrators = new UserGroup { Id = Guid.NewGuid(), Name = "Administrators" };
            administrators.GrantRootPermissions();
            UserGroups.Add(administrators);
            Users.Add(new User { Id = Guid.NewGuid(), Name = AuthInfo.GetDefault().UserName, PassHash = rootPassHash, Group = administrators });
            SuperUser = "system";
            SuperPass = MD5Helper.MD5Hash(Guid.NewGuid().ToString());
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public List<SecServer> Servers { get; set; } = new List<SecServer>();

        public ChannelsConfig ChannelsConfig { get; set; } = new ChannelsConfig();

        public Dictionary<Guid, ChannelBindings> ChannelsBindings { get; set; } = new Dictionary<Guid, ChannelBindings>();

        public List<User> Users { get; set; } = new List<User>();

        public List<UserGroup> UserGroups { get; set; } = new List<UserGroup>();

        public List<SecMap> SecMaps { get; set; } = new List<SecMap>();

        public List<Plan> Plans { get; set; } = new List<Plan>();

        public GisConfig GisConfig { get; set; } = new GisConfig();

        public CloudSettings CloudSettings { get; set; } = new CloudSettings();

        /// <summary>The actions the system runs on its own events (e-mail when reserving starts, ...).</summary>
        public SystemActionsSettings SystemActionsSettings { get; set; } = new SystemActionsSettings();

        /// <summary>The SMTP servers the system's e-mail actions send through.</summary>
        public List<Gardalor.Email.SmtpServer> SmtpServers { get; set; } = new List<Gardalor.Email.SmtpServer>();

        /// <summary>The categories users mark archive moments with.</summary>
        public Gardalor.Serialization.SerializableList<Gardalor.Archiving.ArchiveMarkCategory> ArchiveMarkCategories { get; set; } =
            new Gardalor.Serialization.SerializableList<Gardalor.Archiving.ArchiveMarkCategory>();

        /// <summary>True makes clients and servers poll each other less often (large systems).</summary>
        public bool NeedUseIncreasedUpdateIntervals { get; set; }

        /// <summary>The replication schedule of the server.</summary>
        public ReplicationSheduler GetReplicationSheduler(Guid serverId)
        {
            return GetServer(serverId).ReplicationSheduler;
        }

        public bool ConsiderTimeZones { get; set; }

        /// <summary>The serialized general settings of each plug-in (one for all channels), by plug-in id.</summary>
        public Dictionary<Guid, byte[]> GeneralPluginsSettings { get; set; } = new Dictionary<Guid, byte[]>();

        /// <summary>The edition of the product the system runs as.</summary>
        public ProductEditions ProductEdition { get; set; }

        /// <summary>Lets the group configure the channel.</summary>
        public void AllowChannelToConfigure(Guid channelId, UserGroup group)
        {
            ChannelBindings bindings;
            if (ChannelsBindings.TryGetValue(channelId, out bindings))
            {
                bindings.ConfigureForbiddenGroups.Remove(group.Id);
            }
        }

        /// <summary>Lets the group watch the channel live.</summary>
        public void AllowRTchannel(Guid channelId, UserGroup group)
        {
            ChannelBindings bindings;
            if (ChannelsBindings.TryGetValue(channelId, out bindings))
            {
                bindings.RealTimeForbiddenGroups.Remove(group.Id);
            }
        }

        /// <summary>Lets the group watch the channel's archive.</summary>
        public void AllowArchiveChannel(Guid channelId, UserGroup group)
        {
            ChannelBindings bindings;
            if (ChannelsBindings.TryGetValue(channelId, out bindings))
            {
                bindings.ArchiveForbiddenGroups.Remove(group.Id);
            }
        }

        /// <summary>Forbids the group to configure the channel.</summary>
        public void ForbidChannelToConfigure(Guid channelId, UserGroup group)
        {
            Forbid(GetOrAddBindings(channelId).ConfigureForbiddenGroups, group);
        }

        /// <summary>Forbids the group to watch the channel live.</summary>
        public void ForbidRTchannel(Guid channelId, UserGroup group)
        {
            Forbid(GetOrAddBindings(channelId).RealTimeForbiddenGroups, group);
        }

        /// <summary>Forbids the group to watch the channel's archive.</summary>
        public void ForbidArchiveChannel(Guid channelId, UserGroup group)
        {
            Forbid(GetOrAddBindings(channelId).ArchiveForbiddenGroups, group);
        }

        public bool IsGrantedRtForGroup(UserGroup group, Guid channelId)
        {
            return !TryGetBindings(channelId).IsRealTimeForbidden(group);
        }

        public bool IsGrantedArchiveForGroup(UserGroup group, Guid channelId)
        {
            return !TryGetBindings(channelId).IsArchiveForbidden(group);
        }

        public bool IsGrantedConfigureForGroup(UserGroup group, Guid channelId)
        {
            return !TryGetBindings(channelId).IsConfigureForbidden(group);
        }

        private ChannelBindings GetOrAddBindings(Guid channelId)
        {
            if (!ChannelsBindings.TryGetValue(channelId, out ChannelBindings bindings))
            {
                bindings = new ChannelBindings();
                ChannelsBindings.Add(channelId, bindings);
            }
            return bindings;
        }

        private static void Forbid(List<Guid> forbiddenGroups, UserGroup group)
        {
            if (!forbiddenGroups.Contains(group.Id))
            {
                forbiddenGroups.Add(group.Id);
            }
        }

        /// <summary>Lets the group use the server.</summary>
        public void AllowServer(Guid groupId, Guid serverId)
        {
            UserGroup group = UserGroups.FirstOrDefault(g => g.Id == groupId);
            if (group != null)
            {
                group.ForbiddenServers.Remove(serverId);
            }
        }

        public void SetChannelsConfig(ChannelsConfig channelsConfig)
        {
            ChannelsConfig = channelsConfig;
        }

        public bool HasServer(Guid serverId)
        {
            return GetServer(serverId) != null;
        }

        public SecServer GetServer(Guid serverId)
        {
            return Servers.FirstOrDefault(server => server.Id == serverId);
        }

        /// <summary>The server with the address, or null.</summary>
        public SecServer GetServer(string host, int port)
        {
            return Servers.FirstOrDefault(server => string.Equals(server.Ip, host, StringComparison.OrdinalIgnoreCase) && server.Port == port);
        }

        public void AddServer(SecServer server)
        {
            Servers.Add(server);
        }

        public void AddUser(User user)
        {
            Users.Add(user);
        }

        public void AddMap(SecMap map)
        {
            SecMaps.Add(map);
        }

        /// <summary>The maps the group may see.</summary>
        public List<SecMap> GetUsersGroupSecMaps(Guid groupId)
        {
            UserGroup group = UserGroups.FirstOrDefault(g => g.Id == groupId);
            if (group == null)
            {
                return new List<SecMap>();
            }
            return SecMaps.Where(map => group.AllowedSecMaps.Contains(map.Id)).ToList();
        }

        /// <summary>A deep copy: nothing of the copy is shared with this config.</summary>
        public CommonConfig Clone()
        {
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
            return JsonConvert.DeserializeObject<CommonConfig>(JsonConvert.SerializeObject(this, settings), settings);
        }

        /// <summary>The log of config checks and fixes.</summary>
        public static readonly IMcLogger CommonConfigLogger = LoggerFactory.GetLogger("CommonConfig");

        /// <summary>The revision of the config; each save to the storage gives a new one.</summary>
        public Guid RevId { get; set; }

        /// <summary>How many times the config was saved to the storage.</summary>
        public int RevNum { get; set; }

        /// <summary>The revision this one was saved over.</summary>
        public Guid PrevRevId { get; set; }

        /// <summary>The last revision whose changes need the clients to reconnect.</summary>
        public Guid CriticalRevId { get; set; }

        /// <summary>A deep copy (Clone under the name its callers use).</summary>
        public CommonConfig GetDeepCopy()
        {
            return Clone();
        }

        /// <summary>Recomputes the settings hash of every channel.</summary>
        public void UpdateHashStringsOfAllChannels()
        {
            foreach (SecChannel channel in ChannelsConfig.SecChannels)
            {
                channel.UpdateHashString();
            }
        }

        /// <summary>When the config was last saved to the storage.</summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>TimeStamp in local time, written as the current culture writes times.</summary>
        [JsonIgnore]
        public string LocalTimeInCurrentCulture => TimeStamp.ToLocalTime().ToString(System.Globalization.CultureInfo.CurrentCulture);

        public List<SecMapsSwitcher> SecMapsSwitchers { get; set; } = new List<SecMapsSwitcher>();

        /// <summary>The serialized settings of each plug-in, by plug-in id.</summary>
        public Dictionary<Guid, byte[]> PluginSettings { get; set; } = new Dictionary<Guid, byte[]>();

        public bool OnlySecureConnectionsAllowedForInternalClients { get; set; }

        public int ServersCount
        {
            get { return Servers.Count; }
        }

        public int UserGroupsCount
        {
            get { return UserGroups.Count; }
        }

        /// <summary>The channel's bindings; empty bindings when the channel has none yet.</summary>
        public ChannelBindings TryGetBindings(Guid channelId)
        {
            ChannelBindings bindings;
            return ChannelsBindings.TryGetValue(channelId, out bindings) ? bindings : new ChannelBindings();
        }

        /// <summary>
        /// Brings the bindings in line with the channels tree after it changed: every channel gets an
        /// (empty) bindings entry, the entries of channels no longer in the tree go.
        /// </summary>
        /// <param name="changedBy">The user group that changed the tree (null: the program itself).</param>
        public void NotifyChannelsConfigChanged(UserGroup changedBy = null)
        {
            var channelIds = new HashSet<Guid>(ChannelsConfig.SecChannels.Select(channel => channel.Id));
            foreach (Guid channelId in channelIds.Where(id => !ChannelsBindings.ContainsKey(id)).ToList())
            {
                ChannelsBindings.Add(channelId, new ChannelBindings());
            }

            foreach (Guid channelId in ChannelsBindings.Keys.Where(id => !channelIds.Contains(id)).ToList())
            {
                ChannelsBindings.Remove(channelId);
            }
        }

        /// <summary>
        /// Gives a channel made by an older version (read from a file) what today's device settings
        /// need: settings for every stream and an external ports table.
        /// </summary>
        public static void CheckAndUpgradeIpDeviceConfig(SecChannel channel)
        {
            foreach (StreamTypes streamType in Enum.GetValues(typeof(StreamTypes)))
            {
                if (!channel.StreamsSettings.ContainsKey(streamType))
                {
                    channel.StreamsSettings[streamType] = new CameraStreamSettings();
                }
            }

            if (channel.ExternalNetworkPorts == null)
            {
                channel.ExternalNetworkPorts = new Dictionary<int, Gardalor.RealTimeFrameProviding.ExternalNetworkPortInfo>();
            }
        }

        public bool UserGroupHasSecMap(Guid userGroupId, SecMap secMap)
        {
            UserGroup group = UserGroups.FirstOrDefault(g => g.Id == userGroupId);
            return group != null && group.AllowedSecMaps.Contains(secMap.Id);
        }

        public void AllowSecMap(Guid userGroupId, SecMap secMap)
        {
            UserGroup group = UserGroups.FirstOrDefault(g => g.Id == userGroupId);
            if (group != null && !group.AllowedSecMaps.Contains(secMap.Id))
            {
                group.AllowedSecMaps.Add(secMap.Id);
            }
        }

        public void ForbidSecMap(Guid userGroupId, SecMap secMap)
        {
            UserGroups.FirstOrDefault(g => g.Id == userGroupId)?.AllowedSecMaps.Remove(secMap.Id);
        }

        public void AddMapSwitcher(SecMapsSwitcher secMapsSwitcher)
        {
            SecMapsSwitchers.Add(secMapsSwitcher);
        }

        public void RemoveMapSwitcher(SecMapsSwitcher secMapsSwitcher)
        {
            SecMapsSwitchers.Remove(secMapsSwitcher);
        }

        /// <summary>Removes the map, its place in every channel's bindings and every group's right to it.</summary>
        public void RemoveMap(SecMap secMap)
        {
            SecMaps.Remove(secMap);
            foreach (ChannelBindings bindings in ChannelsBindings.Values)
            {
                bindings.SecMapIndexes.Remove(secMap.Id);
            }
            foreach (UserGroup group in UserGroups)
            {
                group.AllowedSecMaps.Remove(secMap.Id);
            }
        }

        /// <summary>Puts the channel at the index (its cell) of the map.</summary>
        public void BindChannelToMap(Guid channelId, SecMap secMap, int index)
        {
            GetOrAddBindings(channelId).SecMapIndexes[secMap.Id] = index;
        }

        public void UnbindChannelFromMap(Guid channelId, SecMap secMap)
        {
            ChannelBindings bindings;
            if (ChannelsBindings.TryGetValue(channelId, out bindings))
            {
                bindings.SecMapIndexes.Remove(secMap.Id);
            }
        }

        public User GetUserById(Guid userId)
        {
            return Users.FirstOrDefault(user => user.Id == userId);
        }

        /// <summary>The user the credentials name (user name and password hash); null when none matches.</summary>
        public User FindUserByAuthInfo(AuthInfo authInfo)
        {
            return Users.FirstOrDefault(user => user.Name == authInfo.UserName
                && string.Equals(user.PassHash ?? string.Empty, authInfo.Password ?? string.Empty, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Checks that the config hangs together: every user has a group and no id is used twice among
        /// servers, users and channels. A user without a group is given an empty one; a repeated id
        /// can't be fixed and throws.
        /// </summary>
        public void CheckConfigIntegrityAndFixIfCan()
        {
            foreach (User user in Users.Where(user => user.Group == null))
            {
                CommonConfigLogger.LogInfo("User " + user.Name + " had no group; an empty group is given.");
                user.Group = new UserGroup();
            }
            CheckIdsAreUnique(Servers.Select(server => server.Id), "server");
            CheckIdsAreUnique(Users.Select(user => user.Id), "user");
            CheckIdsAreUnique(ChannelsConfig.SecChannels.Select(channel => channel.Id), "channel");
        }

        private static void CheckIdsAreUnique(IEnumerable<Guid> ids, string kind)
        {
            Guid repeated = ids.GroupBy(id => id).Where(group => group.Count() > 1).Select(group => group.Key).FirstOrDefault();
            if (repeated != Guid.Empty)
            {
                throw new InvalidOperationException("The config has more than one " + kind + " with id " + repeated + ".");
            }
        }

        /// <summary>The account servers of one system use with each other.</summary>
        public string SuperUser { get; set; }

        public string SuperPass { get; set; }

        public ArchiveServiceSettings ArchiveServiceSettings { get; set; } = new ArchiveServiceSettings();

        public MonitoringInfo MonitoringInfo { get; set; } = new MonitoringInfo();
    

        /// <summary>The ranges of multicast group addresses ("224.2.2.1-224.2.250.250") channels are sent to.</summary>
        public List<string> MulticastGroupIntervals { get; set; } = new List<string>();

        /// <summary>The server after the given one in the servers list, the first after the last.</summary>
        public SecServer ServerNextFrom(SecServer server)
        {
            int index = Servers.IndexOf(server);
            return Servers[(index + 1) % Servers.Count];
        }

        /// <summary>How standby servers take over (e-mail when one does).</summary>
        public ServersReservingSettings ServersReservingSettings { get; set; } = new ServersReservingSettings();

        /// <summary>Remembers the server a moved channel was bound to before (the servers hand its archive over).</summary>
        public void SavePreviousServerForChannel(Guid channelId, Guid previousServerId)
        {
            ChannelsBindings[channelId].PreviousServerId = previousServerId;
        }

        /// <summary>
        /// Keeps the bindings in step with the config before it is saved: bindings of channels the
        /// config no longer has are dropped, and roles held by servers it no longer has are cleared.
        /// </summary>
        public void CheckChannelBindingsInConfig()
        {
            foreach (var channelId in ChannelsBindings.Keys.Where(id => !ChannelsConfig.HasSecChannel(id)).ToList())
            {
                ChannelsBindings.Remove(channelId);
            }
            var serverIds = new HashSet<Guid>(Servers.Select(server => server.Id));
            foreach (var bindings in ChannelsBindings.Values)
            {
                if (!serverIds.Contains(bindings.ServerId)) bindings.ServerId = Guid.Empty;
                if (!serverIds.Contains(bindings.ReservedServerId)) bindings.ReservedServerId = Guid.Empty;
                if (!serverIds.Contains(bindings.VideoAnalyticsServerId)) bindings.VideoAnalyticsServerId = Guid.Empty;
                if (!serverIds.Contains(bindings.ReplicationServerId)) bindings.ReplicationServerId = Guid.Empty;
            }
        }

        /// <summary>The channels bound to the server as their main server.</summary>
        public List<SecChannel> GetServerChannels(Guid serverId)
        {
            return GetChannelsBoundBy(bindings => bindings.ServerId == serverId);
        }

        /// <summary>The channels the server stands by for.</summary>
        public List<SecChannel> GetServerReservedChannels(Guid serverId)
        {
            return GetChannelsBoundBy(bindings => bindings.ReservedServerId == serverId);
        }

        public List<SecChannel> GetServerVideoAnalyticsChannels(Guid serverId)
        {
            return GetChannelsBoundBy(bindings => bindings.VideoAnalyticsServerId == serverId);
        }

        public List<SecChannel> GetReplicationChannels(Guid serverId)
        {
            return GetChannelsBoundBy(bindings => bindings.ReplicationServerId == serverId);
        }

        /// <summary>The server that stands by for the channel, or null.</summary>
        public SecServer GetReservingServerByChannel(Guid channelId)
        {
            ChannelBindings bindings;
            return ChannelsBindings.TryGetValue(channelId, out bindings) ? GetServer(bindings.ReservedServerId) : null;
        }

        public SecServer GetReplicationServerByChannel(Guid channelId)
        {
            ChannelBindings bindings;
            return ChannelsBindings.TryGetValue(channelId, out bindings) ? GetServer(bindings.ReplicationServerId) : null;
        }

        public SecServer GetVideoAnalyticsServerByChannel(Guid channelId)
        {
            ChannelBindings bindings;
            return ChannelsBindings.TryGetValue(channelId, out bindings) ? GetServer(bindings.VideoAnalyticsServerId) : null;
        }

        /// <summary>The face detector channels of the server, which it keeps when it leaves the system.</summary>
        public List<Guid> GetChannelsWithFaceOnDetachedServer(SecServer server)
        {
            return GetServerChannels(server.Id).Where(channel => channel.IsFaceDetectorEnabled).Select(channel => channel.Id).ToList();
        }

        /// <summary>True when the server's own licence covers its face detector channels once it leaves the system.</summary>
        public bool IsConfigApplicableOnDetachedServer(SecServer server)
        {
            return GetChannelsWithFaceOnDetachedServer(server).Count <= server.LicParams.MaxFaceDetectorChannels;
        }

        /// <summary>The face detector channels the rest of the system keeps when the server leaves it.</summary>
        public List<Guid> GetChannelsWithFaceWithoutOneServer(SecServer server)
        {
            var detachedChannels = GetServerChannels(server.Id).Select(channel => channel.Id).ToList();
            return ChannelsConfig.SecChannels.Where(channel => channel.IsFaceDetectorEnabled && !detachedChannels.Contains(channel.Id))
                .Select(channel => channel.Id).ToList();
        }

        /// <summary>True when the other servers' licences cover the face detector channels left to them.</summary>
        public bool IsConfigApplicableWithoutDetachedServer(SecServer server)
        {
            var licensedChannels = Servers.Where(other => other.Id != server.Id).Sum(other => other.LicParams.MaxFaceDetectorChannels);
            return GetChannelsWithFaceWithoutOneServer(server).Count <= licensedChannels;
        }

        private List<SecChannel> GetChannelsBoundBy(Func<ChannelBindings, bool> isBound)
        {
            return ChannelsConfig.SecChannels
                .Where(channel => ChannelsBindings.ContainsKey(channel.Id) && isBound(ChannelsBindings[channel.Id]))
                .ToList();
        }

        /// <summary>The server the channel is bound to, or null.</summary>
        public SecServer GetServerByChannel(Guid channelId)
        {
            ChannelBindings bindings;
            return ChannelsBindings.TryGetValue(channelId, out bindings) ? GetServer(bindings.ServerId) : null;
        }

        /// <summary>The zones the channel's settings of the video analyst hold (empty when its client isn't loaded).</summary>
        public List<Analysis.VideoAnalystZone> GetVideoAnalystZones(Guid channelId, Guid analystId)
        {
            var client = CreateAnalystClient(analystId);
            PluginSettings settings = new PluginsConfigReader(new ConfigReader(this)).GetFullPluginSettingsForChannel(analystId, channelId);
            return client == null || settings.channelSpecificSettings == null
                ? new List<Analysis.VideoAnalystZone>()
                : client.GetZones(settings.channelSpecificSettings);
        }

        /// <summary>The zones the video analyst keeps in its general settings, for all channels (empty for an analyst without them).</summary>
        public List<Analysis.VideoAnalystZone> GetVideoAnalystGeneralZones(Guid channelId, Guid analystId)
        {
            var client = CreateAnalystClient(analystId) as Analysis.IGeneralZonesAnalyst;
            PluginSettings settings = new PluginsConfigReader(new ConfigReader(this)).GetFullPluginSettingsForChannel(analystId, channelId);
            return client == null || settings.generalSettings == null
                ? new List<Analysis.VideoAnalystZone>()
                : client.GetGeneralZones(settings.generalSettings);
        }

        private static Analysis.IVideoAnalystClient CreateAnalystClient(Guid analystId)
        {
            AnalyticModule module;
            return AnalyticModulesRegistry.GetInstance().ModulesById.TryGetValue(analystId, out module) && module.ClientType != null
                ? Activator.CreateInstance(module.ClientType) as Analysis.IVideoAnalystClient
                : null;
        }

        /// <summary>Gives the plug-in settings reader this config.</summary>
        private class ConfigReader : ICommonConfigReader
        {
            private readonly CommonConfig _config;

            public ConfigReader(CommonConfig config)
            {
                _config = config;
            }

            public CommonConfig GetCommonConfig()
            {
                return _config;
            }

            public event Action ConfigOnServerChanged
            {
                add { }
                remove { }
            }
        }

        public void BindChannelToServer(Guid channelId, Guid serverId)
        {
            ChannelsBindings[channelId].ServerId = serverId;
        }

        public void UnbindChannelFromServer(Guid channelId)
        {
            ChannelsBindings[channelId].ServerId = Guid.Empty;
        }

        public void BindChannelToReservedServer(Guid channelId, Guid serverId)
        {
            ChannelsBindings[channelId].ReservingServerId = serverId;
        }

        public void UnbindChannelFromReservedServer(Guid channelId)
        {
            ChannelsBindings[channelId].ReservingServerId = Guid.Empty;
        }

        public void BindChannelToVideoAnalyticsServer(Guid channelId, Guid serverId)
        {
            ChannelsBindings[channelId].VideoAnalyticsServerId = serverId;
        }

        public void UnbindChannelFromVideoAnalyticsServer(Guid channelId)
        {
            ChannelsBindings[channelId].VideoAnalyticsServerId = Guid.Empty;
        }

        public void BindChannelToReplicationServer(Guid channelId, Guid serverId)
        {
            ChannelsBindings[channelId].ReplicationServerId = serverId;
        }

        public void UnbindChannelFromReplicationServer(Guid channelId)
        {
            ChannelsBindings[channelId].ReplicationServerId = Guid.Empty;
        }

        /// <summary>The system's link to the bot service.</summary>
        public Gardalor.MessengerBotIntegrationDTO.BotServiceSettings BotServiceSettings { get; set; } = new Gardalor.MessengerBotIntegrationDTO.BotServiceSettings();

        /// <summary>True while the system is signed in to the bot service (integration on and a system token given).</summary>
        public bool IsBotServiceIntegrationActive()
        {
            return !BotServiceSettings.IsBotServiceIntegrationDisabled && BotServiceSettings.SystemToken != Guid.Empty;
        }

        /// <summary>True when the system has a plan besides the root entry (Plans[0]).</summary>
        public bool PlansExist()
        {
            return Plans.Count > 1;
        }

        public UserGroup GetGroupById(Guid groupId)
        {
            return UserGroups.FirstOrDefault(group => group.Id == groupId);
        }

        public void AddUserGroup(UserGroup group)
        {
            UserGroups.Add(group);
        }

        /// <summary>Removes the group only; its users are removed by the caller.</summary>
        public void RemoveUserGroup(UserGroup group)
        {
            UserGroups.Remove(group);
        }

        public bool UserGroupHasUsers(UserGroup group)
        {
            return Users.Any(user => user.Group != null && user.Group.Id == group.Id);
        }

        public void RemoveUser(User user)
        {
            Users.Remove(user);
        }

        public bool UserGroupHasSecServer(Guid groupId, Guid serverId)
        {
            UserGroup group = GetGroupById(groupId);
            return group != null && !group.ForbiddenServers.Contains(serverId);
        }

        public void ForbidServer(Guid groupId, Guid serverId)
        {
            UserGroup group = GetGroupById(groupId);
            if (group != null && !group.ForbiddenServers.Contains(serverId))
            {
                group.ForbiddenServers.Add(serverId);
            }
        }
    }
}
