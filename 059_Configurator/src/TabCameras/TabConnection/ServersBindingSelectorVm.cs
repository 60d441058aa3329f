/*
 * View model for binding one channel to servers in four roles: general, reserving, video analytics
 * and replication. The constructor reads permission flags first and builds four validators over
 * the shared IChannelToServersBinding. It then fills the four server lists, decides which lists to
 * show and, outside group settings, preselects the channel's current servers. Every
 * Selected*Server setter writes its choice into the binding and revalidates all four roles.
 * Validator callbacks store each result and raise ValidationResultChanged. A change of general
 * server must first be confirmed through the dialog behind GeneralServerSelectingCommand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Configurator.Common;
using Configurator.MainMenu;
using Configurator.SettingsValidator;
using Configurator.SettingsValidator.Connection;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK.Behaviors;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Модель представления контрола выбора привязки камеры к серверам
    /// </summary>
    internal class ServersBindingSelectorVm : BaseViewModel
    {
        /// <summary>
        /// Raised after any one of the four role validators reports a new result.
        /// </summary>
        public event Action ValidationResultChanged;
        /// <summary>
        /// Raised only from the SelectedGeneralServer setter, after the binding has been updated
        /// and revalidated.
        /// </summary>
        public event Action GeneralServerChanged;

        /// <summary>
        /// Будет ли возможность редактировать привязки к серверам
        /// </summary>
        public bool CanEditCameraSettings
        {
            // Set once, at the end of the constructor, from the access right provider for the
            // current user and channel.
            get { return NotifyPropertyGet(() => CanEditCameraSettings); }
            private set { NotifyPropertySet(() => CanEditCameraSettings, value); }
        }

        /// <summary>
        /// Будет ли возможность настраивать основной сервер
        /// </summary>
        public bool CanConfigureGeneralServer
        {
            // Written only by CheckCanConfigure. The constructor reads it to decide whether to
            // preselect the general server.
            get { return NotifyPropertyGet(() => CanConfigureGeneralServer); }
            private set { NotifyPropertySet(() => CanConfigureGeneralServer, value); }
        }

        /// <summary>
        /// Выбранный основной сервер
        /// </summary>
        public SecServerComboboxItem SelectedGeneralServer
        {
            get { return NotifyPropertyGet(() => SelectedGeneralServer); }
            set
            {
                // A null value falls back to the first general server in the list rather than
                // clearing the choice.
                var secServerComboboxItem = value ?? GeneralServersList.FirstOrDefault();
                NotifyPropertySet(() => SelectedGeneralServer, secServerComboboxItem);
                // The binding receives both the id and the operating system, so later validation
                // sees the new general server.
                _channelToServersBinding.GeneralServerId = secServerComboboxItem.ServerId;
                _channelToServersBinding.GeneralServerOperatingSystem = secServerComboboxItem.OperatingSystem;
                // Revalidates all four roles, not just the general one.
                ValidateCurrentServerState();
                // Runs after validation, so handlers of GeneralServerChanged see the updated
                // validation results.
                if (GeneralServerChanged != null)
                    GeneralServerChanged.Invoke();
            }
        }

        /// <summary>
        /// Выбранный сервер резервирования
        /// </summary>
        public SecServerComboboxItem SelectedReservingServer
        {
            get { return NotifyPropertyGet(() => SelectedReservingServer); }
            set
            {
                var secServerComboboxItem = value ?? ReservingServersList.FirstOrDefault();
                NotifyPropertySet(() => SelectedReservingServer, secServerComboboxItem);
                // Only the id is stored for the reserving role. No operating system is recorded,
                // unlike the general and video analytics roles.
                _channelToServersBinding.ReservingServerId = secServerComboboxItem.ServerId;
                ValidateCurrentServerState();
            }
        }

        /// <summary>
        /// Выбранный сервер видеоаналитики
        /// </summary>
        public SecServerComboboxItem SelectedVideoAnalyticsServer
        {
            get { return NotifyPropertyGet(() => SelectedVideoAnalyticsServer); }
            set
            {
                var secServerComboboxItem = value ?? VideoAnalyticsServersList.FirstOrDefault();
                NotifyPropertySet(() => SelectedVideoAnalyticsServer, secServerComboboxItem);
                // The id and operating system are written together, matching the general server
                // setter.
                _channelToServersBinding.VideoAnalyticsServerId = secServerComboboxItem.ServerId;
                _channelToServersBinding.VideoAnalyticsServerOperatingSystem =
                    secServerComboboxItem.OperatingSystem;
                ValidateCurrentServerState();
            }
        }

        /// <summary>
        /// Выбранный сервер репликации
        /// </summary>
        public SecServerComboboxItem SelectedReplicationServer
        {
            get { return NotifyPropertyGet(() => SelectedReplicationServer); }
            set
            {
                var secServerComboboxItem = value ?? ReplicationServersList.FirstOrDefault();
                NotifyPropertySet(() => SelectedReplicationServer, secServerComboboxItem);
                // Only the id is stored for replication, as with the reserving role.
                _channelToServersBinding.ReplicationServerId = secServerComboboxItem.ServerId;
                ValidateCurrentServerState();
            }
        }

        /// <summary>
        /// Список основных серверов
        /// </summary>
        public ObservableCollection<SecServerComboboxItem> GeneralServersList
        {
            get { return NotifyPropertyGet(() => GeneralServersList); }
            set { NotifyPropertySet(() => GeneralServersList, value); }
        }

        /// <summary>
        /// Список серверов, выполняющих функцию резервирования
        /// </summary>
        public ObservableCollection<SecServerComboboxItem> ReservingServersList
        {
            get { return NotifyPropertyGet(() => ReservingServersList); }
            set { NotifyPropertySet(() => ReservingServersList, value); }
        }

        /// <summary>
        /// Список серверов видеоаналитики
        /// </summary>
        public ObservableCollection<SecServerComboboxItem> VideoAnalyticsServersList
        {
            get { return NotifyPropertyGet(() => VideoAnalyticsServersList); }
            set { NotifyPropertySet(() => VideoAnalyticsServersList, value); }
        }

        /// <summary>
        /// Список серверов репликации
        /// </summary>
        public ObservableCollection<SecServerComboboxItem> ReplicationServersList
        {
            get { return NotifyPropertyGet(() => ReplicationServersList); }
            set { NotifyPropertySet(() => ReplicationServersList, value); }
        }

        /// <summary>
        /// The constructor passes it to three of the validators as a whole, but passes only its
        /// IsGroupSettings value to the general one.
        /// </summary>
        public BasicCameraSettingsVm BasicCameraSettingsVm
        {
            get { return NotifyPropertyGet(() => BasicCameraSettingsVm); }
            set { NotifyPropertySet(() => BasicCameraSettingsVm, value); }
        }

        /// <summary>
        /// Результат валидации основного сервера
        /// </summary>
        public ValidationResult GeneralServerValidationResult
        {
            get { return NotifyPropertyGet(() => GeneralServerValidationResult); }
            set { NotifyPropertySet(() => GeneralServerValidationResult, value); }
        }

        /// <summary>
        /// Результат валидации сервера, выполняющего функцию резервирования
        /// </summary>
        public ValidationResult ReservingServerValidationResult
        {
            get { return NotifyPropertyGet(() => ReservingServerValidationResult); }
            set { NotifyPropertySet(() => ReservingServerValidationResult, value); }
        }

        /// <summary>
        /// Результат валидации сервера видеоаналитики
        /// </summary>
        public ValidationResult VideoAnalyticsServerValidationResult
        {
            get { return NotifyPropertyGet(() => VideoAnalyticsServerValidationResult); }
            set { NotifyPropertySet(() => VideoAnalyticsServerValidationResult, value); }
        }

        /// <summary>
        /// Результат валидации сервера репликации
        /// </summary>
        public ValidationResult ReplicationServerValidationResult
        {
            get { return NotifyPropertyGet(() => ReplicationServerValidationResult); }
            set { NotifyPropertySet(() => ReplicationServerValidationResult, value); }
        }

        /// <summary>
        /// Показывать ли список резервных серверов
        /// </summary>
        public bool ShowReservedServerList
        {
            get { return NotifyPropertyGet(() => ShowReservedServerList); }
            private set { NotifyPropertySet(() => ShowReservedServerList, value); }
        }

        /// <summary>
        /// Показывать ли список серверов видеоаналитики
        /// </summary>
        public bool ShowVideoAnalyticsServerList
        {
            get { return NotifyPropertyGet(() => ShowVideoAnalyticsServerList); }
            private set { NotifyPropertySet(() => ShowVideoAnalyticsServerList, value); }
        }

        /// <summary>
        /// Показывать ли список серверов репликации
        /// </summary>
        public bool ShowReplicationServersList
        {
            get { return NotifyPropertyGet(() => ShowReplicationServersList); }
            private set { NotifyPropertySet(() => ShowReplicationServersList, value); }
        }

        public RelayCommandWithArgs<ItemSelectingArgs> GeneralServerSelectingCommand
        {
            // A new command is created on every read. It routes the selecting event of the general
            // combobox to OnGeneralServerSelecting, which may cancel the change.
            get { return new RelayCommandWithArgs<ItemSelectingArgs>(OnGeneralServerSelecting); }
        }

        /// <summary>
        /// Забирает состояние из бизнес-сущностей и валидирует выбранные сервера
        /// </summary>
        public void ValidateCurrentServerState()
        {
            // One snapshot built from the channel id and provider is passed to all four
            // validators. Each validator's result returns through its On*ValidationStatusChanged
            // handler.
            ChannelBindingToServer channelBindingToServer = new ChannelBindingToServer(_channelId, _channelServerProvider);

            _generalServerValidator.UpdateValidationObject(channelBindingToServer);
            _reservingServerValidator.UpdateValidationObject(channelBindingToServer);
            _videoAnalyticsServerValidator.UpdateValidationObject(channelBindingToServer);
            _replicationServerValidator.UpdateValidationObject(channelBindingToServer);
        }

        private void FillServersLists()
        {
            ServerComboboxItemsGetter comboboxItemsGetter = new ServerComboboxItemsGetter();
            // Servers are read once into a list, so all four combobox builders filter the same
            // set.
            List<ISecServerProvider> serversList = _channelServerProvider.GetServers().ToList();

            GeneralServersList = comboboxItemsGetter.GetMainServerComboboxItems(serversList);
            ReservingServersList = comboboxItemsGetter.GetReservationServerComboboxItems(serversList);
            VideoAnalyticsServersList = comboboxItemsGetter.GetVideoAnalyticsServerComboboxItems(serversList);
            ReplicationServersList = comboboxItemsGetter.GetReplicationServerComboboxItems(serversList);
        }

        private void SetSelectedGeneralServer()
        {
            bool canConfigureServer;
            // Only the returned server is used here. The out flag was already consumed by
            // CheckCanConfigure.
            var generalServerInfo = _channelServerProvider.GetServerByChannelId(_channelId, out canConfigureServer);
            if (generalServerInfo == null)
            {
                // With no stored general server, one is picked automatically only when exactly one
                // candidate exists. With zero or several, the choice is left to the user.
                if (GeneralServersList.Count == 1)
                    SelectedGeneralServer = GeneralServersList.First();
                return;
            }

            // The first item whose ServerId equals the stored server's Id is chosen. Going through
            // the setter writes it back to the binding and revalidates.
            foreach (SecServerComboboxItem item in GeneralServersList)
            {
                if (item.ServerId != generalServerInfo.Id)
                    continue;
                SelectedGeneralServer = item;
                break;
            }

            // The stored server may be missing from the list. For example, with one candidate that
            // candidate is chosen; with three candidates the selection stays null.
            if (SelectedGeneralServer == null && GeneralServersList.Count == 1)
                SelectedGeneralServer = GeneralServersList.First();
        }

        private void SetSelectedReservingServer()
        {
            bool canConfigureServer;
            var reservingServerInfo = _channelServerProvider.GetReservingServer(_channelId, out canConfigureServer);
            if (reservingServerInfo == null)
            {
                // Unlike the general role, a channel without a reserving server always gets the
                // first list entry.
                SelectedReservingServer = ReservingServersList.First();
                return;
            }

            // If no item matches the stored id, the setter is not called and the selection stays
            // unset.
            foreach (SecServerComboboxItem item in ReservingServersList)
            {
                if (item.ServerId != reservingServerInfo.Id)
                    continue;
                SelectedReservingServer = item;
                break;
            }
        }

        private void SetSelectedVideoAnalyticsServer()
        {
            bool canConfigureServer;
            var videoAnalyticsServer = _channelServerProvider.GetVideoAnalyticsServer(_channelId, out canConfigureServer);
            if (videoAnalyticsServer == null)
            {
                // Guarded by Count, so an empty video analytics list leaves the selection unset
                // instead of being passed to the setter.
                if (VideoAnalyticsServersList.Count > 0)
                    SelectedVideoAnalyticsServer = VideoAnalyticsServersList.First();
                return;
            }

            foreach (SecServerComboboxItem item in VideoAnalyticsServersList)
            {
                if (item.ServerId != videoAnalyticsServer.Id)
                    continue;
                SelectedVideoAnalyticsServer = item;
                break;
            }
        }

        private void SetSelectedReplicationServer()
        {
            bool canConfigureServer;
            var replicationServer = _channelServerProvider.GetReplicationServer(_channelId, out canConfigureServer);
            if (replicationServer == null)
            {
                // Same rule as video analytics: the first entry is taken only when the list is not
                // empty.
                if (ReplicationServersList.Count > 0)
                    SelectedReplicationServer = ReplicationServersList.First();
                return;
            }

            foreach (SecServerComboboxItem item in ReplicationServersList)
            {
                if (item.ServerId != replicationServer.Id)
                    continue;
                SelectedReplicationServer = item;
                break;
            }
        }

        /// <summary>
        /// Stores the result before raising the event, so subscribers read the fresh value.
        /// </summary>
        private void OnGeneralServerValidationStatusChanged(ValidationResult validationResult)
        {
            GeneralServerValidationResult = validationResult;
            if (ValidationResultChanged != null)
                ValidationResultChanged();
        }

        private void OnReservingServerValidationStatusChanged(ValidationResult validationResult)
        {
            ReservingServerValidationResult = validationResult;
            if (ValidationResultChanged != null)
                ValidationResultChanged();
        }

        private void OnVideoAnalyticsServerValidationStatusChanged(ValidationResult validationResult)
        {
            VideoAnalyticsServerValidationResult = validationResult;
            if (ValidationResultChanged != null)
                ValidationResultChanged();
        }

        private void OnReplicationServerValidationStatusChanged(ValidationResult validationResult)
        {
            ReplicationServerValidationResult = validationResult;
            if (ValidationResultChanged != null)
                ValidationResultChanged();
        }

        private void CheckCanConfigure(Guid channelId)
        {
            // When the provider forbids configuring servers at all, all four flags are cleared and
            // no per-role query is made.
            if (!_channelServerProvider.CanConfigureServers())
            {
                CanConfigureGeneralServer = false;
                _canConfigureReservedServer = false;
                _canConfigureVideoAnalyticsServer = false;
                _canConfigureReplicationServer = false;
                return;
            }

            bool canConfigureServer;

            // Each call is made only for its out flag. The returned server is ignored. The four
            // per-role results are kept separately.
            _channelServerProvider.GetServerByChannelId(channelId, out canConfigureServer);
            CanConfigureGeneralServer = canConfigureServer;
            _channelServerProvider.GetReplicationServer(channelId, out canConfigureServer);
            _canConfigureReplicationServer = canConfigureServer;
            _channelServerProvider.GetVideoAnalyticsServer(channelId, out canConfigureServer);
            _canConfigureVideoAnalyticsServer = canConfigureServer;
            _channelServerProvider.GetReservingServer(channelId, out canConfigureServer);
            _canConfigureReservedServer = canConfigureServer;
        }

        private void OnGeneralServerSelecting(ItemSelectingArgs args)
        {
            // Values that are not server items return without touching Cancel, so that selection
            // goes ahead.
            SecServerComboboxItem newServer = args.NewValue as SecServerComboboxItem;
            if (newServer == null)
                return;

            // Asks the user to confirm for this channel and the new server. The result is true
            // when the user accepts.
            bool disablingChoosed = _disabledFeaturesDialogPresenter.ShowFeaturesDisablingConfirmDialog(_channelId, newServer.ServerId);

            // Declining cancels the combobox change, so the SelectedGeneralServer setter never
            // runs for that value.
            args.Cancel = !disablingChoosed;
        }

        /// <summary>
        /// Shared with all four validators and written by the Selected*Server setters. It holds the
        /// channel's edited server choices.
        /// </summary>
        private readonly IChannelToServersBinding _channelToServersBinding;
        private readonly IChannelServerProvider _channelServerProvider;
        private readonly IPlatformDisabledFeaturesDialogPresenter _disabledFeaturesDialogPresenter;

        private readonly ChannelBindingToServerValidator _generalServerValidator;
        private readonly ChannelBindingToReservingServerValidator _reservingServerValidator;
        private readonly ChannelBindingToVideoAnalyticsServerValidator _videoAnalyticsServerValidator;
        private readonly ChannelBindingToReplicationServerValidator _replicationServerValidator;

        /// <summary>
        /// Written only by CheckCanConfigure and read in the constructor to decide which lists to
        /// show and which selections to preset.
        /// </summary>
        private bool _canConfigureReservedServer;
        private bool _canConfigureVideoAnalyticsServer;
        private bool _canConfigureReplicationServer;

        private readonly Guid _channelId;

        public ServersBindingSelectorVm(Guid channelId, IChannelToServersBinding channelToServersBinding,
            IChannelServerProvider channelServerProvider, BasicCameraSettingsVm basicCameraSettingsVm,
            IPlatformDisabledFeaturesDialogPresenter disabledFeaturesDialogPresenter,
            IAccessRightProvider accessRightProvider)
        {
            _channelToServersBinding = channelToServersBinding;
            _channelServerProvider = channelServerProvider;
            _channelId = channelId;
            _disabledFeaturesDialogPresenter = disabledFeaturesDialogPresenter;

            BasicCameraSettingsVm = basicCameraSettingsVm;

            // Must run before the Show* flags and the Set* calls below, because both read the
            // permission flags it sets.
            CheckCanConfigure(channelId);
            _generalServerValidator = new ChannelBindingToServerValidator(_channelToServersBinding,
                BasicCameraSettingsVm.IsGroupSettings);
            _reservingServerValidator = new ChannelBindingToReservingServerValidator(_channelToServersBinding,
                BasicCameraSettingsVm);
            _replicationServerValidator = new ChannelBindingToReplicationServerValidator(_channelToServersBinding,
                BasicCameraSettingsVm);
            _videoAnalyticsServerValidator = new ChannelBindingToVideoAnalyticsServerValidator(_channelToServersBinding,
                BasicCameraSettingsVm);

            // Subscribed before the lists are filled and selections are made, so the validation
            // triggered by those setters reaches the result properties.
            _generalServerValidator.ValidationStatusChanged += OnGeneralServerValidationStatusChanged;
            _reservingServerValidator.ValidationStatusChanged += OnReservingServerValidationStatusChanged;
            _replicationServerValidator.ValidationStatusChanged += OnReplicationServerValidationStatusChanged;
            _videoAnalyticsServerValidator.ValidationStatusChanged += OnVideoAnalyticsServerValidationStatusChanged;

            // Lists must exist before the Show* checks count them and before the Set* methods
            // search them.
            FillServersLists();
            ShowVideoAnalyticsServerList = VideoAnalyticsServersList.Count > 0 &&
                                           _canConfigureVideoAnalyticsServer;
            // This depends on the number of general servers, not reserving servers. For example,
            // with one general server the reserving list stays hidden even when it is permitted.
            ShowReservedServerList = GeneralServersList.Count > 1 && _canConfigureReservedServer;
            ShowReplicationServersList = ReplicationServersList.Count > 0 &&
                                         _canConfigureReplicationServer;
            // For group settings nothing is preselected, because there is no single channel to
            // read current servers from.
            if (!BasicCameraSettingsVm.IsGroupSettings)
            {
                if (CanConfigureGeneralServer)
                    SetSelectedGeneralServer();
                if (_canConfigureReservedServer)
                    SetSelectedReservingServer();
                if (_canConfigureVideoAnalyticsServer)
                    SetSelectedVideoAnalyticsServer();
                if (_canConfigureReplicationServer)
                    SetSelectedReplicationServer();
            }
            // A non-null general selection means its setter already validated. Otherwise
            // validation runs here so the results are filled at least once.
            if(SelectedGeneralServer == null)
                ValidateCurrentServerState();

            // Set last and independent of the server permission flags above.
            CanEditCameraSettings = accessRightProvider.CanCurrentUserModifyChannelSettings(channelId);
        }
    }
}
