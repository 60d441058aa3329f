/*
 * Edits the settings of one channel, or of a group when BasicCameraSettingsVm.IsGroupSettings is
 * set. It owns a set of page view models built through ICamerasViewModelsFactory and relays their
 * events upward, tagged with the channel Id or with server and camera Ids. The constructor sets
 * the enabled flag, the validators and the access rights. InitViewModels must then be called to
 * build the pages; until then the page properties are null. When basic, testable or
 * motion-detection settings change, the affected pages are rebuilt: each old instance is
 * unsubscribed before its replacement is created and wired, so only the current page forwards
 * events. All pages share one IChannelSettings object, which the IsChannelEnabled setter also
 * writes to.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using GUISDK.Validators;

using Gardalor.Config;
using Gardalor.IpDevices.Registration;

using Configurator.Common;
using Configurator.MainMenu;
using Configurator.SettingsValidator.Connection;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.TabAnalyze;
using Configurator.TabCameras.TabArchive;
using Configurator.TabCameras.TabCameraBuiltInAnalysts;
using Configurator.TabCameras.TabConnection;
using Configurator.TabCameras.TabMotionDetection;
using Configurator.TabCameras.TestConnection;
using Configurator.TabPermissions;

using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabCameras
{
    internal partial class ChannelSettingsEditorVm : BaseViewModel, IDisposable, IValidationResultProvider
    {
        /// <summary>
        /// Raised with the path list built by FullChannelPathGetter from the channel Id, a name and
        /// the common config.
        /// </summary>
        public event Action<List<string>> FullChannelPathChanged;
        /// <summary>
        /// Carries the Id of this editor's channel, so a listener can tell which tree node to
        /// refresh.
        /// </summary>
        public event Action<Guid> TreeSettingsChanged;
        public event Action ValidationResultChanged;
        public event Action TestableSettingsChanged;
        public event Action<Guid> ConfigureArchiveExecuted;
        public event Action<Guid> ConfigureCameraStreamsExecuted;

        /// <summary>
        /// Used after construction only to build the full channel path.
        /// </summary>
        private readonly CommonConfig _cmnConf;
        /// <summary>
        /// Shared with the connection-testing page and fed ChannelEnabled or ChannelDisabled
        /// whenever testable settings change.
        /// </summary>
        private readonly ChannelTestValidator _testingValidator;
        private readonly IChannelSettings _channelSettings;
        private readonly ICamerasViewModelsFactory _camerasViewModelsFactory;
        private readonly IPermissionsToOneChannelSettings _permissionsToOneChannelSettings;
        private readonly DeviceInfoProvider _deviceInfoProvider;
        private readonly IAccessRightProvider _accessRightProvider;
        /// <summary>
        /// Created in the constructor before IsChannelEnabled is first set, because that setter
        /// pushes every new value into it.
        /// </summary>
        private readonly IsChannelDisabledValidator _channelDisabledValidator;

        /// <summary>
        /// Строка текста с информацией об количестве камер, каналов и групп, которая будет отображена над древовидным списком камер.
        /// </summary>
        public string ChannelsCountInfoText
        {
            get { return NotifyPropertyGet(() => ChannelsCountInfoText); }
            set { NotifyPropertySet(() => ChannelsCountInfoText, value); }
        }

        /// <summary>
        /// Признак, определяющий кнопки интерфейса конфигуратора показывать поменьше или нет
        /// </summary>
        public bool IsSmallSize
        {
            get { return NotifyPropertyGet(() => IsSmallSize); }
            set { NotifyPropertySet(() => IsSmallSize, value); }
        }

        /// <summary>
        /// Вьюмодель для проверки подключения канала
        /// </summary>
        public ChannelConnectionTestingVm ChannelConnectionTestingVm
        {
            get { return NotifyPropertyGet(() => ChannelConnectionTestingVm); }
            private set { NotifyPropertySet(() => ChannelConnectionTestingVm, value); }
        }

        /// <summary>
        /// Вьюмодель для вкладки Камеры/Соединения
        /// </summary>
        public ConnectionSettingsVm ConnectionSettingsVm
        {
            get { return NotifyPropertyGet(() => ConnectionSettingsVm); }
            private set { NotifyPropertySet(() => ConnectionSettingsVm, value); }
        }

        /// <summary>
        /// Вьюмодель для вкладки разрешений
        /// </summary>
        public GroupsPermissionsToOneChannelEditorVm GroupsPermissionsToOneChannelEditorVm
        {
            get { return NotifyPropertyGet(() => GroupsPermissionsToOneChannelEditorVm); }
            private set { NotifyPropertySet(() => GroupsPermissionsToOneChannelEditorVm, value); }
        }

        /// <summary>
        /// Вьюмодель настроек детекции движения
        /// </summary>
        public MotionDetectionSettingsVm MotionDetectionSettingsVm
        {
            get { return NotifyPropertyGet(() => MotionDetectionSettingsVm); }
            private set { NotifyPropertySet(() => MotionDetectionSettingsVm, value); }
        }

        /// <summary>
        /// Вьюмодель настроек аналитики
        /// </summary>
        public ChannelAnalyzeSettingsVm ChannelAnalyzeSettingsVm
        {
            get { return NotifyPropertyGet(() => ChannelAnalyzeSettingsVm); }
            private set { NotifyPropertySet(() => ChannelAnalyzeSettingsVm, value); }
        }

        /// <summary>
        /// Результат проверки признака отключения канала
        /// </summary>
        public ValidationResult IsDisabledValidationResult
        {
            // Filled only by the disabled-flag validator's ValidationStatusChanged handler, so it
            // stays null until that validator reports. GetValidationResults puts it first.
            get { return NotifyPropertyGet(() => IsDisabledValidationResult); }
            set { NotifyPropertySet(() => IsDisabledValidationResult, value); }
        }


        /// <summary>
        /// Derived once in the constructor from the current user's group, the fake-connect flag and
        /// the available features.
        /// </summary>
        public bool CanUserEditRights
        {
            get { return NotifyPropertyGet(() => CanUserEditRights); }
            private set { NotifyPropertySet(() => CanUserEditRights, value); }
        }


        /// <summary>
        /// Set once in the constructor from the access-right provider for this channel's Id.
        /// </summary>
        public bool CanEditCameraSettings
        {
            get { return NotifyPropertyGet(() => CanEditCameraSettings); }
            private set { NotifyPropertySet(() => CanEditCameraSettings, value); }
        }

        /// <summary>
        /// Вьюмодель для выбранных настроек работы с архивом.
        /// </summary>
        public ArchiveSettingsEditorVm ArchiveSettingsEditorVm
        {
            get { return NotifyPropertyGet(() => ArchiveSettingsEditorVm); }
            private set { NotifyPropertySet(() => ArchiveSettingsEditorVm, value); }
        }

        /// <summary>
        /// Состояние галочки "Включен"
        /// true - канал включен, false - канал выключен, null - значение не задано в конфиге
        /// </summary>
        public bool? IsChannelEnabled
        {
            get { return NotifyPropertyGet(() => IsChannelEnabled); }
            set
            {
                NotifyPropertySet(() => IsChannelEnabled, value);
                // Written straight into the shared settings. The lifted negation keeps null as
                // null: true becomes IsDisabled false, and null leaves IsDisabled null.
                _channelSettings.IsDisabled = !value;
                RaiseTreeSettingsChanged();

                // Null-conditional because the constructor runs this setter before InitViewModels
                // has created the connection page.
                ConnectionSettingsVm?.ValidateCurrentServerState();

                _channelDisabledValidator.UpdateValidationObject(IsChannelEnabled);
            }
        }

        /// <summary>
        /// Базовый синхронизируемый вьюмодель настроек камеры/канала.
        /// </summary>
        public BasicCameraSettingsVm BasicCameraSettingsVm
        {
            get { return NotifyPropertyGet(() => BasicCameraSettingsVm); }
            set { NotifyPropertySet(() => BasicCameraSettingsVm, value); }
        }

        /// <summary>
        /// Выбранные настройки камеры со встроенными аналитиками
        /// </summary>
        public CameraBuiltInAnalystsSettingsVm CameraBuiltInAnalystsSettingsVm
        {
            get { return NotifyPropertyGet(() => CameraBuiltInAnalystsSettingsVm); }
            set { NotifyPropertySet(() => CameraBuiltInAnalystsSettingsVm, value); }
        }

        /// <summary>
        /// Признак наличия встроенных аналитик.
        /// </summary>
        public bool IsAnyCameraBuiltInAnalysts
        {
            // True only when the device type reports at least one built-in analyst description;
            // refreshed each time those settings are rebuilt.
            get { return NotifyPropertyGet(() => IsAnyCameraBuiltInAnalysts); }
            set { NotifyPropertySet(() => IsAnyCameraBuiltInAnalysts, value); }
        }


        public ChannelSettingsEditorVm(CommonConfig commonConfig, ConfiguratorServerInfo configuratorServerInfo, bool isFakeConnect, BasicCameraSettingsVm basicCameraSettingsVm,
            IChannelSettings channelSettings, ICamerasViewModelsFactory camerasViewModelsFactory, IPermissionsToOneChannelSettings permissionsToOneChannelSettings,
            DeviceInfoProvider deviceInfoProvider, DisabledFeaturesInfo disabledFeaturesInfo,
            IAccessRightProvider accessRightProvider, string channelsCountInfoText = null)
        {
            _cmnConf = commonConfig;
            ChannelsCountInfoText = channelsCountInfoText;
            _channelSettings = channelSettings;
            _camerasViewModelsFactory = camerasViewModelsFactory;
            _permissionsToOneChannelSettings = permissionsToOneChannelSettings;
            _deviceInfoProvider = deviceInfoProvider;
            _accessRightProvider = accessRightProvider;

            // Must exist and be subscribed before IsChannelEnabled is first assigned, since that
            // setter calls UpdateValidationObject on it.
            _channelDisabledValidator = new IsChannelDisabledValidator(basicCameraSettingsVm.IsGroupSettings, channelSettings.ChannelGeneralSettings);
            _channelDisabledValidator.ValidationStatusChanged += ChannelDisabledValidatorOnValidationStatusChanged;

            // Maps the stored flag to the checkbox: IsDisabled true gives false, false gives true,
            // null stays null. Going through the setter writes the same value back and feeds the
            // validator.
            IsChannelEnabled = _channelSettings.IsDisabled == null ? null : (Nullable<bool>)!_channelSettings.IsDisabled;

            ProcessFullChannelPath();

            BasicCameraSettingsVm = basicCameraSettingsVm;
            BasicCameraSettingsVm.BasicCameraSettingsChanged += OnBasicCameraSettingsChanged;
            BasicCameraSettingsVm.MotionDetectorSettingsChanged += OnMotionDetectorSettingsChanged;

            _testingValidator = new ChannelTestValidator();

            // currentUser can be null when no user matches the credentials; the next line then
            // yields false.
            User currentUser = commonConfig.FindUserByAuthInfo(configuratorServerInfo.Credentials.AuthInfo);


            // Example: the user is found, but the group is not admin, so this is false. A fake
            // connect then forces true. If group permissions are unavailable and there is exactly
            // one user group, the last check forces false again, overriding the fake connect.
            CanUserEditRights = currentUser?.Group != null && currentUser.Group.IsAdmin;
            if (isFakeConnect)
            {
                CanUserEditRights = true;
            }
            if (!disabledFeaturesInfo.IsGroupPermissionsAvailable() && commonConfig.UserGroupsCount == 1)
            {
                CanUserEditRights = false;
            }

            var channelGuid = _channelSettings.ChannelGeneralSettings.Id;
            CanEditCameraSettings = accessRightProvider.CanCurrentUserModifyChannelSettings(channelGuid);
        }


        /// <summary>
        /// Drops the subscribers of these three events only. Handlers this object attached to its
        /// pages remain in place.
        /// </summary>
        public void Dispose()
        {
            FullChannelPathChanged = null;
            TreeSettingsChanged = null;
            ValidationResultChanged = null;
        }

        /// <summary>
        /// Call once, after construction and before any member that reads the pages. For group
        /// settings it builds the permission, motion-detection, archive and connection pages, but
        /// no connection-testing, analyze or built-in-analyst pages.
        /// </summary>
        public void InitViewModels()
        {
            bool isChannelSettings = !BasicCameraSettingsVm.IsGroupSettings;

            GroupsPermissionsToOneChannelEditorVm = _camerasViewModelsFactory.CreateGroupsPermissionsToOneChannelEditorVm(isChannelSettings, BasicCameraSettingsVm, _permissionsToOneChannelSettings);
            // The header is hidden here, not in the factory.
            GroupsPermissionsToOneChannelEditorVm.ShowHeader = false;

            if (!BasicCameraSettingsVm.IsGroupSettings)
            {
                ChannelConnectionTestingVm = _camerasViewModelsFactory.CreateChannelConnectionTestingVm(_channelSettings, _testingValidator, BasicCameraSettingsVm, _deviceInfoProvider);
                ChannelConnectionTestingVm.ValidationResultChanged += OnValidationResultChanged;
            }

            MotionDetectionSettingsVm = _camerasViewModelsFactory.CreateMotionDetectionSettingsVm(_channelSettings, BasicCameraSettingsVm, _deviceInfoProvider, _accessRightProvider);
            MotionDetectionSettingsVm.SettingsForAnalyzeChanged += OnSettingsForAnalyzeChanged;
            MotionDetectionSettingsVm.ValidationResultChanged += OnValidationResultChanged;
            MotionDetectionSettingsVm.ConfigureCameraStreamsExecuted += RaiseConfigureCameraStreamsExecuted;

            ArchiveSettingsEditorVm = _camerasViewModelsFactory.CreateArchiveSettingsEditorVm(_channelSettings, BasicCameraSettingsVm, _deviceInfoProvider);
            ArchiveSettingsEditorVm.ValidationResultChanged += OnValidationResultChanged;
            ArchiveSettingsEditorVm.ConfigureArchiveEcxecuted += RaiseConfigureArchiveExecuted;
            ArchiveSettingsEditorVm.ConfigureCameraStreamsExecuted += RaiseConfigureCameraStreamsExecuted;

            ConnectionSettingsVm = _camerasViewModelsFactory.CreateConnectionSettingsVm(_channelSettings, BasicCameraSettingsVm, _deviceInfoProvider, _accessRightProvider);
            ConnectionSettingsVm.TestableSettingsChanged += ChannelTabVmOnTestableSettingsChanged;
            ConnectionSettingsVm.GeneralServerChanged += OnGeneralServerChanged;
            // This binds the handler of the current motion-detection instance, so that page must
            // already exist. ReCreateMotionDetectorSettings moves the binding when the instance is
            // replaced.
            ConnectionSettingsVm.SelectedVideoStreamFormatChanged += MotionDetectionSettingsVm.NotifySelectedVideoStreamFormatChanged;

            // Groups stop here. Their connection page does not forward validation or tree changes,
            // and they get no analyze or built-in-analyst page.
            if (BasicCameraSettingsVm.IsGroupSettings)
            {
                return;
            }

            ConnectionSettingsVm.ValidationResultChanged += OnValidationResultChanged;
            ConnectionSettingsVm.TreeSettingsChanged += RaiseTreeSettingsChanged;

            ReCreateAnalyzeSettings();
            ReCreateCameraBuiltInAnalystsSettings();
        }

        /// <summary>
        /// Needs InitViewModels to have run, because the permissions editor is created there.
        /// </summary>
        public void ApplyChangesForPermissions()
        {
            GroupsPermissionsToOneChannelEditorVm.ApplyChanges();
        }

        /// <summary>
        /// Reacts only to a rename of this editor's own channel. It uses the tree item's new name
        /// rather than the name in the stored settings.
        /// </summary>
        public void OnChannelNameChanged(GUISDK.ConfigureChannelsTreeViewModel vm)
        {
            if (vm == null || vm.Description.Id != _channelSettings.ChannelGeneralSettings.Id)
            {
                return;
            }

            var fullChannelPath = FullChannelPathGetter.GetFullChannelPath(vm.Description.Id, vm.Name, _cmnConf);
            FullChannelPathChanged?.Invoke(fullChannelPath);
        }

        /// <summary>
        /// Builds the path from the name held in the shared settings and raises it to whoever is
        /// subscribed at that moment.
        /// </summary>
        public void ProcessFullChannelPath()
        {
            var fullChannelPath = FullChannelPathGetter.GetFullChannelPath(_channelSettings.ChannelGeneralSettings.Id, _channelSettings.Name, _cmnConf);
            FullChannelPathChanged?.Invoke(fullChannelPath);
        }

        /// <summary>
        /// A sub-editor that does not exist counts as incorrect. Before InitViewModels both are
        /// null, and the result is false.
        /// </summary>
        /// <summary>The results of the channel's own check and of every page that has its editor.</summary>
        public List<ValidationResult> GetValidationResults()
        {
            // The channel's own check always comes first, even while it is still null. Page
            // results follow in the order connection, connection testing, motion detection,
            // archive.
            var validationResults = new List<ValidationResult> { IsDisabledValidationResult };
            foreach (var page in new IValidationResultProvider[] { ConnectionSettingsVm, ChannelConnectionTestingVm, MotionDetectionSettingsVm, ArchiveSettingsEditorVm })
            {
                // Pages not yet created are skipped, as is the testing page for groups. The
                // analyze page is never asked.
                if (page != null)
                    validationResults.AddRange(page.GetValidationResults());
            }

            return validationResults;
        }

        /// <summary>
        /// Example: archive returns true but the motion page is missing, so its value is null; null
        /// == true is false and the method returns false.
        /// </summary>
        public bool AreSettingsCorrect()
        {
            var isArchiveCorrect = ArchiveSettingsEditorVm?.AreSettingsCorrect();
            var isMotionDetectorCorrect = MotionDetectionSettingsVm?.AreSettingsCorrect();

            return isArchiveCorrect == true && isMotionDetectorCorrect == true;
        }

        /// <summary>
        /// Raised by the motion-detection page. Both the analyze and the archive pages are rebuilt,
        /// because they are built from the same shared settings.
        /// </summary>
        private void OnSettingsForAnalyzeChanged()
        {
            ReCreateAnalyzeSettings();
            ReCreateArchiveSettings();
        }

        /// <summary>
        /// Runs for groups as well. The old page is unhooked first, so it cannot keep forwarding
        /// validation or configure requests after it is replaced.
        /// </summary>
        private void ReCreateArchiveSettings()
        {
            if (ArchiveSettingsEditorVm != null)
            {
                ArchiveSettingsEditorVm.ValidationResultChanged -= OnValidationResultChanged;
                ArchiveSettingsEditorVm.ConfigureArchiveEcxecuted -= RaiseConfigureArchiveExecuted;
                ArchiveSettingsEditorVm.ConfigureCameraStreamsExecuted -= RaiseConfigureCameraStreamsExecuted;
            }

            ArchiveSettingsEditorVm = _camerasViewModelsFactory.CreateArchiveSettingsEditorVm(_channelSettings, BasicCameraSettingsVm, _deviceInfoProvider);
            ArchiveSettingsEditorVm.ValidationResultChanged += OnValidationResultChanged;
            ArchiveSettingsEditorVm.ConfigureArchiveEcxecuted += RaiseConfigureArchiveExecuted;
            ArchiveSettingsEditorVm.ConfigureCameraStreamsExecuted += RaiseConfigureCameraStreamsExecuted;
        }

        /// <summary>
        /// Groups have no analyze page. Only the tree-change handler is attached, so only that one
        /// is removed.
        /// </summary>
        private void ReCreateAnalyzeSettings()
        {
            if (BasicCameraSettingsVm.IsGroupSettings)
            {
                return;
            }

            if (ChannelAnalyzeSettingsVm != null)
            {
                ChannelAnalyzeSettingsVm.TreeSettingsChanged -= RaiseTreeSettingsChanged;
            }

            ChannelAnalyzeSettingsVm = _camerasViewModelsFactory.CreateChannelAnalyzeSettingsVm(_channelSettings, BasicCameraSettingsVm, _deviceInfoProvider);
            ChannelAnalyzeSettingsVm.TreeSettingsChanged += RaiseTreeSettingsChanged;
        }

        private void ReCreateCameraBuiltInAnalystsSettings()
        {
            if (BasicCameraSettingsVm.IsGroupSettings)
            {
                return;
            }

            // The descriptions depend only on the device type currently chosen in the basic
            // settings.
            var cameraBuiltInAnalystDescriptions = _deviceInfoProvider.GetCameraBuiltInAnalystDescriptions(BasicCameraSettingsVm.DevTypeId);

            // Null or empty descriptions set IsAnyCameraBuiltInAnalysts to false.
            if (cameraBuiltInAnalystDescriptions != null && cameraBuiltInAnalystDescriptions.Any())
            {
                IsAnyCameraBuiltInAnalysts = true;
            }
            else
            {
                IsAnyCameraBuiltInAnalysts = false;
            }

            // The page is created even when there are no descriptions; the flag above tells the
            // view whether any exist. No handlers are attached, so nothing is unhooked on
            // replacement.
            CameraBuiltInAnalystsSettingsVm = _camerasViewModelsFactory.CreateCameraBuiltInAnalystsSettingsVm(_deviceInfoProvider, BasicCameraSettingsVm, _channelSettings);
        }


        /// <summary>
        /// Rebuilds every device-dependent page for channels. The connection page is notified last,
        /// after the others already reflect the new basic settings.
        /// </summary>
        private void OnBasicCameraSettingsChanged()
        {
            if (BasicCameraSettingsVm.IsGroupSettings)
            {
                return;
            }

            ReCreateAnalyzeSettings();
            ReCreateMotionDetectorSettings();
            ReCreateArchiveSettings();
            ReCreateCameraBuiltInAnalystsSettings();

            ConnectionSettingsVm?.NotifyBasicCameraSettingsChanged();
        }

        private void RaiseTreeSettingsChanged()
        {
            // Every tree-change source goes through here, so listeners always get the channel Id,
            // not the Id of the page that changed.
            TreeSettingsChanged?.Invoke(_channelSettings.ChannelGeneralSettings.Id);
        }

        /// <summary>
        /// Passes through the server Id supplied by the archive page.
        /// </summary>
        private void RaiseConfigureArchiveExecuted(Guid serverId)
        {
            ConfigureArchiveExecuted?.Invoke(serverId);
        }

        /// <summary>
        /// Passes through the camera Id supplied by the motion-detection or archive page.
        /// </summary>
        private void RaiseConfigureCameraStreamsExecuted(Guid cameraId)
        {
            ConfigureCameraStreamsExecuted?.Invoke(cameraId);
        }

        /// <summary>
        /// Replacing this page also moves the connection page's stream-format subscription from the
        /// old instance to the new one. Otherwise format changes would reach only the discarded
        /// page.
        /// </summary>
        private void ReCreateMotionDetectorSettings()
        {
            if (MotionDetectionSettingsVm != null)
            {
                MotionDetectionSettingsVm.ValidationResultChanged -= OnValidationResultChanged;
                MotionDetectionSettingsVm.SettingsForAnalyzeChanged -= OnSettingsForAnalyzeChanged;
                MotionDetectionSettingsVm.ConfigureCameraStreamsExecuted -= RaiseConfigureCameraStreamsExecuted;
                if (ConnectionSettingsVm != null)
                {
                    ConnectionSettingsVm.SelectedVideoStreamFormatChanged -= MotionDetectionSettingsVm.NotifySelectedVideoStreamFormatChanged;
                }
            }

            MotionDetectionSettingsVm = _camerasViewModelsFactory.CreateMotionDetectionSettingsVm(_channelSettings, BasicCameraSettingsVm, _deviceInfoProvider, _accessRightProvider);
            MotionDetectionSettingsVm.SettingsForAnalyzeChanged += OnSettingsForAnalyzeChanged;
            MotionDetectionSettingsVm.ValidationResultChanged += OnValidationResultChanged;
            MotionDetectionSettingsVm.ConfigureCameraStreamsExecuted += RaiseConfigureCameraStreamsExecuted;
            if (ConnectionSettingsVm != null)
            {
                ConnectionSettingsVm.SelectedVideoStreamFormatChanged += MotionDetectionSettingsVm.NotifySelectedVideoStreamFormatChanged;
            }
        }

        /// <summary>
        /// Listeners are told before the pages are rebuilt. For groups the analyze and
        /// built-in-analyst rebuilds return at once, but the motion-detection and archive pages are
        /// still recreated.
        /// </summary>
        private void ChannelTabVmOnTestableSettingsChanged()
        {
            TestableSettingsChanged?.Invoke();
            ReCreateAnalyzeSettings();
            ReCreateMotionDetectorSettings();
            ReCreateArchiveSettings();
            ReCreateCameraBuiltInAnalystsSettings();

            if (!BasicCameraSettingsVm.IsGroupSettings)
            {
                ChannelConnectionTestingVm?.ClearPreview();
                // Clears the old preview, then reloads the fields for the changed settings.
                ChannelConnectionTestingVm?.RefreshFieldsFromSecChannel(true);
            }

            // IsDisabled true gives ChannelDisabled; false or null gives ChannelEnabled.
            _testingValidator?.UpdateValidationObject(_channelSettings.IsDisabled == true
                ? ChannelConnectionTestStatus.ChannelDisabled : ChannelConnectionTestStatus.ChannelEnabled);
        }

        /// <summary>
        /// Every page's validation change is collapsed into one parameterless event; listeners then
        /// call GetValidationResults or AreSettingsCorrect.
        /// </summary>
        private void OnValidationResultChanged()
        {
            ValidationResultChanged?.Invoke();
        }

        private void ChannelDisabledValidatorOnValidationStatusChanged(ValidationResult validationResult)
        {
            IsDisabledValidationResult = validationResult;
        }

        /// <summary>
        /// Subscribed to the basic settings. Only the analyze page is rebuilt, and that rebuild is
        /// skipped for groups.
        /// </summary>
        private void OnMotionDetectorSettingsChanged()
        {
            ReCreateAnalyzeSettings();
        }

        private void OnGeneralServerChanged()
        {
            // Subscribed only after the archive page is first built, and every rebuild reassigns
            // it. The archive page is updated before the analyze page is rebuilt and the tree is
            // told.
            ArchiveSettingsEditorVm.NotifyAboutGeneralServerChanged();
            ReCreateAnalyzeSettings();
            RaiseTreeSettingsChanged();
        }
    }
}
