/*
 * Validates the shared configuration before it is applied, then applies it and opens server or
 * channel check dialogs. Initialize reserves multicast groups, then runs CheckErrorsAndWarnings on
 * a pool thread; every rule reports through AddError or AddWarning, which fill the results list
 * and bump two counters. Some checks also change the configuration: they bind channels, sync
 * stream types, drop duplicate analysts and out-of-range map slots, and set the system edition.
 * The apply button is enabled only when the error counter is zero. bApplyConfig_Click refuses to
 * run otherwise, so the checks must finish before the configuration is applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Gardalor;
using Gardalor.GUI;
using Gardalor.Util;
using Gardalor.Config;
using Gardalor.Scenario;
using Gardalor.Scenario.GUI;
using GUISDK.Helpers;
using Gardalor.Tour;
using Localization.Strings;
using Common;
using Gardalor.Camera;
using Gardalor.Analysis.TrackerNS;
using System.Threading.Tasks;
using System.Reflection;
using Localization;
using HeatMaps.Logic;
using Configurator.ConfigStorage;
using Configurator.Checks;
using Configurator.BL;
using GeneralEditorStrings = Localization.Strings.Configurator.GeneralEditor;
using ServersConfigEditorStrings = Localization.Strings.Configurator.ServersConfigEditor;
using BrirarelStatusInfoStrings = Localization.Strings.BrirarelStatusInfo.MainWindow;

namespace Configurator
{
	/// <summary>
	/// Interaction logic for GeneralEditor.xaml
	/// </summary>
	public partial class GeneralEditor : UserControl
	{
		/// <summary>
		/// Holder whose CommonConfig every check reads and changes; it is null until Initialize
		/// runs, so members that reach CommonConfig need Initialize first.
		/// </summary>
		private CommonConfigHolder _configHolder;
		/// <summary>
		/// Group of the current user. It decides whether channels are auto-bound and whether the
		/// camera licence total is checked.
		/// </summary>
		private UserGroup _userGroup;

		/// <summary>
		/// Shortcut to the holder's current configuration, read on each access rather than cached,
		/// so it follows whatever the holder holds.
		/// </summary>
		private CommonConfig CommonConfig { get { return _configHolder.CommonConfig; } }

        /// <summary>
        /// Number of errors added since the last Initialize. Any value above zero blocks applying.
        /// </summary>
        private int _errorCnt;
        /// <summary>
        /// Number of warnings added since the last Initialize. It is shown to the user only and
        /// never blocks applying.
        /// </summary>
        private int _warnCnt;
        /// <summary>
        /// Set only by the overload that takes server info; the parameterless constructor leaves it
        /// null. It is passed on unchanged to the apply logic and the applied-notice helper.
        /// </summary>
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        /// <summary>
        /// Feature switches taken from ConfiguratorMain when the control is built; they affect
        /// auto-binding on a single server and the PTZ warning.
        /// </summary>
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;

        /// <summary>
        /// Builds the control and hides the two check buttons when ConfiguratorMain reports a
        /// reduced version.
        /// </summary>
        public GeneralEditor()
        {
            InitializeComponent();

            if (!ConfiguratorMain.IsFullVersion)
            {
                BCheckChannels.Visibility = Visibility.Collapsed;
                BCheckServers.Visibility = Visibility.Collapsed;
            }
            _disabledFeaturesInfo = ConfiguratorMain.DisabledFeaturesInfo;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the button visibility and feature info
        /// are set before the server info is stored.
        /// </summary>
        public GeneralEditor(ConfiguratorServerInfo configuratorServerInfo) : this()
        {
            _configuratorServerInfo = configuratorServerInfo;
        }

	    /// <summary>
	    /// Lets code outside the control trigger the apply step; the handler ignores its sender and
	    /// args, so passing nulls is harmless.
	    /// </summary>
	    public void ApplyConfig()
	    {
	        bApplyConfig_Click(null, null);
	    }

		/// <summary>
		/// Adds a black line at the end of the results list and counts it. The list is only touched
		/// inside GUIcommon.InvokeIfRequired, because callers run on the Task.Run thread.
		/// </summary>
		private void AddWarning(string info)
	    {
            GUIcommon.InvokeIfRequired(() =>
            {
                var itemText = string.Format("{0} {1}", GeneralEditorStrings.WarningMessageStart, info);
                var lbi = new ListBoxItem();
                var tb = new TextBlock()
                {
                    Text = itemText,
                    TextWrapping = TextWrapping.Wrap,
                    Foreground = Brushes.Black,
                    Margin = new Thickness(2),
                };
                lbi.Content = tb;
                LbCheckResults.Items.Add(lbi);
            });

            // The counter is raised on the calling thread, outside the UI callback. Initialize
            // reads it only after the awaited check task ends.
            _warnCnt++;
		}

        /// <summary>
        /// Adds a red line at the top of the list and counts it. Errors go in at index 0, so they
        /// stay above all warnings, with the newest error first.
        /// </summary>
        private void AddError(string info)
        {
            GUIcommon.InvokeIfRequired(() =>
            {
                var itemText = string.Format("{0} {1}", GeneralEditorStrings.ErrorMessageStart, info);
                var lbi = new ListBoxItem();
                var tb = new TextBlock()
                {
                    Text = itemText,
                    TextWrapping = TextWrapping.Wrap,
                    Foreground = Brushes.Red,
                    Margin = new Thickness(2),
                };
                lbi.Content = tb;
                LbCheckResults.Items.Insert(0,lbi);
            });

            _errorCnt++;
        }

        /// <summary>
        /// Entry point for a fresh check pass. It is async void, so callers cannot await it, and
        /// the apply button stays disabled until the pass completes. The steps run in a set order:
        /// reset counters and list, fix multicast groups, run the checks, then enable apply only if
        /// no error was counted.
        /// </summary>
        public async void Initialize(CommonConfigHolder configHolder, UserGroup userGroup)
        {
            GridLoading.Visibility = Visibility.Visible;
            BApplyConfig.IsEnabled = false;
            _configHolder = configHolder;
            _userGroup = userGroup;
            DataContext = configHolder.CommonConfig;
            // A TimeStamp of default(DateTime) means the configuration has never been applied, so
            // the label shows that text instead of a time.
            if (CommonConfig.TimeStamp == default(DateTime))
            {
                LApplyTime.Content = GeneralEditorStrings.ConfigWasntAppliedEarly;
            }

            _errorCnt = 0;
            _warnCnt = 0;

            LbCheckResults.Items.Clear();

            // Runs on the UI thread before the checks, so the multicast duplicate and
            // missing-group checks see the groups assigned here.
            SetChannelsMulticastGroups();
            
            await CheckErrorsAndWarningsAsync();

            // The button is enabled only at zero errors; warnings alone never block applying.
            BApplyConfig.IsEnabled = (_errorCnt == 0);
            LErrorsNum.Content = _errorCnt;
            LWarningsNum.Content = _warnCnt;
            GridLoading.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Replaces the allowed multicast intervals with one fixed range. It registers each
        /// multicast-enabled channel's group that the validator accepts. For a channel it does not
        /// accept, it asks for a fresh group. When no group can be handed out, the channel keeps
        /// its old value, and the later checks report it.
        /// </summary>
        private void SetChannelsMulticastGroups()
        {
            var multicastGroupIntervals = new List<string> {"224.2.2.1-224.2.250.250"};
            CommonConfig.MulticastGroupIntervals = multicastGroupIntervals;

            var validatorMulticastGroups = new ValidatorMulticastGroups(CommonConfig.MulticastGroupIntervals);

            var multicastChannels = 
                CommonConfig.ChannelsConfig.SecChannels.Where(x => x.MulticastEnabled).ToList();

            foreach (var ch in multicastChannels)
            {
                // Accepted groups are added to the validator, so that groups handed out later for
                // other channels are picked with them already taken.
                if (validatorMulticastGroups.IsCorrectIntervals(ch.MulticastGroup))
                {
                    validatorMulticastGroups.Add(ch.MulticastGroup);
                    continue;
                }

                var newMulticastGroup = string.Empty;
                if (!validatorMulticastGroups.DistributeOneMulticastGroup(ref newMulticastGroup)) continue;
                ch.MulticastGroup = newMulticastGroup;
            }
        }

        /// <summary>
        /// Moves the whole check pass onto the thread pool so the UI stays responsive; the returned
        /// task is what Initialize awaits.
        /// </summary>
        private Task CheckErrorsAndWarningsAsync()
        {
            return Task.Run(() => CheckErrorsAndWarnings());
        }
        
        /// <summary>
        /// Runs every validation rule in one pass. The order matters because later steps use
        /// earlier results: bindings made here feed the binding checks, AnalyseStreamType is synced
        /// before the final stream check, and licence data must exist on every server before any
        /// limit is read.
        /// </summary>
        private void CheckErrorsAndWarnings()
        {
            // Проверка наличия лицензий на серверах
            var noLicenses = false;
            foreach (var server in CommonConfig.Servers)
            {
                if (server.LicParams == null)
                {
                    noLicenses = true;
                    AddError($"{server.Name} ({server.Ip}) : {BrirarelStatusInfoStrings.LicenseNotInstalled}");
                }
            }
            // Stops the pass when any server has no licence. Every later step can therefore read
            // LicParams on any server without a null check.
            if (noLicenses)
            {
                return;
            }

            // The empty-groups error does not stop the pass; the remaining checks still run.
            if (CommonConfig.UserGroups.Count() == 0)
                AddError(GeneralEditorStrings.NoGroupsFoundError);

            // Maps each valid group name to the number of extra copies seen so far, which gives
            // one duplicate error per name.
            var groupNamesMap = new Dictionary<string, int>();
            foreach (var group in CommonConfig.UserGroups)
            {
                if (string.IsNullOrWhiteSpace(group.Name))
                    AddError(GeneralEditorStrings.EmptyGroupNameFound);
                else if (!IsValidName(group.Name))
                    AddError(string.Format(GeneralEditorStrings.IncorrectGroupName, group.Name));
                else if (groupNamesMap.Keys.Contains(group.Name))
                {
                    // The post-increment returns 0 only on the first repeat. With three groups
                    // named "Ops": the first is added with 0, the second sees 0 and reports, the
                    // third sees 1 and stays silent.
                    if (groupNamesMap[group.Name]++ == 0)
                        AddError(string.Format(GeneralEditorStrings.GroupsDuplicatesFound, group.Name));
                }
                else
                    groupNamesMap.Add(group.Name, 0);
            }

            // Becomes true only for a non-external user whose group is an admin group. Without
            // one, an error is raised, since nobody could change the configuration afterwards.
            var isAdminFound = false;
            var errorShownForUsers = new List<string>();
            foreach (var user in CommonConfig.Users)
            {
                if (string.IsNullOrWhiteSpace(user.Name))
                    AddError(GeneralEditorStrings.EmptyUsernameFound);
                else if (!IsValidName(user.Name))
                    AddError(string.Format(GeneralEditorStrings.IncorrectUsername, user.Name));
                else if (CommonConfig.Users.Any(a => a.Name == user.Name && a.Id != user.Id && a.IsExternal == user.IsExternal)
                    && !errorShownForUsers.Contains(user.Name))
                {
                    AddError(string.Format(GeneralEditorStrings.UsersDuplicatesFound, user.Name));
                    errorShownForUsers.Add(user.Name);
                }

                // This group check runs even for users whose name failed above, so one user can
                // produce two errors.
                if (user.Group == null)
                    AddError(string.Format(GeneralEditorStrings.UserWithoutGroupFound, user.Name));
                else if (!user.IsExternal && user.Group.IsAdmin)
                    isAdminFound = true;
            }
            if (!isAdminFound)
                AddError(GeneralEditorStrings.NobodyCanChangeConfig);

            // No channels is only a warning, but no servers is an error.
            if (CommonConfig.ChannelsConfig.SecChannelsCount == 0)
                AddWarning(GeneralEditorStrings.ZeroChannelsCount);

            if (CommonConfig.ServersCount == 0)
                AddError(GeneralEditorStrings.ZeroServersCount);

            // Security objects with no channels are listed by name. Objects whose name is null are
            // filtered out before warning, so they cause no message.
            var objectsWithoutChannels = CommonConfig.ChannelsConfig.SecObjects
                                    .Where(secObject => secObject.ChannelsCount == 0)
                                    .Select(secObject => secObject.Name).ToList();

            if (objectsWithoutChannels.Any())
            {
                foreach (var delSecObj in objectsWithoutChannels.Where(delSecObj => delSecObj != null))
                {
                    AddWarning(string.Format(GeneralEditorStrings.EmptyObjectsWillRemove, delSecObj));
                }
            }

            // On a single server, every channel that ShouldBindChannelToServer allows is bound to
            // that server and unbound from reserved and replication servers. Enabled channels are
            // counted against the server's MaxCameras. With MaxCameras 4, the fifth enabled
            // channel raises the error and the loop stops before binding it or any later channel.
            // Disabled channels are bound without being counted.
            if (CommonConfig.ServersCount == 1)
            {
                var sigleServer = CommonConfig.Servers.First();
                var addedChannelsCount = 0;
                foreach (var chId in CommonConfig.ChannelsBindings.Keys)
                {
                    if (ShouldBindChannelToServer(chId))
                    {
                        if (!CommonConfig.ChannelsConfig.GetChannel(chId).IsDisabled)
                        {
                            addedChannelsCount++;
                            if (addedChannelsCount > sigleServer.LicParams.MaxCameras)
                            {
                                AddError(GeneralEditorStrings.ChannelsCountLimit);
                                break;
                            }
                        }
                        CommonConfig.BindChannelToServer(chId, sigleServer.Id);
                        CommonConfig.UnbindChannelFromReservedServer(chId);
                        CommonConfig.UnbindChannelFromReplicationServer(chId);
                    }
                }
            }
            // Auto-distribution runs only for users who may not configure servers, and only with
            // more than one server. Such users cannot bind channels by hand.
            if (!_userGroup.CanConfigureServers
                && CommonConfig.ServersCount > 1)
            {
                AutoBindChannels();
            }

            foreach (var secChannel in CommonConfig.ChannelsConfig.SecChannels)
            {
                try
                {
                    if (secChannel.IsDisabled) continue;
                    // Tests the VideoSplit bit of the channel's device type capabilities. An
                    // unknown DevTypeId throws, and the catch below skips only that channel.
                    var isSplit = ((MainDescription.Instance.DevTypes[secChannel.DevTypeId].Capabilities & (long)DeviceType.VideoSplit) != 0);
                    if (isSplit)
                    {
                        // For split devices, three cases give warnings. There is no alternative
                        // stream and additional streams are off. The main stream is analysed but
                        // nothing uses the analysis. Or the alternative stream is analysed while
                        // face detection, interactive search or an analyst uses it.
                        if (!(secChannel.UseAlternativeStream))
                        {
                            if (!GUISDK.Helpers.RequestChainForGardalorViUtils.UseAdditionalStreams())
                                AddWarning(string.Format(GeneralEditorStrings.NoAltStream, secChannel.Name));
                        }
                        else if (secChannel.AnalyseStreamType == StreamTypes.MainStream)
                        {
                            if (!(secChannel.IsInteractiveSearchEnabled || secChannel.IsFaceDetectorEnabled || secChannel.IsAttachedAnyAnalyst()))
                                AddWarning(string.Format(GeneralEditorStrings.WrongAnalyseMainStream, secChannel.Name));
                        }
                        else if (secChannel.IsInteractiveSearchEnabled || secChannel.IsFaceDetectorEnabled || secChannel.IsAttachedAnyAnalyst())
                            AddWarning(string.Format(GeneralEditorStrings.WrongAnalyseAltStream, secChannel.Name));
                    }
                    if (secChannel.IsAttachedAnyAnalyst()) //создан или не был создан ранее аналитик
                    {
                        // Analysis on a rotated stream gets a warning. Rotation is checked only
                        // for the stream type actually being analysed.
                        if ((secChannel.AnalyseStreamType == StreamTypes.MainStream && secChannel.MainStreamRotationMode != RotationModes.NoRotation) ||
                            (secChannel.AnalyseStreamType == StreamTypes.AlternativeStream && secChannel.AltStreamRotationMode != RotationModes.NoRotation))
                        {
                            AddWarning(string.Format(GeneralEditorStrings.RotationWarning, secChannel.Name));
                        }
                    }
                }
                catch (Exception exc)
                {
                    // The exception is handled and the loop moves on to the next channel, so one
                    // broken channel does not stop the checks on the others.
                    ExceptionHelper.HandleException(exc, "fdllgllfg;;fg");
                }
            }

            // Проверяем правильность настройки камер
            var channelsBindingMap = new Dictionary<Guid, List<Guid>>();

            // Maps a lowercased channel IP to the channel names at that address; entries with two
            // or more names cause a warning.
            var channelInAddressesMap = new Dictionary<string, List<string>>();
            // Maps a lowercased multicast group to the channel names using it; entries with two or
            // more names cause an error, since groups must be unique.
            var multicastGroupsMap = new Dictionary<string, List<string>>();

            // Multicast-enabled channels with no group are collected and reported together in one
            // error listing all their names.
            var channelsWithoutMulticastGroup = new List<SecChannel>();

            // Walks every bound or unbound channel in ChannelsBindings, so channels missing from
            // that dictionary skip these checks.
            foreach (var chId in CommonConfig.ChannelsBindings.Keys)
            {
                var chBinding = CommonConfig.ChannelsBindings[chId];
                var secChannel = CommonConfig.ChannelsConfig.GetChannel(chId);

                // одинаковые адреса камер
                if (StringHelper.CheckSpelledCharacters(secChannel.Name))
                    AddError(string.Format(GeneralEditorStrings.UncorrectChannelName, secChannel.Name));
                List<string> groupList;
                // The key is lowercased, so addresses that differ only in letter case count as the
                // same address.
                var keyForDictionary = secChannel.Ip.ToLower();
                if (!channelInAddressesMap.TryGetValue(keyForDictionary, out groupList))
                {
                    groupList = new List<string>();
                    channelInAddressesMap.Add(keyForDictionary, groupList);
                }
                // Multi-channel server entries still create the key but add no name, so they never
                // count toward a shared-address warning.
                if(!secChannel.IsMultiChannelServer)
                    groupList.Add(secChannel.Name);

                // одинаковые мультикаст-группы
                if (secChannel.MulticastEnabled)
                {
                    if (string.IsNullOrEmpty(secChannel.MulticastGroup))
                    {
                        channelsWithoutMulticastGroup.Add(secChannel);
                    }
                    else
                    {
                        List<string> groupNameList;
                        var keyForDictionaryMulticastGroups = secChannel.MulticastGroup.ToLower();
                        if (!multicastGroupsMap.TryGetValue(keyForDictionaryMulticastGroups, out groupNameList))
                        {
                            groupNameList = new List<string>();
                            multicastGroupsMap.Add(keyForDictionaryMulticastGroups, groupNameList);
                        }
                        groupNameList.Add(secChannel.Name);
                    }
                }


                // Disabled channels are exempt from the configured, bound and reserved-server
                // checks below.
                if(!secChannel.IsDisabled && !secChannel.IsConfigured)
                {
                    AddError(string.Format(GeneralEditorStrings.UncorrectConfiguredChannel, secChannel.Name));
                }

                if(chBinding.ServerId == Guid.Empty && !secChannel.IsDisabled)
                    AddError(String.Format(GeneralEditorStrings.UnbindedChannelFound, secChannel.Name));

                // The main server and the reserved server may not be the same; this is checked
                // only for enabled channels that have a main server.
                if (!secChannel.IsDisabled
                    && chBinding.ServerId != Guid.Empty
                    && chBinding.ServerId == chBinding.ReservedServerId)
                {
                    AddError(String.Format(GeneralEditorStrings.ChannelServersSettingsError, secChannel.Name));
                }

                if (!secChannel.IsDisabled
                    && chBinding.ServerId != Guid.Empty
                    && chBinding.ReplicationServerId != Guid.Empty)
                {
                    if (!channelsBindingMap.ContainsKey(chBinding.ServerId))
                        channelsBindingMap.Add(chBinding.ServerId, new List<Guid>());
                    if (!channelsBindingMap[chBinding.ServerId].Contains(chBinding.ReplicationServerId))
                        channelsBindingMap[chBinding.ServerId].Add(chBinding.ReplicationServerId);
                }

                // Recording on motion without the motion detector gets a warning, unless the sound
                // detector is enabled and sound is on, which can still trigger recording.
                if(secChannel.IsDisabled == false)
                {
                    // настройки записи видео
                    if(secChannel.ArchiveEnabled &&
                       secChannel.ArchiveMode == ChannelArchiveModes.OnMotion &&
                       secChannel.IsMotionDetectorEnabled == false)
                    {
                        if(!secChannel.SoundDetectorEnable || !secChannel.IsSoundOn)
                        {
                            AddWarning(string.Format(GeneralEditorStrings.ChannelRecordingSettingsError, secChannel.Name));
                        }
                    }
                    // настройки PTZ-камер
                    if (secChannel.IsPTZ && secChannel.IsProxyEnabled == false && !_disabledFeaturesInfo.IsJoystickControlEnabled())
                    {
                        AddWarning(string.Format(GeneralEditorStrings.PriorityPtzWarning, secChannel.Name));
                    }
                }

                // Channels without an alternative stream have their analysed stream forced to the
                // archive stream. This is a change to the configuration, and because of it these
                // channels always pass the final analysis and archive stream check.
                if (!secChannel.UseAlternativeStream)
                {
                    secChannel.AnalyseStreamType = secChannel.ArchiveStreamType;
                }
            }

            // Требования к количеству камер на серверах
            if (!_userGroup.CanConfigureServers)
            {
                var serversToBindWhich = GetServersWithoutReplication();
                var channelsToBind = GetUnbindedChannels();
                if (!CheckChannelsLicenseCount(serversToBindWhich, channelsToBind.Count))
                {
                    AddError(ServersConfigEditorStrings.ChannelsLimitsExceeded);
                }
            }
            // проверка камер с одинаковыми адресами и протоколом
            foreach (var locEl in channelInAddressesMap)
            {
                if (locEl.Value.Count <= 1)
                {
                    continue;
                }
                // errStr starts as null so the first name gets no leading separator; each later
                // name is preceded by ", ".
                string errStr = null;
                foreach (var name in locEl.Value)
                {
                    if (errStr != null)
                    {
                        errStr += ", ";
                    }
                    else
                    {
                        errStr = string.Empty;
                    }
                    errStr = errStr + "\"" + name + "\"";
                }
                AddWarning(string.Format(GeneralEditorStrings.ChannelsWithEqualAddrsFound, errStr, locEl.Key));
            }

            // Same list building as above, but a shared multicast group is an error rather than a
            // warning.
            foreach (var locEl in multicastGroupsMap)
            {
                if (locEl.Value.Count <= 1)
                {
                    continue;
                }
                string errStr = null;
                foreach (var name in locEl.Value)
                {
                    if (errStr != null)
                    {
                        errStr += ", ";
                    }
                    else
                    {
                        errStr = string.Empty;
                    }
                    errStr = errStr + "\"" + name + "\"";
                }
                AddError(string.Format(GeneralEditorStrings.ChannelsWithEqualMulticastGroupFound, errStr, locEl.Key));
            }
            
            if (channelsWithoutMulticastGroup.Count > 0)
            {
                var strNames = "";
                foreach (var ch in channelsWithoutMulticastGroup)
                {
                    if (!string.IsNullOrEmpty(strNames))
                        strNames += ", ";

                    strNames += "\"" + ch.Name + "\"";
                }
                AddError(string.Format(GeneralEditorStrings.ChannelsWithoutMulticastGroup, strNames));
            }

            // проверяем, подключен ли сервер к нескольким серверам-репликациям
            foreach (var locEl in channelsBindingMap)
            {
                if(locEl.Value.Count > 1)
                {
                    AddError(string.Format(GeneralEditorStrings.ReplicationBindingErrors, CommonConfig.GetServerName(locEl.Key)));
                }
            }

            // проверяем, не пустой ли сервер-реплика
            foreach (var secServer in CommonConfig.Servers)
            {
                if (secServer.IsReplicationServer)
                {
                    var repChannels = CommonConfig.GetReplicationChannels(secServer.Id);
                    if(repChannels == null || repChannels.Count < 1)
                        AddError(string.Format(GeneralEditorStrings.EmptyReplicationServer, CommonConfig.GetServerName(secServer.Id)));
                }
            }
            
            // проверки лицензий
            var isCorrectEditions = true;
            // Starts from the stored edition, which is kept as is when there are no servers.
            var systemEdition = CommonConfig.SystemEdition;

            if (CommonConfig.ServersCount > 0)
            {
                // The edition comes from the first server's licence. If that is Unlimited, and the
                // stored edition is CompactProfessional or Undefined, it becomes
                // CompactProfessional when any server has that licence.
                systemEdition = LicenseCheckHelper.DetermineSystemEdition(CommonConfig.Servers.First().LicParams);

                if (systemEdition == SystemEditions.Unlimited)
                {
                    if (CommonConfig.SystemEdition == SystemEditions.CompactProfessional
                        || CommonConfig.SystemEdition == SystemEditions.Undefined)
                    {
                        var isVolumeLicenseFound = CommonConfig.Servers.Any(server =>
                            LicenseCheckHelper.DetermineSystemEdition(server.LicParams) == SystemEditions.CompactProfessional);
                        if (isVolumeLicenseFound)
                        {
                            systemEdition = SystemEditions.CompactProfessional;
                        }
                    }
                }
                // Every server's licence edition must be compatible with the chosen edition. The
                // first mismatch adds one error and stops the loop.
                foreach (var secServer in CommonConfig.Servers)
                {
                    var serverLicenseEdition = LicenseCheckHelper.DetermineSystemEdition(secServer.LicParams);
                    if (!IsLicenseEditionsCompatible(systemEdition, serverLicenseEdition))
                    {
                        isCorrectEditions = false;
                        AddError(String.Format(GeneralEditorStrings.LicenceParamsError));
                        break;
                    }
                }
            }

            // The chosen edition is saved only when all servers are compatible; otherwise the
            // stored value stays unchanged.
            if (isCorrectEditions)
                CommonConfig.SystemEdition = systemEdition;

            // Per-server checks: licence limits, then every channel bound to this server as its
            // main server, then the map templates.
            foreach (var secServer in CommonConfig.Servers)
            {
                // Проверки на исчерпание лицензионных возможностей
                foreach (var error in LicenseCheckHelper.GetLicErrorsForServer(secServer.LicParams, CommonConfig, secServer.Id))
                {
                    AddError(error);
                }

                // проверки связок аналитиков и каналов 
                foreach (var chId in CommonConfig.ChannelsBindings.Keys)
                {
                    // Only channels whose main server is this server are checked here, so each
                    // channel is checked once, under its own server.
                    if (CommonConfig.ChannelsBindings[chId].ServerId != secServer.Id) continue;
                    var sChannel = CommonConfig.ChannelsConfig.GetChannel(chId);

                    // A registrator-only channel must not record, run the motion detector or carry
                    // any analysts.
                    if (!sChannel.IsDisabled && sChannel.IsOnlyRegistratorChannel)
                    {
                        if (sChannel.ArchiveEnabled || sChannel.IsMotionDetectorEnabled || sChannel.AttachedAnalysts.Count > 0)
                        {
                            AddError(String.Format(GeneralEditorStrings.IncorrectConfiguredRegistratorChannel,
                                        sChannel.Name));
                        }
                    }

                    if (!sChannel.IsDisabled
                        && sChannel.AttachedAnalysts != null)
                    {
                        var isFaceDetectorConfigured = false;
                        var isLicensePlateRecognitionConfigured = false;
                        var isTrackerAndPcntConfigured = false;

                        // Analyst ids seen so far on this channel; a repeated id goes into the
                        // duplicate list and skips the rule checks.
                        var existedAnalystGuids = new List<Guid>();
                        var duplicatedAnalyticsGuids = new List<Guid>();

                        foreach (var analystGuid in sChannel.AttachedAnalysts)
                        {
                            if (existedAnalystGuids.Contains(analystGuid))
                            {
                                duplicatedAnalyticsGuids.Add(analystGuid);
                                continue;
                            }
                            else
                            {
                                existedAnalystGuids.Add(analystGuid);
                            }

                            // Both of these ids set isFaceDetectorConfigured. Either one conflicts
                            // with the plate flag, or with the face flag already set by the other
                            // id.
                            if (analystGuid == new Guid("a202c213-5e53-4ba0-93a3-a761274bcba8") ||
                                analystGuid == new Guid("90CCBB3C-1394-4C55-AF89-C160679F05D0"))
                            {
                                if (isFaceDetectorConfigured || isLicensePlateRecognitionConfigured)
                                {
                                    AddError(String.Format(GeneralEditorStrings.IncorrectConfiguredFacesAndPlates,
                                        sChannel.Name));
                                }
                                else
                                    isFaceDetectorConfigured = true;
                            }

                            else if (analystGuid == new Guid("b102c212-4e53-3ba0-83a3-e761274bcba9"))
                            {
                                // The settings of this id are also checked for assigned values. It
                                // then conflicts with the face flag, or with the plate flag
                                // already set by the next id.
                                CheckLicensePlateRecognitionSettings(chId, analystGuid);
                                if (isFaceDetectorConfigured)
                                {
                                    AddError(String.Format(GeneralEditorStrings.IncorrectConfiguredFacesAndPlates,
                                    sChannel.Name));
                                }
                                else if (isLicensePlateRecognitionConfigured)
                                {
                                    AddError(String.Format(GeneralEditorStrings.IncorrectConfiguredPlates,
                                        sChannel.Name));
                                }
                                else
                                    isLicensePlateRecognitionConfigured = true;
                            }

                            else if (analystGuid == new Guid("5E779E1C-6AC9-4561-A004-1F4B11760B31"))
                            {
                                // Shares isLicensePlateRecognitionConfigured with the id above, so
                                // a channel may carry only one of the two.
                                if (isFaceDetectorConfigured)
                                {
                                    AddError(String.Format(GeneralEditorStrings.IncorrectConfiguredFacesAndPlates,
                                    sChannel.Name));
                                }
                                else if (isLicensePlateRecognitionConfigured)
                                {
                                    AddError(String.Format(GeneralEditorStrings.IncorrectConfiguredPlates,
                                        sChannel.Name));
                                }
                                else
                                    isLicensePlateRecognitionConfigured = true;
                            }

                            else if (analystGuid == new Guid("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"))
                            {
                                // This id and the next one share isTrackerAndPcntConfigured. Since
                                // exact duplicates were already skipped, the error here means the
                                // next id came first with no counting method set.
                                if (isTrackerAndPcntConfigured)
                                {
                                    AddError(String.Format(GeneralEditorStrings.IncorrectConfiguredTrackerAndPcnt,
                                    sChannel.Name));
                                }
                                isTrackerAndPcntConfigured = true;
                            }

                            else if (analystGuid == new Guid("3FD6A594-8795-44F9-B1E1-8D53112E518C"))
                            {
                                if (IsUsingDeprecatedPCSettings(sChannel))
                                {
                                    AddWarning(string.Format(GeneralEditorStrings.PeopleCountingUsingDeprecatedSettings, sChannel.Name));
                                }
                                var isDisabledTracker = false;
                                byte[] trackerSettingsBytes;
                                sChannel.AnalystsSettings.TryGetValue(analystGuid, out trackerSettingsBytes);
                                // The next id counts as having no tracker when its settings are
                                // missing or fail to deserialize. It also counts that way when
                                // there are no alerts, or the first alert's PCMethod is NoSet.
                                // Only in that case does it set the shared flag, or clash with a
                                // flag already set.
                                var settings = (ChannelSettings)SerializationHelper.TryDeserialize(trackerSettingsBytes);
                                if (settings == null || settings.Alerts == null || settings.Alerts.Count == 0 ||
                                    settings.Alerts[0].PCMethod == PeopleCountingMethod.NoSet)
                                {
                                    isDisabledTracker = true;
                                }

                                if (isTrackerAndPcntConfigured && isDisabledTracker)
                                {
                                    AddError(String.Format(GeneralEditorStrings.IncorrectConfiguredTrackerAndPcnt,
                                        sChannel.Name));
                                }
                                if (isDisabledTracker)
                                {
                                    isTrackerAndPcntConfigured = true;
                                }
                            }

                            else if (analystGuid == new Guid("65051ABD-6493-4078-A187-628A1E04FCEF"))
                            {
                                // This id requires the channel's perspective setting; without it
                                // an error is added.
                                if (!sChannel.PerspectiveEnable)
                                {
                                    AddError(String.Format(GeneralEditorStrings.CrowdCounterNoPerspective,
                                    sChannel.Name));
                                }
                            }

                            else if (analystGuid == new Guid("EDF48EE0-78B0-45C0-93A0-98E739996124"))
                            {
                                // An error is raised when the heat-map settings save data but no
                                // plan shows this camera with a visible field of view.
                                if (IsHeatMapChannelDoesNotAssosiatedWithPlan(chId))
                                {
                                    AddError(string.Format(GeneralEditorStrings.HeatMapAutoSaveError, sChannel.Name));
                                }
                            }

                            else if (analystGuid == new Guid("AFB97843-1E21-432D-92D7-B7A8E271B321"))
                            {
                                if (sChannel.IsInteractiveSearchEnabled)
                                {
                                    AddError(string.Format(GeneralEditorStrings.IndexatorAndQueueCounterErrorMessage, sChannel.Name));
                                }
                            }

                            else if (analystGuid == new Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B"))
                            {
                                // This id is reported as an error when the server's licence
                                // edition is Compact or Unlimited; other editions pass.
                                var serverEdition =
                                    LicenseCheckHelper.DetermineSystemEdition(secServer.LicParams);
                                if (serverEdition == SystemEditions.Compact)
                                {
                                    AddError(GeneralEditorStrings.PC3DMLLicense);
                                }
                                if (serverEdition == SystemEditions.Unlimited)
                                {
                                    AddError(GeneralEditorStrings.PC3DNVRLicense);
                                }
                            }
                        }
                        // remove duplications
                        foreach (var duplicatedAnalyticsGuid in duplicatedAnalyticsGuids)
                        {
                            if (sChannel != null && sChannel.AttachedAnalysts != null)
                            {
                                sChannel.AttachedAnalystsForEditing.Remove(duplicatedAnalyticsGuid);
                            }
                        }
                    }

                    // проверки плоских изображений
                    foreach (var secMap in CommonConfig.SecMaps)
                    {
                        // Removes a map slot from the channel's binding when its index is outside
                        // the grid's capacity. With capacity 4, indexes 0 to 3 stay and index 4 or
                        // above is removed. Maps the binding does not use are skipped.
                        var bind = CommonConfig.ChannelsBindings[chId];
                        var capacity = GridTypesHelper.TypeCapacity(secMap.GridType);

                        if (!bind.MapContainsSecMap(secMap) || bind.MapIndexBySecMap(secMap) < capacity)
                            continue;

                        bind.MapRemoveSecMap(secMap);
                    }

                    // проверки обработчиков событий камер
                    foreach (var eh in sChannel.EventHandlers)
                    {
                        foreach (var action in eh.Value)
                        {
                            foreach (ScenarioCondition condition in action.Conditions)
                            {
                                if (!condition.IsConfigured)
                                    AddError( String.Format(GeneralEditorStrings.ActionConditionError,
                                                MainDescription.Instance.ServerActionTypes[action.Action.GetType().GUID].GUIName,
                                                MainDescription.Instance.EventDescriptions[eh.Key].GUIName, sChannel.Name));
                            }
                            if (!action.Action.IsConfigurated)
                                AddError( String.Format(GeneralEditorStrings.UnconfiguredActionError,
                                            MainDescription.Instance.ServerActionTypes[action.Action.GetType().GUID].GUIName,
                                            MainDescription.Instance.EventDescriptions[eh.Key].GUIName, sChannel.Name));
                        }
                    }

                    // проверки туров камер
                    foreach (PtzTour tour in sChannel.PTZTours)
                    {
                        if(string.IsNullOrWhiteSpace(tour.Name))
                        {
                            AddError(String.Format(GeneralEditorStrings.EmptyTourNameError, sChannel.Name));
                        }
                        else if (!(tour.States.Any()))
                        {
                            AddWarning(String.Format(GeneralEditorStrings.UncofiguredTourFound, tour.Name, sChannel.Name));
                        }
                        else
                        {
                            foreach (PtzTourState tourState in tour.States)
                            {
                                if(tourState.PresetNum < 0)
                                {
                                    AddError(String.Format(GeneralEditorStrings.IncorrectTourPresetNum,
                                        tour.Name, sChannel.Name));
                                }
                                else if(tourState.StayingInterval <= 1)
                                {
                                    AddError(String.Format(GeneralEditorStrings.IncorrectTourStayingInterval,
                                        tourState.PresetNum, tour.Name, sChannel.Name));
                                }
                            }
                        }
                    }
                }

                // проверка шаблонов карт
                foreach (SecMapsSwitcher switcher in CommonConfig.SecMapsSwitchers)
                {
                    if (string.IsNullOrWhiteSpace(switcher.Name))
                    {
                        AddError(string.Format(GeneralEditorStrings.EmptyTemplateNameFound, switcher.Name));
                    }
                    else if (switcher.Maps.Count == 0)
                    {
                        AddError(String.Format(GeneralEditorStrings.EmptyTemplateError, switcher.Name));
                    }
                }
            }

            // Runs last, after the per-binding loop has synced AnalyseStreamType for channels
            // without an alternative stream.
            CheckStreamTypesForAnalyzeAndArchive();
        }

        /// <summary>
        /// Decides whether the single-server step may bind a channel. It returns true when licence
        /// distribution is enabled or the user is an admin. Otherwise it returns true only for
        /// channels that have no main server yet.
        /// </summary>
        private bool ShouldBindChannelToServer(Guid chId)
        {
            if (_disabledFeaturesInfo.IsLicenseDistributionEnabled())
            {
                return true;
            }
            if (_userGroup.IsAdmin)
            {
                return true;
            }
            if (CommonConfig.ChannelsBindings[chId].ServerId != Guid.Empty)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Spreads all unbound channels over the servers that are not replication servers.
        /// </summary>
        private void AutoBindChannels()
        {
            var serversToBindWhich = GetServersWithoutReplication();
            var channelsToBind = GetUnbindedChannels();
            AutoBindChannelsByUniformLicenseDistribution(serversToBindWhich, channelsToBind);
        }

        private List<SecServer> GetServersWithoutReplication()
        {
           return CommonConfig.Servers.Where(server => !server.IsReplicationServer).ToList();
        }

        /// <summary>
        /// Collects the channels whose binding has an empty main server id, in the order
        /// ChannelsBindings gives them.
        /// </summary>
        private List<SecChannel> GetUnbindedChannels()
        {
            var channelsToBind = new List<SecChannel>();
            foreach (var chBindPair in CommonConfig.ChannelsBindings)
            {
                var serverId = chBindPair.Value.ServerId;
                var secChannel = CommonConfig.ChannelsConfig.GetChannel(chBindPair.Key);
                if (serverId == Guid.Empty)
                {
                    channelsToBind.Add(secChannel);
                }
            }
            return channelsToBind;
        }
        

        /// <summary>
        /// Gives each server channelsPerServer channels, and the first servers get one extra each
        /// while any remainder is left. With 7 channels and 3 servers that is 2 each plus 1 left
        /// over, so the split is 3, 2, 2. ChannelBalancer then checks the split. Any error it
        /// returns is reported and nothing is bound. Otherwise every planned binding is written.
        /// </summary>
        private void AutoBindChannelsByUniformLicenseDistribution(List<SecServer> serversToBindWhich,
                                                                  List<SecChannel> channelsToBind)
        {
            // Returns silently when licences are short; the error for that case is added later by
            // the licence count check in CheckErrorsAndWarnings.
            if (!CheckChannelsLicenseCount(serversToBindWhich, channelsToBind.Count))
            {
                return; //но ошибка уже была выведена в соответствующей проверке
            }
            var channelsPerServer = channelsToBind.Count / serversToBindWhich.Count;
            var tailChannelsCount = channelsToBind.Count - channelsPerServer * serversToBindWhich.Count;

            var bindings = new Dictionary<SecServer,List<SecChannel>>();
            var curUnusedChannelNum = 0;
            foreach (var server in serversToBindWhich)
            {
                List<SecChannel> channelsToAdd = new List<SecChannel>();
                for (int i = 0; i < channelsPerServer; i++)
                {
                    channelsToAdd.Add(channelsToBind[curUnusedChannelNum++]);
                }
                if (tailChannelsCount > 0)
                {
                    channelsToAdd.Add(channelsToBind[curUnusedChannelNum++]);
                    tailChannelsCount--;
                }
                bindings.Add(server, channelsToAdd);
            }
            var channelBalancer = new ChannelBalancer(bindings, CommonConfig);
            var errors = channelBalancer.Balance();
            if (errors.Count > 0)
            {
                foreach (var error in errors)
                {
                    AddError(error);
                }
            }
            else
            {
                foreach (var server in bindings.Keys)
                {
                    foreach (var sChannel in bindings[server])
                    {
                        CommonConfig.BindChannelToServer(sChannel.Id, server.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Adds up each server's free camera slots, MaxCameras minus cameras already in use, and
        /// compares the total with the new channels. Servers with 10 and 8 slots and 6 and 8 used
        /// give 4 free, so 5 new channels fail and 4 pass.
        /// </summary>
        private bool CheckChannelsLicenseCount(List<SecServer> servers, int newChannelsCount)
        {
            var summaryFreeCount = 0;
            foreach (var server in servers)
            {
                var occupiedLicenses = LicenseCheckHelper.GetUsedLicParams(CommonConfig, server.Id);
                var occupiedCamerasCount = occupiedLicenses.MaxCameras;
                var currentFreeCount = server.LicParams.MaxCameras - occupiedCamerasCount;
                summaryFreeCount += currentFreeCount;
            }
            if (summaryFreeCount >= newChannelsCount)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A channel carrying any of these four analyst ids must analyse the same stream type it
        /// archives. One error is added per matching id, so two such ids on one channel give two
        /// errors.
        /// </summary>
        private void CheckStreamTypesForAnalyzeAndArchive()
        {
            List<Guid> list = new List<Guid>()
            {
                new Guid("a202c213-5e53-4ba0-93a3-a761274bcba8"),
                new Guid("90CCBB3C-1394-4C55-AF89-C160679F05D0"),
                new Guid("b102c212-4e53-3ba0-83a3-e761274bcba9"), 
                new Guid("5E779E1C-6AC9-4561-A004-1F4B11760B31"), 
            };

            foreach (var secChannel in CommonConfig.ChannelsConfig.SecChannels)
            {
                foreach (var guid in list)
                {
                    if (secChannel.AttachedAnalysts.Contains(guid) &&
                        secChannel.AnalyseStreamType != secChannel.ArchiveStreamType)
                    {
                        AddError(string.Format(GeneralEditorStrings.DifferentStreamTypesAnalyzeFacesAndPlates, secChannel.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Inspects the deserialized settings through reflection. It returns without a message when
        /// the channel has no entry for the analyst, the settings do not deserialize, or the
        /// SettingsAssigned property is missing. An entry with null bytes, or SettingsAssigned
        /// false, is an error. RequiredSettingAssigned false is a warning that lists the missing
        /// settings.
        /// </summary>
        private void CheckLicensePlateRecognitionSettings(Guid channelId, Guid analystId)
        {
            var sChannel = CommonConfig.ChannelsConfig.GetChannel(channelId);
            if (!sChannel.AnalystsSettings.ContainsKey(analystId))
            {
                return;
            }
            byte[] lprSettingsBytes;
            if (!sChannel.AnalystsSettings.TryGetValue(analystId, out lprSettingsBytes) || lprSettingsBytes == null)
            {
                AddError(sChannel.Name + ". " + GeneralEditorStrings.LPRSettingsNotAssigned);
                return;
            }
            var o = lprSettingsBytes.TryDeserialize();
            if (o == null)
            {
                return;
            }
            var tLPRsettings = o.GetType();
            var pSettingsAssigned = tLPRsettings.GetProperty("SettingsAssigned");
            if (pSettingsAssigned == null)
            {
                return;
            }
            if (!((bool)(pSettingsAssigned.GetValue(o, null))))
            {
                AddError(sChannel.Name + ". " + GeneralEditorStrings.LPRSettingsNotAssigned);
                return;
            }
            pSettingsAssigned = tLPRsettings.GetProperty("RequiredSettingAssigned");
            if (!((bool)(pSettingsAssigned.GetValue(o, null))))
            {
                pSettingsAssigned = tLPRsettings.GetProperty("MissedRequiredSettings");
                string missedRequiredSettingsStr = (string)pSettingsAssigned.GetValue(o, null);
                AddWarning(sChannel.Name + ". " + GeneralEditorStrings.LPRObligatorySettingsNotAssigned + missedRequiredSettingsStr);
            }
        }

        /// <summary>
        /// Editions are compatible when they are equal, or when both are Unlimited or
        /// CompactProfessional in any mix. For example, Compact with Unlimited is incompatible.
        /// </summary>
        private bool IsLicenseEditionsCompatible(SystemEditions systemEdition, SystemEditions serverLicenseEdition)
        {
            if (systemEdition == serverLicenseEdition)
            {
                return true;
            }
            var isVolumeLicense = systemEdition == SystemEditions.Unlimited ||
                                  systemEdition == SystemEditions.CompactProfessional;
            var serverIsVolumeLicense = serverLicenseEdition == SystemEditions.Unlimited ||
                                        serverLicenseEdition == SystemEditions.CompactProfessional;
            return isVolumeLicense && serverIsVolumeLicense;
        }

        /// <summary>
        /// Returns false when the channel has no heat-map settings, they fail to deserialize, or
        /// saving is off. Returns true when there are no plans, or when no plan has this camera
        /// with a visible field of view.
        /// </summary>
        private bool IsHeatMapChannelDoesNotAssosiatedWithPlan(Guid chId)
        {
            var analystId = new Guid("EDF48EE0-78B0-45C0-93A0-98E739996124");
            byte[] serializedHeatMapSettings;
            if (!CommonConfig.ChannelsConfig.GetChannel(chId).AnalystsSettings.TryGetValue(analystId,out serializedHeatMapSettings)
                || serializedHeatMapSettings == null)
            {
                return false;
            }
            var channelSettings = (HeatMapChannelSpecificSettings)SerializationHelper.TryDeserialize(serializedHeatMapSettings);
            if (channelSettings == null || !channelSettings.IsSaveHMData)
            {
                return false;
            }

            var plans = CommonConfig.Plans;
            if (plans == null || plans.Count == 0)
            {
                return true;
            }
            foreach (var plan in plans)
            {
                if (plan.cameras.Any(camera => camera.channel_id == chId && camera.CameraFieldOfView != null && camera.CameraFieldOfView.IsVisible))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the deprecated-settings flag of the first alert. Any missing settings, failed
        /// deserialization or empty alert list gives false.
        /// </summary>
        private bool IsUsingDeprecatedPCSettings(SecChannel channel)
        {
            var analystId = new Guid("3FD6A594-8795-44F9-B1E1-8D53112E518C");
            if (!channel.AnalystsSettings.ContainsKey(analystId))
            {
                return false;
            }
            byte[] pcSettingsSerialized;
            if (!channel.AnalystsSettings.TryGetValue(analystId, out pcSettingsSerialized) || pcSettingsSerialized == null)
            {
                return false;
            }
            var settings = (ChannelSettings)SerializationHelper.TryDeserialize(pcSettingsSerialized);
            if (settings == null || settings.Alerts == null || settings.Alerts.Count == 0)
            {
                return false;
            }
            return settings.Alerts[0].PCUsingDeprecatedSettings;
        }

        /// <summary>
        /// Applies the checked configuration, so it refuses to run while any error is counted. On
        /// success it refreshes the editor's stored copy, hides help and tells the user. The apply
        /// time label is updated whether or not applying succeeded.
        /// </summary>
        private void bApplyConfig_Click(object sender, RoutedEventArgs e)
        {
            if (_errorCnt > 0) return;

            // Setting DataContext to null and back makes WPF bindings read the object again even
            // though it is the same instance.
            DataContext = null;
            DataContext = CommonConfig;
	        // The revision number is raised before applying, so the configuration is sent with the
	        // new revision.
	        CommonConfig.RevNum++;

	        var mainWindow = AncestorHelper.FindAncestor<ConfiguratorMain>(this);
            
            var applyLogic = new ApplyCommonConfigLogic(mainWindow, _configuratorServerInfo, _configHolder.CommonConfig);
	       
            var applyingCompletedSuccessfully = applyLogic.StartApplying();
	        
            if (applyingCompletedSuccessfully)
	        {

                var configEditor = AncestorHelper.FindAncestor<CommonConfigEditor>(this);
	            configEditor.UpdateCommonConfigCopy(CommonConfig);
	
	            configEditor.HideConfiguratorHelp();

	            ApplyCommonConfigHelper applyHelper = new ApplyCommonConfigHelper();
	            applyHelper.InformUserAboutConfigApplied(mainWindow, _configuratorServerInfo);
            }

	        LApplyTime.Content = CommonConfig.LocalTimeInCurrentCulture;
        }

        /// <summary>
        /// Runs the server state check on the current configuration and shows the result as a modal
        /// dialog.
        /// </summary>
        private void bCheckServers_Click(Object sender, RoutedEventArgs e)
        {
            CheckServersStatesForm checkForm = new CheckServersStatesForm();
            checkForm.StartChecking(CommonConfig);
            checkForm.ShowDialog();
        }

        /// <summary>
        /// Same as the server check, but for channel states.
        /// </summary>
        private void bCheckChannels_Click(object sender, RoutedEventArgs e)
        {
            CheckChannelsStatesForm checkForm = new CheckChannelsStatesForm();
            checkForm.StartChecking(CommonConfig);
            checkForm.ShowDialog();
        }

        /// <summary>
        /// Every character must be a letter, digit, underscore, hyphen, dot or space. An empty
        /// string passes, so callers first reject blank names.
        /// </summary>
        private static bool IsValidName(string name)
        {
            // Разрешено: буквы, цифры, _, -, ., пробел
            return name.All(c => char.IsLetter(c) || c == '_' || char.IsDigit(c) || c == '-' || c == '.' || c == ' ');
        }
	}
}
