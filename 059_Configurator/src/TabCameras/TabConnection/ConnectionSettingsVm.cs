/*
 * Builds a camera's connection tab from child sections. The constructor creates the main-channel
 * section once. The feature sections (streams, sound, I/O, PTZ, panoramic, washer and additional)
 * are created in the constructor and rebuilt whenever basic camera settings change while a model
 * is selected. Events from the child sections are relayed through this object's own events, so
 * consumers subscribe only here. The tab-level ValidationResult is recomputed after each rebuild
 * and whenever the main-channel section reports a validation change. Each subscription added in a
 * Create method must have a matching removal in UnsubscribeAdditionalSettings, or replaced
 * sections would keep forwarding events.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Configurator.Common;
using Configurator.MainMenu;
using Configurator.SettingsValidator;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Helpers;
using GUISDK.Validators;
using JetBrains.Annotations;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Implements IValidationResultProvider so that ValidationResultsHelper can derive this tab's
    /// status and text from GetValidationResults.
    /// </summary>
    internal class ConnectionSettingsVm : BaseViewModel, IValidationResultProvider
    {
        /// <summary>
        /// These settings and services are kept for the object's lifetime because every rebuild of
        /// the feature sections passes them again to the new instances.
        /// </summary>
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly IChannelTimeZoneSettings _channelTimeZoneSettings;
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
        private readonly IChannelToServersBinding _channelToServersBinding;
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        private readonly ICamerasViewModelsFactory _camerasViewModelsFactory;
        private readonly IAccessRightProvider _accessRightProvider;

        public StreamsSettingsVm StreamsSettingsVm
        {
            get { return NotifyPropertyGet(() => StreamsSettingsVm); }
            set { NotifyPropertySet(() => StreamsSettingsVm, value); }
        }

        /// <summary>
        /// Set once in the constructor from the access-right check for this channel's id;
        /// rebuilding the feature sections does not recompute it.
        /// </summary>
        public bool CanEditCameraSettings
        {
            get { return NotifyPropertyGet(() => CanEditCameraSettings); }
            private set { NotifyPropertySet(() => CanEditCameraSettings, value); }
        }

        public MainChannelSettingsVm MainChannelSettingsVm
        {
            get { return NotifyPropertyGet(() => MainChannelSettingsVm); }
            set { NotifyPropertySet(() => MainChannelSettingsVm, value); }
        }

        public SoundSettingsVm SoundSettingsVm
        {
            get { return NotifyPropertyGet(() => SoundSettingsVm); }
            set { NotifyPropertySet(() => SoundSettingsVm, value); }
        }

        public PanoramicSettingsVm PanoramicSettingsVm
        {
            get { return NotifyPropertyGet(() => PanoramicSettingsVm); }
            set { NotifyPropertySet(() => PanoramicSettingsVm, value); }
        }

        public IoSettingsVm IoSettingsVm
        {
            get { return NotifyPropertyGet(() => IoSettingsVm); }
            set { NotifyPropertySet(() => IoSettingsVm, value); }
        }

        public PtzSettingsVm PtzSettingsVm
        {
            get { return NotifyPropertyGet(() => PtzSettingsVm); }
            set { NotifyPropertySet(() => PtzSettingsVm, value); }
        }

        public WasherSettingsVm WasherSettingsVm
        {
            get { return NotifyPropertyGet(() => WasherSettingsVm); }
            set { NotifyPropertySet(() => WasherSettingsVm, value); }
        }

        public AdditionalSettingsVm AdditionalSettingsVm
        {
            get { return NotifyPropertyGet(() => AdditionalSettingsVm); }
            set { NotifyPropertySet(() => AdditionalSettingsVm, value); }
        }

        /// <summary>
        /// Get-only: the same instance is handed to every child section, including rebuilt ones, so
        /// they all see one shared set of basic camera settings.
        /// </summary>
        [NotNull]
        public BasicCameraSettingsVm BasicCameraSettingsVm { get; }

        public bool IsConfiguratorFullVersion
        {
            get { return NotifyPropertyGet(() => IsConfiguratorFullVersion); }
            set { NotifyPropertySet(() => IsConfiguratorFullVersion, value); }
        }

        /// <summary>
        /// Only CheckTabValidationState writes this, always replacing it with a new
        /// ValidationResult.
        /// </summary>
        public ValidationResult ValidationResult
        {
            get { return NotifyPropertyGet(() => ValidationResult); }
            private set { NotifyPropertySet(() => ValidationResult, value); }
        }

        public event Action ValidationResultChanged;
        public event Action TestableSettingsChanged;
        public event Action TreeSettingsChanged;
        public event Action GeneralServerChanged;
        public event EventHandler<VideoStreamFormatChangedEventArgs> SelectedVideoStreamFormatChanged;

        /// <summary>
        /// The order matters: CreateAdditionalSettings ends with a validation check, and
        /// GetValidationResults reads MainChannelSettingsVm, so the main-channel section has to
        /// exist before the feature sections are built.
        /// </summary>
        public ConnectionSettingsVm(IDeviceInfoProvider deviceInfoProvider,
            IChannelConnectionSettings channelConnectionSettings,
            IChannelTimeZoneSettings channelTimeZoneSettings,
            IChannelToServersBinding channelToServersBinding,
            BasicCameraSettingsVm basicCameraSettingsVm,
            ICamerasViewModelsFactory camerasViewModelsFactory, IAccessRightProvider accessRightProvider,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor)
        {
            _channelConnectionSettings = channelConnectionSettings;
            _channelTimeZoneSettings = channelTimeZoneSettings;
            _deviceInfoProvider = deviceInfoProvider;
            _channelToServersBinding = channelToServersBinding;
            _camerasViewModelsFactory = camerasViewModelsFactory;
            _accessRightProvider = accessRightProvider;
            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;

            BasicCameraSettingsVm = basicCameraSettingsVm;

            CreateMainChannelSettingsVm();
            CreateAdditionalSettings();
            // The edit permission is looked up by the channel id taken from the general settings,
            // not by any value from the child sections.
            var cameraGuid = _channelConnectionSettings.ChannelGeneralSettings.Id;
            CanEditCameraSettings = accessRightProvider.CanCurrentUserModifyChannelSettings(cameraGuid);
        }

        /// <summary>
        /// Server-state validation lives entirely in the main-channel section; this only delegates
        /// to it.
        /// </summary>
        public void ValidateCurrentServerState()
        {
            MainChannelSettingsVm.ValidateCurrentServerState();
        }

        /// <summary>
        /// Only the main-channel section contributes results; the feature sections add nothing. A
        /// new list is returned on each call.
        /// </summary>
        public List<ValidationResult> GetValidationResults()
        {
            var validationResults = new List<ValidationResult>();

            var connectionSettingsValidationResults = MainChannelSettingsVm.GetValidationResults();
            validationResults.AddRange(connectionSettingsValidationResults);

            return validationResults;
        }

        /// <summary>
        /// Also called when the main-channel section reports a secure-connection status change.
        /// With no model selected it returns early and leaves the existing sections and their
        /// subscriptions in place.
        /// </summary>
        public void NotifyBasicCameraSettingsChanged()
        {
            if (BasicCameraSettingsVm.ModelNotSelected)
            {
                return;
            }

            // This must run before CreateAdditionalSettings, because it reads the current section
            // properties, which the create step then overwrites with new instances.
            UnsubscribeAdditionalSettings();
            CreateAdditionalSettings();
        }

        /// <summary>
        /// The washer and additional sections get no event subscriptions here, so they have nothing
        /// to detach later. The method finishes by recomputing the tab validation, which raises
        /// ValidationResultChanged even when nothing changed.
        /// </summary>
        private void CreateAdditionalSettings()
        {
            CreateStreamSettingsVm();
            CreateSoundSettingsVm();
            CreateIoSettingsVm();
            CreatePtzSettingsVm();
            CreatePanoramicSettingsVm();

            WasherSettingsVm =
                _camerasViewModelsFactory.CreateWasherSettingsVm(_deviceInfoProvider,
                    _channelConnectionSettings, BasicCameraSettingsVm);

            AdditionalSettingsVm = new AdditionalSettingsVm(_channelConnectionSettings, BasicCameraSettingsVm);

            CheckTabValidationState();
        }

        /// <summary>
        /// Mirrors the handlers attached in the Create methods. The sound section is disposed
        /// instead of having its two handlers detached. The main-channel handlers are never
        /// removed, because that section is created only once.
        /// </summary>
        private void UnsubscribeAdditionalSettings()
        {
            StreamsSettingsVm.TestableSettingsChanged -= RaiseTestableSettingsChanged;
            StreamsSettingsVm.SelectedVideoStreamFormatChanged -= RaiseSelectedVideoStreamFormatChanged;
            IoSettingsVm.TestableSettingsChanged -= RaiseTestableSettingsChanged;
            PtzSettingsVm.SettingsChanged -= OnPtzIsActiveChanged;
            PanoramicSettingsVm.TestableSettingsChanged -= RaiseTestableSettingsChanged;
            SoundSettingsVm.Dispose();
        }

        /// <summary>
        /// Besides relaying events, this wiring links the main-channel section to the rest of the
        /// tab: its validation changes trigger a tab-level recheck, and its secure-connection
        /// status changes trigger a full rebuild of the feature sections.
        /// </summary>
        private void CreateMainChannelSettingsVm()
        {
            MainChannelSettingsVm = _camerasViewModelsFactory.CreateMainChannelSettingsVm(_channelToServersBinding,
                _deviceInfoProvider, _channelConnectionSettings, _channelTimeZoneSettings,
                _cameraStreamsSettingsEditor, BasicCameraSettingsVm, _accessRightProvider);

            MainChannelSettingsVm.TestableSettingsChanged += RaiseTestableSettingsChanged;
            MainChannelSettingsVm.TreeSettingsChanged += RaiseTreeSettingsChanged;
            MainChannelSettingsVm.ValidationResultChanged += CheckTabValidationState;
            MainChannelSettingsVm.GeneralServerChanged += RaiseGeneralServerChanged;
            MainChannelSettingsVm.SecureConncetionStatusChanged += NotifyBasicCameraSettingsChanged;
        }

        private void CreateStreamSettingsVm()
        {
            StreamsSettingsVm = new StreamsSettingsVm(_deviceInfoProvider,
                _channelConnectionSettings, _cameraStreamsSettingsEditor, BasicCameraSettingsVm);

            StreamsSettingsVm.TestableSettingsChanged += RaiseTestableSettingsChanged;
            StreamsSettingsVm.SelectedVideoStreamFormatChanged += RaiseSelectedVideoStreamFormatChanged;
        }

        private void CreateSoundSettingsVm()
        {
            SoundSettingsVm = _camerasViewModelsFactory.CreateSoundSettingsVm(_deviceInfoProvider,
                _channelConnectionSettings,
                BasicCameraSettingsVm);

            SoundSettingsVm.TestableSettingsChanged += RaiseTestableSettingsChanged;
            SoundSettingsVm.TreeSettingsChanged += RaiseTreeSettingsChanged;
        }

        private void CreatePtzSettingsVm()
        {
            PtzSettingsVm = _camerasViewModelsFactory.CreatePtzSettingsVm(_deviceInfoProvider,
                _channelConnectionSettings, BasicCameraSettingsVm);

            // PTZ reports a single SettingsChanged event, which OnPtzIsActiveChanged turns into
            // both a tree change and a testable change.
            PtzSettingsVm.SettingsChanged += OnPtzIsActiveChanged;
        }

        private void CreateIoSettingsVm()
        {
            IoSettingsVm = _camerasViewModelsFactory.CreateIoSettingsVm(_deviceInfoProvider,
                _channelConnectionSettings, BasicCameraSettingsVm);

            IoSettingsVm.TestableSettingsChanged += RaiseTestableSettingsChanged;
        }

        private void CreatePanoramicSettingsVm()
        {
            PanoramicSettingsVm = new PanoramicSettingsVm(_deviceInfoProvider,
                _channelConnectionSettings.CameraFeaturesSettings, BasicCameraSettingsVm);

            PanoramicSettingsVm.TestableSettingsChanged += RaiseTestableSettingsChanged;
        }

        /// <summary>
        /// The status and the message both come from the helper reading this object as an
        /// IValidationResultProvider. The property is set before the event is raised, so handlers
        /// read the new result.
        /// </summary>
        private void CheckTabValidationState()
        {
            var validationMessage = ValidationResultsHelper.GetValidationText(this);
            var validationStatus = ValidationResultsHelper.GetValidationStatus(this);
            ValidationResult = new ValidationResult(validationStatus, validationMessage);
            ValidationResultChanged?.Invoke();
        }

        private void RaiseGeneralServerChanged()
        {
            GeneralServerChanged?.Invoke();
        }

        /// <summary>
        /// The tree notification is raised before the testable-settings notification.
        /// </summary>
        private void OnPtzIsActiveChanged()
        {
            RaiseTreeSettingsChanged();
            RaiseTestableSettingsChanged();
        }

        private void RaiseTreeSettingsChanged()
        {
            TreeSettingsChanged?.Invoke();
        }

        private void RaiseTestableSettingsChanged()
        {
            TestableSettingsChanged?.Invoke();
        }

        /// <summary>
        /// The streams section's sender and arguments are passed through unchanged, so subscribers
        /// see the original sender rather than this object.
        /// </summary>
        private void RaiseSelectedVideoStreamFormatChanged(object sender,
            VideoStreamFormatChangedEventArgs videoStreamFormatChangedEventArgs)
        {
            SelectedVideoStreamFormatChanged?.Invoke(sender, videoStreamFormatChangedEventArgs);
        }
    }
}
