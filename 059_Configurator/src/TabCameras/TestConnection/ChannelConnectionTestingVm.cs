/*
 * A view model that drives a camera channel's connection test. StartTestCommand shows the testing
 * panel and schedules StreamQuery, which starts a test only when the channel has a device type and
 * every active stream has a known format. It then raises TestingStarted and asks the ports
 * provider to re-raise its descriptions. ClearPreview ends a running test and raises
 * TestingStopped, and the stop and close commands both go through it. Test outcomes pass from
 * ChangeTestResult into per-channel status storage and the validator, whose
 * ValidationStatusChanged event refreshes TestValidationResult and raises ValidationResultChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Util;
using Configurator.Common;
using Configurator.Diagnostic.ConnectionStatus;
using Configurator.Diagnostic.StatisticCollector;
using Configurator.MainMenu;
using Configurator.SettingsValidator.Connection;
using Configurator.TabCameras.NetworkPortsSetup;
using Configurator.TabCameras.NetworkPortsSetup.Model;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabCameras.TestConnection
{
    internal class ChannelConnectionTestingVm : BaseViewModel, IPingSenderFactory, IValidationResultProvider
    {
        /// <summary>
        /// Test status store keyed by ChannelGeneralSettings.Id. It is read once in the constructor
        /// and written when fields are refreshed or a test result arrives.
        /// </summary>
        private readonly IChannelsTestingStatusStorage _channelsTestingStatusStorage;
    private readonly INetworkPortsDescriptionsProvider _portsDescriptionsProvider;

        public event Action ValidationResultChanged;

        /// <summary>
        /// Raised by every assignment to IsExtendedTesting, after the property notification, with
        /// the assigned value.
        /// </summary>
        public event Action<bool> IsExtendedTestingValueChanged;

        public event Action TestingStopped;

        public event Action TestingStarted;

        public ICommand StopTestCommand
        {
            get { return NotifyPropertyGet(() => StopTestCommand); }
            private set { NotifyPropertySet(() => StopTestCommand, value); }
        }

        public ICommand StartTestCommand
        {
            get { return NotifyPropertyGet(() => StartTestCommand); }
            private set { NotifyPropertySet(() => StartTestCommand, value); }
        }

        public ICommand CloseTestingPanelCommand
        {
            get { return NotifyPropertyGet(() => CloseTestingPanelCommand); }
            private set { NotifyPropertySet(() => CloseTestingPanelCommand, value); }
        }

        public bool IsExtendedTesting
        {
            get { return NotifyPropertyGet(() => IsExtendedTesting); }
            set
            {
                NotifyPropertySet(() => IsExtendedTesting, value);
                if (IsExtendedTestingValueChanged != null)
                {
                    IsExtendedTestingValueChanged(value);
                }
            }
        }

        public bool IsTestingStarted
        {
            get { return NotifyPropertyGet(() => IsTestingStarted); }
            set { NotifyPropertySet(() => IsTestingStarted, value); }
        }

        /// <summary>
        /// These stream flags come from BasicCameraSettingsVm.IsStreamActive, so a null result from
        /// it passes through unchanged.
        /// </summary>
        public bool? IsAltStreamEnabled
        {
            get { return NotifyPropertyGet(() => IsAltStreamEnabled); }
            private set { NotifyPropertySet(() => IsAltStreamEnabled, value); }
        }

        public bool? IsSecondAlternativeStreamEnabled
        {
            get { return NotifyPropertyGet(() => IsSecondAlternativeStreamEnabled); }
            private set { NotifyPropertySet(() => IsSecondAlternativeStreamEnabled, value); }
        }

        public bool? IsThirdAlternativeStreamEnabled
        {
            get { return NotifyPropertyGet(() => IsThirdAlternativeStreamEnabled); }
            private set { NotifyPropertySet(() => IsThirdAlternativeStreamEnabled, value); }
        }

        public bool? IsSoundEnabled
        {
            get { return NotifyPropertyGet(() => IsSoundEnabled); }
            private set { NotifyPropertySet(() => IsSoundEnabled, value); }
        }

        public bool CamLogIsEnabled
        {
            get { return NotifyPropertyGet(() => CamLogIsEnabled); }
            private set { NotifyPropertySet(() => CamLogIsEnabled, value); }
        }

        public bool IsTestingPanelVisible
        {
            get { return NotifyPropertyGet(() => IsTestingPanelVisible); }
            private set { NotifyPropertySet(() => IsTestingPanelVisible, value);
            }
        }

        /// <summary>
        /// The setter writes straight into the channel settings and truncates the double toward
        /// zero: 42.9 is stored as 42.
        /// </summary>
        public double SoundVolume
        {
            get { return NotifyPropertyGet(() => SoundVolume); }
            set
            {
                NotifyPropertySet(() => SoundVolume, value);
                ChannelConnectionSettings.CameraFeaturesSettings.SoundVolume = (int)value;
            }
        }

        [InjectableField]
        private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;
        public ITimeZoneSettingsProvider TimeZoneSettingsProvider
        {
            get { return _timeZoneSettingsProvider; }
        }

        public ValidationResult TestValidationResult
        {
            get { return NotifyPropertyGet(() => TestValidationResult); }
            set { NotifyPropertySet(() => TestValidationResult, value); }
        }

        public BasicCameraSettingsVm BasicCameraSettingsVm { get; }
        public IChannelConnectionSettings ChannelConnectionSettings { get; }
        public ICameraStreamsSettingsEditor CameraStreamsSettingsEditor { get; }
        public IDeviceInfoProvider DeviceInfoProvider { get; }
        public IWindowPresenter WindowPresenter { get; }
        public IChannelsConfigReader ChannelsConfigReader { get; }

        public INetworkPortsDescriptionsProvider PortsDescriptionsProvider { get { return _portsDescriptionsProvider; } }

        public INetworkPortAvailabilityCheckerFactory PortAvailabilityCheckerFactory { get; }

        private readonly Configurator.SettingsValidator.Connection.ChannelTestValidator _validator;

        public ChannelConnectionTestingVm(
            INetworkPortsDescriptionsProvider networkPortsDescriptionsProvider,
            INetworkPortAvailabilityCheckerFactory networkPortAvailabilityCheckerFactory,
            IChannelConnectionSettings channelConnectionSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            IDeviceInfoProvider deviceInfoProvider,
            ChannelTestValidator validator,
            IChannelsConfigReader channelsConfigReader,
            IChannelsTestingStatusStorage channelsTestingStatusStorage,
            IWindowPresenter windowPresenter,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            PortAvailabilityCheckerFactory = networkPortAvailabilityCheckerFactory;
            _portsDescriptionsProvider = networkPortsDescriptionsProvider;
            DeviceInfoProvider = deviceInfoProvider;
            ChannelsConfigReader = channelsConfigReader;
            _validator = validator;
            BasicCameraSettingsVm = basicCameraSettingsVm;
            WindowPresenter = windowPresenter;
            _channelsTestingStatusStorage = channelsTestingStatusStorage;

            // The stored status is read through the constructor parameter, because the
            // ChannelConnectionSettings property is not assigned until a few lines later.
            var status = _channelsTestingStatusStorage.GetChannelTestingStatus(channelConnectionSettings.ChannelGeneralSettings.Id);

            // The validator is seeded with the stored status before this view model subscribes, so
            // the seeding does not reach OnTestButtonValidationStatusChanged. TestValidationResult
            // is instead read directly from the validator near the end of the constructor.
            validator.SetInitialTestingStatus(status);
            _validator.ValidationStatusChanged += OnTestButtonValidationStatusChanged;
            ChannelConnectionSettings = channelConnectionSettings;
            CameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            // This call must follow the assignments of BasicCameraSettingsVm and
            // ChannelConnectionSettings, which it reads. Passing false keeps construction from
            // resetting the stored status to NotYetRun.
            RefreshFieldsFromSecChannel(needChangeChannelTestingStatus: false);
            StopTestCommand = new RelayCommand(StopTest);
            StartTestCommand = new RelayCommand(StartStreamTest);
            CloseTestingPanelCommand = new RelayCommand(CloseTestingPanel);
            ClearPreview();
            TestValidationResult = _validator.GetTestValidationResult();
            IsExtendedTesting = false;
            IsTestingPanelVisible = false;
        }

        IPingSender IPingSenderFactory.GetPingSender()
        {
            // A new sender is built on each call, and it targets only the host part of the
            // channel's AddressPoint.
            return new PingSender(UrlHelper.GetAddrPointPart(ChannelConnectionSettings.AddressPoint, AddrPointPart.Host, ChannelConnectionSettings.AddressPoint));
        }

        public List<ValidationResult> GetValidationResults()
        {
            // Always a single-item list that wraps the current TestValidationResult.
            return new List<ValidationResult> { TestValidationResult };
        }

        /// <summary>
        /// Re-reads the stream, sound and volume values from the current settings. Assigning
        /// SoundVolume also writes the volume back to the settings unchanged. By default the
        /// channel's stored status is reset to NotYetRun, so a result from earlier settings is not
        /// kept.
        /// </summary>
        public void RefreshFieldsFromSecChannel(bool needChangeChannelTestingStatus = true)
        {
            IsAltStreamEnabled = BasicCameraSettingsVm.IsStreamActive(StreamTypes.Net);
            IsSecondAlternativeStreamEnabled = BasicCameraSettingsVm.IsStreamActive(StreamTypes.NetEx2);
            IsThirdAlternativeStreamEnabled = BasicCameraSettingsVm.IsStreamActive(StreamTypes.NetEx3);
            IsSoundEnabled = ChannelConnectionSettings.CameraFeaturesSettings.IsSoundActive;
            SoundVolume = ChannelConnectionSettings.CameraFeaturesSettings.SoundVolume;

            if (needChangeChannelTestingStatus)
            {
                _channelsTestingStatusStorage.ChangeChannelTestingStatus(ChannelConnectionSettings.ChannelGeneralSettings.Id, ChannelConnectionTestStatus.NotYetRun);
            }
        }

        /// <summary>
        /// Undefined (no result yet) is ignored. Error maps to Failure, and every other value maps to Passed. Storage
        /// is updated before the validator, and listeners are notified last.
        /// </summary>
        public void ChangeTestResult(ErrorType newDeviceTestingResult)
        {
            if (newDeviceTestingResult == ErrorType.Undefined)
            {
                return;
            }

            var newStatus = newDeviceTestingResult == ErrorType.Error ? ChannelConnectionTestStatus.Failure : ChannelConnectionTestStatus.Passed;

            _channelsTestingStatusStorage.ChangeChannelTestingStatus(ChannelConnectionSettings.ChannelGeneralSettings.Id, newStatus);

            _validator.UpdateValidationObject(newStatus);

            if (ValidationResultChanged != null)
            {
                ValidationResultChanged();
            }
        }

        public void ClearPreview()
        {
            // Returns when no test is running, so repeated stop or close calls raise
            // TestingStopped at most once per started test.
            if (!IsTestingStarted)
            {
                return;
            }

            IsTestingStarted = false;
            if (TestingStopped != null)
            {
                TestingStopped();
            }
        }

        private void StreamQuery()
        {
            try
            {
                if (ChannelConnectionSettings == null)
                {
                    return;
                }

                // Any running test is stopped before the checks below. A check that fails
                // therefore leaves no test running.
                ClearPreview();
                // A channel with no device type chosen (an empty Guid) is not tested.
                if (ChannelConnectionSettings.ChannelGeneralSettings.DevTypeId == Guid.Empty)
                {
                    return;
                }

                // Every StreamTypes value is checked. A stream whose IsStreamActive is null counts
                // as inactive through GetValueOrDefault. For example, if Net is active and its
                // format is Unknown, the method returns with IsTestingStarted still false and
                // TestingStarted not raised.
                foreach (StreamTypes streamType in Enum.GetValues(typeof(StreamTypes)))
                {
                    if (BasicCameraSettingsVm.IsStreamActive(streamType).GetValueOrDefault() &&
                        CameraStreamsSettingsEditor.CameraStreamSettings[streamType].Parameters.StreamFormat == VideoStreamFormats.Unknown)
                    {
                        return;
                    }
                }

                // CamLogIsEnabled is set here and is not cleared anywhere in this class.
                CamLogIsEnabled = true;
                IsTestingStarted = true;
                if (TestingStarted != null)
                {
                    TestingStarted();
                }

                // Ports descriptions are re-raised only after the TestingStarted handlers have
                // run.
                _portsDescriptionsProvider.RaisePortsDescriptionsChanged();
            }
            catch (Exception ex)
            {
                // Exceptions from the checks or from event handlers are logged and swallowed.
                // State set before the throw remains, so IsTestingStarted may already be true if a
                // TestingStarted handler throws.
                LoggerFactory.LogException(ex, "Error Testing Camera");
            }
        }

        private void StopTest(object sender)
        {
            ClearPreview();
        }

        /// <summary>
        /// Runs whenever the validator reports a new status, including after ChangeTestResult
        /// updates it.
        /// </summary>
        private void OnTestButtonValidationStatusChanged(ValidationResult validationResult)
        {
            TestValidationResult = validationResult;

            if (ValidationResultChanged != null)
            {
                ValidationResultChanged();
            }
        }

        private void StartStreamTest(object sender)
        {
            // The panel becomes visible at once, even if StreamQuery later declines to start a
            // test.
            IsTestingPanelVisible = true;
            // StreamQuery is dispatched through BeginInvokeIfRequired, so it may run after this
            // method has returned.
            Invoking.BeginInvokeIfRequired(StreamQuery);
        }

        private void CloseTestingPanel(object sender)
        {
            // Closing hides the panel and also stops any running test through ClearPreview.
            IsTestingPanelVisible = false;
            ClearPreview();
        }
    }
}
