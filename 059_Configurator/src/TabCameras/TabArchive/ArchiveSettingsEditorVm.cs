/*
 * Binds the archive settings of one channel, or of a group of channels, to the editor UI. The
 * constructor copies values from IChannelArchiveSettings into bindable properties. Most setters
 * write the value back into that settings object and then ask ArchiveSettingsEditorValidationVm to
 * refresh the matching validator; its ValidationResultChanged is relayed through this class's own
 * event. The archive stream type is read from the camera streams editor at creation and again
 * whenever that editor raises ArchiveStreamTypeChanged, and each read rebuilds the thinning view
 * model. Schedule editing goes through a RecordingScheduleVm shown by the window presenter, and
 * Dispose releases it and unsubscribes from the streams editor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator;
using Configurator.Common;
using Localization.Strings.Configurator;
using GUISDK;
using GUISDK.Controls;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using GUISDK.Validators;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.TabCameras.TabArchive
{
    /// <summary>
    /// Редактор настроек канала
    /// </summary>
    internal class ArchiveSettingsEditorVm : BaseViewModel, IDisposable, IValidationResultProvider
    {
        #region Fields

        /// <summary>
        /// Source of ArchiveStreamType; subscribed to in the constructor and unsubscribed in
        /// Dispose.
        /// </summary>
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
        /// <summary>
        /// The settings object the property setters write into, so edits land there as soon as a
        /// property changes.
        /// </summary>
        private readonly IChannelArchiveSettings _channelArchiveSettings;
        /// <summary>
        /// Resolves the server that owns the channel and, through its out flag, whether the archive
        /// may be configured.
        /// </summary>
        private readonly IChannelServerProvider _channelServerProvider;

        /// <summary>
        /// Created once in the constructor and reused each time the schedule window opens; its OK
        /// and Cancel events are handled by OnScheduleApplied and OnScheduleCanceled.
        /// </summary>
        private readonly RecordingScheduleVm _recordingScheduleVm;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IWindowPresenter _windowPresenter;

        /// <summary>
        /// Флаг, указывающий, было ли применено расписание
        /// </summary>
        private bool _scheduleWasApplied;

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор окна редактора настроек выбранного канала
        /// </summary>
        public ArchiveSettingsEditorVm(
            IChannelArchiveSettings channelArchiveSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            IDeviceInfoProvider deviceInfoProvider,
            IDisabledFeaturesInfo disabledFeaturesInfo,
            BasicCameraSettingsVm basicCameraSettingsVm,
            IWindowPresenter windowPresenter,
            IUserInteractiveService userInteractiveService, IChannelServerProvider channelServerProvider)
        {
            _windowPresenter = windowPresenter;
            _userInteractiveService = userInteractiveService;
            DisabledFeaturesInfo = disabledFeaturesInfo;

            _channelArchiveSettings = channelArchiveSettings;
            BasicCameraSettingsVm = basicCameraSettingsVm;
            _channelServerProvider = channelServerProvider;
            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            // Without the matching removal in Dispose, the streams editor's event would keep a
            // reference to this instance.
            _cameraStreamsSettingsEditor.ArchiveStreamTypeChanged += UpdateArchiveStreamType;

            bool canConfigureArchive;
            // Only the out flag is used here; the returned server is discarded.
            _channelServerProvider.GetServerByChannelId(channelArchiveSettings.ChannelGeneralSettings.Id, out canConfigureArchive);
            CanConfigureArchive = canConfigureArchive;

            // Must be created before any property assignment below, because the setters of
            // UseMcArchive, AllowChangeArchiveStream, ChannelArchiveModes and others call into it
            // and would throw a NullReferenceException if it were still null.
            ArchiveSettingsEditorValidationVm = new ArchiveSettingsEditorValidationVm(
                channelArchiveSettings, BasicCameraSettingsVm, _channelServerProvider);
            // Consumers subscribe only to this class's ValidationResultChanged, and every change
            // reported by the validation model is forwarded to them.
            ArchiveSettingsEditorValidationVm.ValidationResultChanged += () => ValidationResultChanged?.Invoke();

            // Must exist before UseMcArchive is assigned on the next lines, since that setter
            // writes SdArchiveSyncParamsVm.UseMcArchive.
            SdArchiveSyncParamsVm = new SdArchiveSyncParamsVm(deviceInfoProvider, _channelArchiveSettings,
                BasicCameraSettingsVm, _userInteractiveService);

            UseMcArchive = _channelArchiveSettings.IsArchiveActive;
            AllowChangeArchiveStream = _channelArchiveSettings.IsAllowingChangeArchiveStreamActive;

            ChannelArchiveModes = _channelArchiveSettings.ArchiveMode;
            ArchiveRecordingTempIsActive = _channelArchiveSettings.IsArcRecTempActive;
            ArchiveRecordingTemp = _channelArchiveSettings.ArcRecTemp;

            _recordingScheduleVm = new RecordingScheduleVm(Localization.Strings.Configurator.ChannelSettingsEditor.RecordBySheduleWndTitle);
            _recordingScheduleVm.SuccesfullyOk += OnScheduleApplied;
            _recordingScheduleVm.SuccesfullyCancel += OnScheduleCanceled;

            OpenRecordingScheduleCommand = new RelayCommand(OpenRecordingSchedule);

            // In group mode, pre- and post-recording times are not loaded, so their formatted
            // texts and RecordingHelpText are not built here.
            if (!BasicCameraSettingsVm.IsGroupSettings)
            {
                // The pre-recording setter formats RecordingHelpText with the current
                // PostRecordingTimeSec. The next line then reformats it with both loaded values.
                PreRecordingTimeSec = _channelArchiveSettings.ArcPreMotionDetectorRecTime;
                PostRecordingTimeSec = _channelArchiveSettings.ArcPostMotionDetectorRecTime;
            }

            SoundRecIsActive = _channelArchiveSettings.IsSoundRecActive;
            SoundRecIsEnabled = _channelArchiveSettings.IsSoundRecEnabled;

            // A special recorder license forces the MC archive off and locks the checkbox.
            // Otherwise the checkbox is enabled, and the loaded UseMcArchive value is kept.
            if (_channelArchiveSettings.ChannelGeneralSettings.IsSpecialRecorderLicenseActive)
            {
                UseMcArchive = false;
                UseMcArchiveEnabled = false;
            }
            else
            {
                UseMcArchiveEnabled = true;
            }

            // Runs the ArchiveStreamType setter, which creates ArchiveThinningSettingsVm and may
            // force AllowChangeArchiveStream to false for JPEG. ArchiveThinningSettingsVm stays
            // null until this line.
            ArchiveStreamType = _cameraStreamsSettingsEditor.ArchiveStreamType;

            // Comparing with != true treats a null archive flag the same as false.
            if (channelArchiveSettings.IsArchiveActive != true && !BasicCameraSettingsVm.IsGroupSettings)
            {
                SoundRecIsActive = false;
            }

            ConfigureArchiveCommand = new RelayCommand(OnConfigureArchiveExecuted);
            ConfigureCameraCommand = new RelayCommand(OnConfigureCameraStreamsExecute);

            // Computes server-side availability and the storage button text once at creation.
            // Later server changes need another call to NotifyAboutGeneralServerChanged.
            NotifyAboutGeneralServerChanged();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Raised whenever ArchiveSettingsEditorValidationVm reports that its results changed.
        /// </summary>
        public event Action ValidationResultChanged;

        /// <summary>
        /// Настроки архива
        /// </summary>
        public RelayCommand ConfigureArchiveCommand { get; }

        /// <summary>
        /// Событие, возникающее при открытии настроек архива для группы
        /// </summary>
        public event Action<Guid> ConfigureArchiveEcxecuted;

        /// <summary>
        /// Executing it raises ConfigureCameraStreamsExecuted with the channel id.
        /// </summary>
        public RelayCommand ConfigureCameraCommand { get; }

        public event Action<Guid> ConfigureCameraStreamsExecuted;

        public BasicCameraSettingsVm BasicCameraSettingsVm { get; }

        #region Settings of Archive Thinning

        /// <summary>
        /// Replaced with a new instance on every ArchiveStreamType assignment. NotifyPropertySet
        /// tells bindings about the swap.
        /// </summary>
        public ArchiveThinningSettingsVm ArchiveThinningSettingsVm
        {
            get => NotifyPropertyGet(() => ArchiveThinningSettingsVm);
            private set => NotifyPropertySet(() => ArchiveThinningSettingsVm, value);
        }

        #endregion

        /// <summary>
        /// Настройки синхронизации архива с SD
        /// </summary>
        public SdArchiveSyncParamsVm SdArchiveSyncParamsVm { get; }

        /// <summary>
        /// Сохранение в архив MC
        /// </summary>
        public bool? UseMcArchive
        {
            get => NotifyPropertyGet(() => UseMcArchive);
            set
            {
                // The early return skips the write-back and the validator refresh when nothing
                // changed. It also ends the chain when UseMcArchiveEnabled sets false on an
                // already false value.
                if (UseMcArchive == value) return;
                NotifyPropertySet(() => UseMcArchive, value);
                _channelArchiveSettings.IsArchiveActive = value;
                SdArchiveSyncParamsVm.UseMcArchive = value;
                // For a single channel, turning the MC archive off also turns sound recording off.
                // Group settings leave sound recording as it is.
                if (value == false && BasicCameraSettingsVm.IsGroupSettings == false)
                {
                    SoundRecIsActive = false;
                }

                // The validator is told whether a schedule was applied through OnScheduleChanged
                // during this editor's lifetime.
                ArchiveSettingsEditorValidationVm.UpdateValidators(_scheduleWasApplied);
            }
        }

        /// <summary>
        /// Turning this off also forces UseMcArchive to false. Turning it on leaves UseMcArchive
        /// unchanged.
        /// </summary>
        public bool UseMcArchiveEnabled
        {
            get => NotifyPropertyGet(() => UseMcArchiveEnabled);
            private set
            {
                NotifyPropertySet(() => UseMcArchiveEnabled, value);
                if (!UseMcArchiveEnabled) UseMcArchive = false;
            }
        }

        /// <summary>
        /// Разрешать изменять поток для архива
        /// </summary>
        public bool? AllowChangeArchiveStream
        {
            get => NotifyPropertyGet(() => AllowChangeArchiveStream);
            set
            {
                // There is no equality check, so every assignment writes through and refreshes the
                // validator, even when the value is unchanged.
                NotifyPropertySet(() => AllowChangeArchiveStream, value);
                _channelArchiveSettings.IsAllowingChangeArchiveStreamActive = AllowChangeArchiveStream;
                ArchiveSettingsEditorValidationVm.UpdateAllowChangeArchiveStreamValidator();
            }
        }

        public ChannelArchiveModes ChannelArchiveModes
        {
            get => NotifyPropertyGet(() => ChannelArchiveModes);
            set
            {
                NotifyPropertySet(() => ChannelArchiveModes, value);
                _channelArchiveSettings.ArchiveMode = ChannelArchiveModes;
                // As with UseMcArchive, the mode validator gets _scheduleWasApplied, so the result
                // can differ before and after OnScheduleChanged.
                ArchiveSettingsEditorValidationVm.UpdateArchiveModeValidator(_scheduleWasApplied);
            }
        }

        public bool? ArchiveRecordingTempIsActive
        {
            get => NotifyPropertyGet(() => ArchiveRecordingTempIsActive);
            set
            {
                NotifyPropertySet(() => ArchiveRecordingTempIsActive, value);
                _channelArchiveSettings.IsArcRecTempActive = ArchiveRecordingTempIsActive;
                // Both the flag's validator and the ArchiveRecordingTemp validator are refreshed,
                // so the rate is rechecked whenever the flag changes.
                ArchiveSettingsEditorValidationVm.UpdateArchiveRecordingTempIsActiveValidator();
                ArchiveSettingsEditorValidationVm.UpdateArchiveRecTempValidator();
            }
        }

        public int? ArchiveRecordingTemp
        {
            get => NotifyPropertyGet(() => ArchiveRecordingTemp);
            set
            {
                NotifyPropertySet(() => ArchiveRecordingTemp, value);
                _channelArchiveSettings.ArcRecTemp = ArchiveRecordingTemp;
                ArchiveSettingsEditorValidationVm.UpdateArchiveRecTempValidator();
            }
        }

        /// <summary>
        /// Предзапись
        /// </summary>
        public int PreRecordingTimeSec
        {
            get => NotifyPropertyGet(() => PreRecordingTimeSec);
            set
            {
                NotifyPropertySet(() => PreRecordingTimeSec, value);
                _channelArchiveSettings.ArcPreMotionDetectorRecTime = PreRecordingTimeSec;
                // With pre = 5 and post = 10, the pre text becomes FormattedSecondStr filled with
                // 5, and the help text becomes RecordingHelp filled with 5 and 10.
                PreRecordingTimeSecText = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.FormattedSecondStr, PreRecordingTimeSec);
                RecordingHelpText = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.RecordingHelp, PreRecordingTimeSec, PostRecordingTimeSec);
            }
        }

        /// <summary>
        /// Постзапись
        /// </summary>
        public int PostRecordingTimeSec
        {
            get => NotifyPropertyGet(() => PostRecordingTimeSec);
            set
            {
                NotifyPropertySet(() => PostRecordingTimeSec, value);
                _channelArchiveSettings.ArcPostMotionDetectorRecTime = PostRecordingTimeSec;
                // Mirrors the pre-recording setter, and rebuilds the shared help text from both
                // current values.
                PostRecordingTimeSecText = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.FormattedSecondStr, PostRecordingTimeSec);
                RecordingHelpText = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.RecordingHelp, PreRecordingTimeSec, PostRecordingTimeSec);
            }
        }

        public string PreRecordingTimeSecText
        {
            get => NotifyPropertyGet(() => PreRecordingTimeSecText);
            set => NotifyPropertySet(() => PreRecordingTimeSecText, value);
        }

        public string RecordingHelpText
        {
            get => NotifyPropertyGet(() => RecordingHelpText);
            set => NotifyPropertySet(() => RecordingHelpText, value);
        }

        public string PostRecordingTimeSecText
        {
            get => NotifyPropertyGet(() => PostRecordingTimeSecText);
            set => NotifyPropertySet(() => PostRecordingTimeSecText, value);
        }

        /// <summary>
        /// Assigned only by NotifyAboutGeneralServerChanged.
        /// </summary>
        public string StorageArchiveSettingText
        {
            get => NotifyPropertyGet(() => StorageArchiveSettingText);
            private set => NotifyPropertySet(() => StorageArchiveSettingText, value);
        }

        /// <summary>
        /// Unlike SoundRecIsActive, this value is not written back to the settings object.
        /// </summary>
        public bool? SoundRecIsEnabled
        {
            get => NotifyPropertyGet(() => SoundRecIsEnabled);
            set => NotifyPropertySet(() => SoundRecIsEnabled, value);
        }

        public bool? SoundRecIsActive
        {
            get => NotifyPropertyGet(() => SoundRecIsActive);
            set
            {
                NotifyPropertySet(() => SoundRecIsActive, value);
                // Writes through, and the sound settings validator then rechecks the new value.
                _channelArchiveSettings.IsSoundRecActive = SoundRecIsActive;
                ArchiveSettingsEditorValidationVm.UpdateArchiveSoundRecSettingsValidator();
            }
        }

        /// <summary>
        /// Set in the constructor from the out flag of GetServerByChannelId.
        /// </summary>
        public bool CanConfigureArchive
        {
            get => NotifyPropertyGet(() => CanConfigureArchive);
            set => NotifyPropertySet(() => CanConfigureArchive, value);
        }

        /// <summary>
        /// True only when the channel resolves to a server and the current user's group may
        /// configure servers.
        /// </summary>
        public bool IsAvailableServerSideArchiveSettings
        {
            get => NotifyPropertyGet(() => IsAvailableServerSideArchiveSettings);
            set => NotifyPropertySet(() => IsAvailableServerSideArchiveSettings, value);
        }

        public StreamTypes? ArchiveStreamType
        {
            get => NotifyPropertyGet(() => ArchiveStreamType);
            set
            {
                NotifyPropertySet(() => ArchiveStreamType, value);
                // For a single channel, a JPEG archive stream forces stream switching off. A null
                // AllowChangeArchiveStream is left as null.
                if (ArchiveStreamType == StreamTypes.JPEG && BasicCameraSettingsVm.IsGroupSettings == false)
                    if (AllowChangeArchiveStream != null)
                        AllowChangeArchiveStream = false;

                // A fresh thinning model is built from the current thinning settings on every
                // assignment, including the first one in the constructor. Any state held by the
                // previous instance is dropped.
                ArchiveThinningSettingsVm = new ArchiveThinningSettingsVm(
                    _channelArchiveSettings.ThinningSettings, DisabledFeaturesInfo);

                ArchiveSettingsEditorValidationVm.UpdateAllowChangeArchiveStreamValidator();
            }
        }

        public ICommand OpenRecordingScheduleCommand { get; }

        /// <summary>
        /// Evaluated on each read, and raises no change notification.
        /// </summary>
        public bool IsArchivingStreamMjpeg => _channelArchiveSettings.IsArchivingStreamMjpeg();

        public IDisabledFeaturesInfo DisabledFeaturesInfo { get; }

        /// <summary>
        /// Assigned once in the constructor.
        /// </summary>
        public ArchiveSettingsEditorValidationVm ArchiveSettingsEditorValidationVm
        {
            get => NotifyPropertyGet(() => ArchiveSettingsEditorValidationVm);
            private set => NotifyPropertySet(() => ArchiveSettingsEditorValidationVm, value);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Releases the schedule model and detaches from the streams editor's event. The
        /// subscriptions to the schedule model and the validation model are left in place.
        /// </summary>
        public void Dispose()
        {
            _recordingScheduleVm?.Dispose();
            _cameraStreamsSettingsEditor.ArchiveStreamTypeChanged -= UpdateArchiveStreamType;
        }

        /// <summary>
        /// Returns a new list holding the validation model's current results.
        /// </summary>
        public List<ValidationResult> GetValidationResults()
        {
            var result = new List<ValidationResult>();

            var validationResults = ArchiveSettingsEditorValidationVm.GetValidationResults();
            result.AddRange(validationResults);

            return result;
        }

        public bool AreSettingsCorrect()
        {
            // Refreshes the thinning validator first. The ?. yields null when
            // ArchiveThinningSettingsVm is null, and null == true is false, so that case returns
            // false.
            ArchiveSettingsEditorValidationVm.UpdateThinningValidator();
            return ArchiveThinningSettingsVm?.IsThinningSettingsCorrect() == true;
        }

        /// <summary>
        /// Событие применения расписания
        /// </summary>
        public void OnScheduleChanged()
        {
            // Once set, the flag is never cleared for this instance. Later validator refreshes in
            // the UseMcArchive and ChannelArchiveModes setters also see it.
            _scheduleWasApplied = true;
            ArchiveSettingsEditorValidationVm.UpdateArchiveModeValidator(_scheduleWasApplied);
        }

        public void NotifyAboutGeneralServerChanged()
        {
            var generalServer = GetGeneralServer();

            // When generalServer is null, IsAvailableServerSideArchiveSettings is false, so the
            // ternary below reads generalServer.Name only for a resolved server.
            IsAvailableServerSideArchiveSettings = generalServer != null && UserSession.CurrentUser.Group.CanConfigureServers;
            StorageArchiveSettingText = IsAvailableServerSideArchiveSettings
                ? string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.StorageArchiveParamsBtn, generalServer.Name)
                : Localization.Strings.Configurator.ChannelSettingsEditor.EmptyStorageArchiveParamsBtn;

            ArchiveSettingsEditorValidationVm.UpdateServerArchiveSettingsAvailabilityValidator();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Raises ConfigureArchiveEcxecuted with the id of the channel's server, not the channel.
        /// </summary>
        private void OnConfigureArchiveExecuted(object obj)
        {
            // Stops here when the interactive service reports that server settings cannot be
            // opened without saving the full configuration.
            if (!_userInteractiveService.CanOpenServerSettingsWithoutSavingFullConfig())
            {
                return;
            }

            var generalServer = GetGeneralServer();
            ConfigureArchiveEcxecuted?.Invoke(generalServer.Id);
        }

        private void OnConfigureCameraStreamsExecute(object obj)
        {
            ConfigureCameraStreamsExecuted?.Invoke(_channelArchiveSettings.ChannelGeneralSettings.Id);
        }

        /// <summary>
        /// Returns the server for the channel and discards the can-configure flag.
        /// </summary>
        private ISecServerProvider GetGeneralServer()
        {
            var channelId = _channelArchiveSettings.ChannelGeneralSettings.Id;
            return _channelServerProvider.GetServerByChannelId(channelId, out _);
        }

        private void OpenRecordingSchedule(object obj)
        {
            // Reloads the stored intervals before each opening, so the window starts from the
            // settings and not from an earlier edit.
            _recordingScheduleVm.InitialWeekIntervals = _channelArchiveSettings.ArchiveSheduleWeekIntervals;
            var recordingScheduleOptions = new WindowPresenterOptions(
                false,
                WindowBottomButtons.Ok,
                WindowPresenterColorScheme.Default,
                true);

            // The outcome comes back through the SuccesfullyOk and SuccesfullyCancel handlers
            // subscribed in the constructor.
            _windowPresenter.ShowOkCancel(_recordingScheduleVm, recordingScheduleOptions);
        }

        private void OnScheduleApplied()
        {
            // Copies the edited intervals into the settings and then disposes the view, as Cancel
            // does. _scheduleWasApplied is not set here; only OnScheduleChanged sets it.
            _channelArchiveSettings.ArchiveSheduleWeekIntervals = _recordingScheduleVm.ResultSheduleWeekIntervals;
            OnScheduleCanceled();
        }

        private void OnScheduleCanceled()
        {
            // Disposes the schedule view after either outcome.
            _recordingScheduleVm.RecordingScheduleView.Dispose();
        }

        /// <summary>
        /// Goes through the setter, so the thinning model is rebuilt and the JPEG rule applies on
        /// every stream change.
        /// </summary>
        private void UpdateArchiveStreamType()
        {
            ArchiveStreamType = _cameraStreamsSettingsEditor.ArchiveStreamType;
        }

        #endregion
    }
}
