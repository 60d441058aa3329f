/*
 * View model for one camera channel's row, letting the user pick a main, reserved, replication and
 * video-analytics server from lists the caller supplies. Each selection setter writes the choice
 * directly into CommonConfig's ChannelsBindings: it creates the channel's entry if missing,
 * removes the old binding for that role and binds the new server. It then calls
 * MarkRepeatingServers to flag any role that shares a server with another. The constructor seeds
 * the four selections from the existing servers while _isInit is true, so loading writes nothing
 * to the config. Choosing a new main server first goes through a confirmation dialog via
 * GeneralServerSelectingCommand.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Gardalor.Config;
using Configurator.Common;
using Configurator.TabCameras.TabConnection;
using GUISDK.Behaviors;
using GUISDK.Helpers;

namespace Configurator.TabServers.MultiServerInfo
{
    internal class CameraBindingItemVm : BaseViewModel
    {
        private readonly CommonConfig _commonConfig;
        private readonly IPlatformDisabledFeaturesDialogPresenter _disabledFeaturesDialogPresenter;
        /// <summary>
        /// While this is true the selection setters only raise property notifications and return
        /// before touching the config. It is true only between the constructor's seeding calls.
        /// </summary>
        private readonly bool _isInit;

        public CameraBindingItemVm(CommonConfig commonConfig, SecChannel secChannel, SecServer mainServer, SecServer reservedServer, SecServer replicationServer, SecServer videoAnalyticsServer, ObservableCollection<SecServerComboboxItem> generalServersList, ObservableCollection<SecServerComboboxItem> reservingServersList, ObservableCollection<SecServerComboboxItem> replicationServersList, ObservableCollection<SecServerComboboxItem> videoAnalyticsServersList, IPlatformDisabledFeaturesDialogPresenter disabledFeaturesDialogPresenter, bool canModifyGeneralServer, bool canModifyReservedServer, bool canModifyReplicationServer, bool canModifyAnalyticsServer)
        {
            CanModifyReplicationServer = canModifyReplicationServer;
            CanModifyReservedServer = canModifyReservedServer;
            CanModifyAnalyticsServer = canModifyAnalyticsServer;
            CanModifyGeneralServer = canModifyGeneralServer;

            ChannelId = secChannel.Id;
            // The channel name and IP are shown on two separate lines.
            NameAndIp = secChannel.Name + Environment.NewLine + secChannel.Ip;

            _commonConfig = commonConfig;
            _disabledFeaturesDialogPresenter = disabledFeaturesDialogPresenter;

            GeneralServersList = generalServersList;
            ReservingServersList = reservingServersList;
            ReplicationServersList = replicationServersList;
            VideoAnalyticsServersList = videoAnalyticsServersList;

            // The analytics and replication lists appear when they have any entry. The reserved
            // list needs at least two general servers, so with a single general server it stays
            // hidden.
            ShowVideoAnalyticsServerList = VideoAnalyticsServersList.Count > 0;
            ShowReservedServerList = GeneralServersList.Count > 1;
            ShowReplicationServersList = ReplicationServersList.Count > 0;

            // The four Set calls must stay inside this window. Outside it, merely building the row
            // would unbind and rebind the channel in the config.
            _isInit = true;
            SetSelectedMainServer(mainServer);
            SetSelectedReservedServer(reservedServer);
            SetSelectedReplicationServer(replicationServer);
            SetSelectedVideoAnalyticsServer(videoAnalyticsServer);
            _isInit = false;

            // Runs once after seeding, because the setters skipped validation while _isInit was
            // set.
            MarkRepeatingServers();
        }

        public Guid ChannelId
        {
            get => NotifyPropertyGet(() => ChannelId);
            private set => NotifyPropertySet(() => ChannelId, value);
        }

        public bool CanModifyGeneralServer
        {
            get => NotifyPropertyGet(() => CanModifyGeneralServer);
            private set => NotifyPropertySet(() => CanModifyGeneralServer, value);
        }

        public bool CanModifyReservedServer
        {
            get => NotifyPropertyGet(() => CanModifyReservedServer);
            private set => NotifyPropertySet(() => CanModifyReservedServer, value);
        }

        public bool CanModifyAnalyticsServer
        {
            get => NotifyPropertyGet(() => CanModifyAnalyticsServer);
            private set => NotifyPropertySet(() => CanModifyAnalyticsServer, value);
        }

        public bool CanModifyReplicationServer
        {
            get => NotifyPropertyGet(() => CanModifyReplicationServer);
            private set => NotifyPropertySet(() => CanModifyReplicationServer, value);
        }

        public string NameAndIp
        {
            get => NotifyPropertyGet(() => NameAndIp);
            private set => NotifyPropertySet(() => NameAndIp, value);
        }

        public SecServerComboboxItem SelectedMainServer
        {
            get => NotifyPropertyGet(() => SelectedMainServer);
            set
            {
                NotifyPropertySet(() => SelectedMainServer, value);

                // Choosing null, or an item whose ServerId is Guid.Empty, still updates and
                // notifies the property but leaves the config bindings unchanged.
                if (_isInit || SelectedMainServer == null || SelectedMainServer.ServerId == Guid.Empty)
                    return;

                // The ContainsKey check chooses between clearing this role's old binding and
                // creating an empty entry for the channel. Either way, BindChannelToServer below
                // always finds an entry.
                if (IsChannelBoundToServers(ChannelId))
                {
                    _commonConfig.UnbindChannelFromServer(ChannelId);
                }
                else
                {
                    _commonConfig.ChannelsBindings.Add(ChannelId, new ChannelBindings());
                }

                _commonConfig.BindChannelToServer(ChannelId, SelectedMainServer.ServerId);

                MarkRepeatingServers();
            }
        }

        public SecServerComboboxItem SelectedReservedServer
        {
            get => NotifyPropertyGet(() => SelectedReservedServer);
            set
            {
                NotifyPropertySet(() => SelectedReservedServer, value);

                // Unlike the main server, an item with Guid.Empty is not filtered out here, so its
                // ID goes to BindChannelToReservedServer as it is. The replication and analytics
                // setters follow the same rule.
                if (_isInit || SelectedReservedServer == null)
                    return;

                if (IsChannelBoundToServers(ChannelId))
                {
                    _commonConfig.UnbindChannelFromReservedServer(ChannelId);
                }
                else
                {
                    _commonConfig.ChannelsBindings.Add(ChannelId, new ChannelBindings());
                }

                _commonConfig.BindChannelToReservedServer(ChannelId, SelectedReservedServer.ServerId);

                MarkRepeatingServers();
            }
        }

        public SecServerComboboxItem SelectedVideoAnalyticsServer
        {
            get => NotifyPropertyGet(() => SelectedVideoAnalyticsServer);
            set
            {
                NotifyPropertySet(() => SelectedVideoAnalyticsServer, value);

                if (_isInit || SelectedVideoAnalyticsServer == null)
                    return;

                if (IsChannelBoundToServers(ChannelId))
                {
                    _commonConfig.UnbindChannelFromVideoAnalyticsServer(ChannelId);
                }
                else
                {
                    _commonConfig.ChannelsBindings.Add(ChannelId, new ChannelBindings());
                }

                _commonConfig.BindChannelToVideoAnalyticsServer(ChannelId, SelectedVideoAnalyticsServer.ServerId);

                MarkRepeatingServers();
            }
        }

        public SecServerComboboxItem SelectedReplicationServer
        {
            get => NotifyPropertyGet(() => SelectedReplicationServer);
            set
            {
                NotifyPropertySet(() => SelectedReplicationServer, value);
                if (_isInit || SelectedReplicationServer == null)
                    return;

                if (IsChannelBoundToServers(ChannelId))
                {
                    _commonConfig.UnbindChannelFromReplicationServer(ChannelId);
                }
                else
                {
                    _commonConfig.ChannelsBindings.Add(ChannelId, new ChannelBindings());
                }

                _commonConfig.BindChannelToReplicationServer(ChannelId, SelectedReplicationServer.ServerId);

                MarkRepeatingServers();
            }
        }

        public ObservableCollection<SecServerComboboxItem> GeneralServersList
        {
            get => NotifyPropertyGet(() => GeneralServersList);
            set => NotifyPropertySet(() => GeneralServersList, value);
        }

        public ObservableCollection<SecServerComboboxItem> ReservingServersList
        {
            get => NotifyPropertyGet(() => ReservingServersList);
            set => NotifyPropertySet(() => ReservingServersList, value);
        }

        public ObservableCollection<SecServerComboboxItem> VideoAnalyticsServersList
        {
            get => NotifyPropertyGet(() => VideoAnalyticsServersList);
            set => NotifyPropertySet(() => VideoAnalyticsServersList, value);
        }

        public bool ShowReservedServerList
        {
            get => NotifyPropertyGet(() => ShowReservedServerList);
            set => NotifyPropertySet(() => ShowReservedServerList, value);
        }

        public bool ShowVideoAnalyticsServerList
        {
            get => NotifyPropertyGet(() => ShowVideoAnalyticsServerList);
            set => NotifyPropertySet(() => ShowVideoAnalyticsServerList, value);
        }

        public bool ShowReplicationServersList
        {
            get => NotifyPropertyGet(() => ShowReplicationServersList);
            private set => NotifyPropertySet(() => ShowReplicationServersList, value);
        }

        public ObservableCollection<SecServerComboboxItem> ReplicationServersList
        {
            get => NotifyPropertyGet(() => ReplicationServersList);
            set => NotifyPropertySet(() => ReplicationServersList, value);
        }

        /// <summary>
        /// Each read of this property builds a new command instance.
        /// </summary>
        public RelayCommandWithArgs<ItemSelectingArgs> GeneralServerSelectingCommand => new RelayCommandWithArgs<ItemSelectingArgs>(OnGeneralServerSelecting);

        /// <summary>
        /// A null server becomes Guid.Empty, which selects the list item with an empty ID if the
        /// list has one, and otherwise null. The replication and analytics versions work the same
        /// way.
        /// </summary>
        private void SetSelectedReservedServer(SecServer reservedServer)
        {
            var reservedServerId = reservedServer?.Id ?? Guid.Empty;
            SelectedReservedServer = ReservingServersList.FirstOrDefault(secServerComboboxItem =>
                            secServerComboboxItem.ServerId == reservedServerId);
        }

        private void SetSelectedVideoAnalyticsServer(SecServer videoAnalyticsServer)
        {
            var videoAnalyticsServerId = videoAnalyticsServer?.Id ?? Guid.Empty;
            SelectedVideoAnalyticsServer = VideoAnalyticsServersList.FirstOrDefault(secServerComboboxItem =>
                            secServerComboboxItem.ServerId == videoAnalyticsServerId);
        }

        /// <summary>
        /// Matches the general list by server ID. If nothing matches and the list holds exactly one
        /// server, that server is chosen: a stale ID with a one-item list still selects that item.
        /// A null mainServer returns before this fallback, so the selection stays null.
        /// </summary>
        private void SetSelectedMainServer(SecServer mainServer)
        {
            if (mainServer == null)
            {
                return;
            }
            foreach (var server in GeneralServersList)
            {
                if (server.ServerId != mainServer.Id)
                {
                    continue;
                }
                SelectedMainServer = server;
                break;
            }
            if (SelectedMainServer == null && GeneralServersList.Count == 1)
            {
                SelectedMainServer = GeneralServersList.First();
            }
        }

        private void SetSelectedReplicationServer(SecServer replicationServer)
        {
            var replicationServerId = replicationServer?.Id ?? Guid.Empty;
            SelectedReplicationServer = ReplicationServersList.FirstOrDefault(secServerComboboxItem =>
                            secServerComboboxItem.ServerId == replicationServerId);
        }

        /// <summary>
        /// Each role is compared with the other three by ServerId, and every role that clashes is
        /// marked invalid. Example: main A, reserved A, replication B, analytics an empty-ID item.
        /// Main and reserved are marked invalid, while replication and analytics stay valid.
        /// </summary>
        private void MarkRepeatingServers()
        {
            // The IDs are nullable Guids, so a role with no selection yields null, and two such
            // nulls compare as equal.
            var repeatingMainAndReservedServers = SelectedMainServer?.ServerId == SelectedReservedServer?.ServerId
                                                   || SelectedMainServer?.ServerId == SelectedReplicationServer?.ServerId
                                                   || SelectedVideoAnalyticsServer?.ServerId == SelectedMainServer?.ServerId;
            var repeatingReservedAndMainServers = SelectedReservedServer?.ServerId == SelectedMainServer?.ServerId
                                                   || SelectedReservedServer?.ServerId == SelectedReplicationServer?.ServerId
                                                   || SelectedVideoAnalyticsServer?.ServerId == SelectedReservedServer?.ServerId;
            var repeatingReplicationServers = SelectedReplicationServer?.ServerId == SelectedReservedServer?.ServerId
                                                   || SelectedReplicationServer?.ServerId == SelectedMainServer?.ServerId
                                                   || SelectedVideoAnalyticsServer?.ServerId == SelectedReplicationServer?.ServerId;
            var repeatingVideoAnalyticsServers =
                SelectedVideoAnalyticsServer?.ServerId == SelectedReservedServer?.ServerId
                || SelectedVideoAnalyticsServer?.ServerId == SelectedReplicationServer?.ServerId
                || SelectedVideoAnalyticsServer?.ServerId == SelectedMainServer?.ServerId;
            if (repeatingMainAndReservedServers)
            {
                MarkPropertyInvalid(() => SelectedMainServer);
            }
            else
            {
                MarkPropertyValid(() => SelectedMainServer);
            }

            // Reserved, replication and analytics are never flagged when their own ID is
            // Guid.Empty. The main server has no such exemption.
            if (repeatingReservedAndMainServers && SelectedReservedServer?.ServerId != Guid.Empty)
            {
                MarkPropertyInvalid(() => SelectedReservedServer);
            }
            else
            {
                MarkPropertyValid(() => SelectedReservedServer);
            }

            if (repeatingReplicationServers && SelectedReplicationServer?.ServerId != Guid.Empty)
            {
                MarkPropertyInvalid(() => SelectedReplicationServer);
            }
            else
            {
                MarkPropertyValid(() => SelectedReplicationServer);
            }

            if (repeatingVideoAnalyticsServers && SelectedVideoAnalyticsServer?.ServerId != Guid.Empty)
            {
                MarkPropertyInvalid(() => SelectedVideoAnalyticsServer);
            }
            else
            {
                MarkPropertyValid(() => SelectedVideoAnalyticsServer);
            }
        }

        /// <summary>
        /// Only the presence of the key is tested; what the bindings entry holds is not inspected.
        /// </summary>
        private bool IsChannelBoundToServers(Guid channelId)
        {
            return _commonConfig.ChannelsBindings.ContainsKey(channelId);
        }

        /// <summary>
        /// Only a new value that is a SecServerComboboxItem is checked; anything else, including
        /// null, goes through without the dialog. If the user declines the dialog, Cancel is set,
        /// rejecting the selection before the SelectedMainServer setter can rebind the channel.
        /// </summary>
        private void OnGeneralServerSelecting(ItemSelectingArgs args)
        {
            var serverToSwitchTo = args.NewValue as SecServerComboboxItem;
            if (serverToSwitchTo == null)
            {
                return;
            }

            var isApplied = _disabledFeaturesDialogPresenter.ShowFeaturesDisablingConfirmDialog(ChannelId, serverToSwitchTo.ServerId);
            args.Cancel = !isApplied;
        }
    }
}
