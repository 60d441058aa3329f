/*
 * Coordinates a camera's four video streams (main, alternative, second and third alternative) on
 * the connection tab. It builds one StreamSettingsVm per stream type, all sharing a single
 * StreamVideoOptionEditor, and listens to their format and settings events. User choices are
 * written straight through to the channel connection settings or the streams settings editor, and
 * the matching validator is updated each time. After any stream settings change, the editor
 * adjusts the streams, then stream roles and the stream types offered for analytics and archive
 * are recomputed. A repeated command toggles whether the alternative decoder option is editable.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Configurator.Common;
using Configurator.TabCameras.TabConnection;
using GUISDK.Helpers;
using JetBrains.Annotations;

namespace Configurator.TabCameras.TabConnection
{
    internal class StreamsSettingsVm : BaseViewModel
    {
        /// <summary>
        /// Number of consecutive increment-command calls needed to flip the alternative decoder
        /// editability; the sixth call reaches 6 and triggers the toggle.
        /// </summary>
        private const int SwitchVisibilityUseAlternativeDecoderSettingsThreshold = 6;
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;

        /// <summary>
        /// Calls counted since the last reset; cleared by the reset command and after every toggle.
        /// </summary>
        private int _switchVisibilityUseAlternativeDecoderSettingsCount;

        public StreamsSettingsVm(
            IDeviceInfoProvider deviceInfoProvider,
            IChannelConnectionSettings channelConnectionSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _channelConnectionSettings = channelConnectionSettings;
            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            // Created before the selection properties are assigned below, because their setters
            // call into this validation view model and would hit a null reference otherwise.
            StreamsSettingsValidationVm = new StreamsSettingsValidationVm(
                channelConnectionSettings,
                cameraStreamsSettingsEditor,
                basicCameraSettingsVm);
            BasicCameraSettingsVm = basicCameraSettingsVm;
            // Basic camera changes make the editor adjust stream settings and then raise
            // TestableSettingsChanged.
            BasicCameraSettingsVm.BasicCameraSettingsChanged += OnBasicCameraSettingsChanged;

            StreamTypesList = new ObservableCollection<StreamTypes?>();
            // Read from the shared DebugParams instance, which the toggle below also writes, so a
            // new instance starts from the last toggled state.
            IsUseAlternativeDecoderEditable = DebugParams.Instance.DebugVisualizationParams.IsUseAlternativeDecoderEditable;

            // One editor instance is shared by all four stream view models.
            var streamVideoOptionEditor = new StreamVideoOptionEditor(_channelConnectionSettings, _cameraStreamsSettingsEditor);

            IncrementCounterSwitchVisibilityUseAltDecoderSettingsCommand =
                new Gardalor.GUI.RelayCommand(IncrementCounterSwitchVisibilityUseAltDecoderSettings);
            ResetCounterSwitchVisibilityUseAltDecoderSettingsCommand =
                new Gardalor.GUI.RelayCommand(ResetCounterSwitchVisibilityUseAltDecoderSettings);

            MainStreamSettingsVm = new StreamSettingsVm(
                deviceInfoProvider,
                _channelConnectionSettings,
                _cameraStreamsSettingsEditor,
                streamVideoOptionEditor,
                basicCameraSettingsVm,
                StreamTypes.Main);

            AlternativeStreamSettingsVm = new StreamSettingsVm(
                deviceInfoProvider,
                _channelConnectionSettings,
                _cameraStreamsSettingsEditor,
                streamVideoOptionEditor,
                basicCameraSettingsVm,
                StreamTypes.Alternative);
            SecondAlternativeStreamSettingsVm = new StreamSettingsVm(
                deviceInfoProvider,
                _channelConnectionSettings,
                _cameraStreamsSettingsEditor,
                streamVideoOptionEditor,
                basicCameraSettingsVm,
                StreamTypes.SecondAlternative);
            ThirdAlternativeStreamSettingsVm = new StreamSettingsVm(
                deviceInfoProvider,
                _channelConnectionSettings,
                _cameraStreamsSettingsEditor,
                streamVideoOptionEditor,
                basicCameraSettingsVm,
                StreamTypes.ThirdAlternative);
            // Format changes from every stream are forwarded through this view model's own event.
            MainStreamSettingsVm.SelectedVideoStreamFormatChanged += RaiseSelectedVideoStreamFormatChanged;
            AlternativeStreamSettingsVm.SelectedVideoStreamFormatChanged += RaiseSelectedVideoStreamFormatChanged;
            SecondAlternativeStreamSettingsVm.SelectedVideoStreamFormatChanged += RaiseSelectedVideoStreamFormatChanged;
            ThirdAlternativeStreamSettingsVm.SelectedVideoStreamFormatChanged += RaiseSelectedVideoStreamFormatChanged;
            // A settings change on any stream runs the same adjust, roles and list refresh.
            MainStreamSettingsVm.StreamSettingsChanged += ProcessStreamSettingChanged;
            AlternativeStreamSettingsVm.StreamSettingsChanged += ProcessStreamSettingChanged;
            SecondAlternativeStreamSettingsVm.StreamSettingsChanged += ProcessStreamSettingChanged;
            ThirdAlternativeStreamSettingsVm.StreamSettingsChanged += ProcessStreamSettingChanged;
            // Loaded from the editor through the setters, so each non-null value is written back
            // to the editor and its validator is updated.
            SelectedStreamTypeForAnalytics = _cameraStreamsSettingsEditor.AnalyseStreamType;
            SelectedStreamTypeForArchive = _cameraStreamsSettingsEditor.ArchiveStreamType;
            IsConstantReceivingStreamsEnabled = _cameraStreamsSettingsEditor.IsConstantReceivingStreamsEnabled;

            // Roles are updated first, and then the selectable stream types are built from the
            // streams' support and active state.
            UpdateStreamRoles();
            UpdateStreamTypesList();
        }

        /// <summary>
        /// Raised after basic camera settings change, and after a stream selects a video format
        /// other than None.
        /// </summary>
        public event Action TestableSettingsChanged;
        public event EventHandler<VideoStreamFormatChangedEventArgs> SelectedVideoStreamFormatChanged;

        public ICommand IncrementCounterSwitchVisibilityUseAltDecoderSettingsCommand { get; }
        public ICommand ResetCounterSwitchVisibilityUseAltDecoderSettingsCommand { get; }

        public StreamSettingsVm MainStreamSettingsVm { get; }
        public StreamSettingsVm AlternativeStreamSettingsVm { get; }
        public StreamSettingsVm SecondAlternativeStreamSettingsVm { get; }
        public StreamSettingsVm ThirdAlternativeStreamSettingsVm { get; }

        /// <summary>
        /// Replaced with a new collection on each refresh rather than edited in place.
        /// </summary>
        public ObservableCollection<StreamTypes?> StreamTypesList
        {
            get => NotifyPropertyGet(() => StreamTypesList);
            private set => NotifyPropertySet(() => StreamTypesList, value);
        }

        public StreamsSettingsValidationVm StreamsSettingsValidationVm { get; }

        public StreamTypes? SelectedStreamTypeForAnalytics
        {
            get => NotifyPropertyGet(() => SelectedStreamTypeForAnalytics);
            set
            {
                // The property is stored and notified even for null, but only a real value reaches
                // the editor and validator.
                NotifyPropertySet(() => SelectedStreamTypeForAnalytics, value);
                if (!value.HasValue) return;
                var streamType = value.Value;
                _cameraStreamsSettingsEditor.AnalyseStreamType = streamType;
                StreamsSettingsValidationVm.UpdateAnalystStreamValidator(streamType);
            }
        }

        public StreamTypes? SelectedStreamTypeForArchive
        {
            get => NotifyPropertyGet(() => SelectedStreamTypeForArchive);
            set
            {
                NotifyPropertySet(() => SelectedStreamTypeForArchive, value);
                if (!value.HasValue) return;
                var streamType = value.Value;
                _cameraStreamsSettingsEditor.ArchiveStreamType = streamType;
                StreamsSettingsValidationVm.UpdateArchiveStreamTypeValidator(streamType);
            }
        }

        public BasicCameraSettingsVm BasicCameraSettingsVm { get; }

        public bool IsUseAlternativeDecoderEditable
        {
            get => NotifyPropertyGet(() => IsUseAlternativeDecoderEditable);
            set => NotifyPropertySet(() => IsUseAlternativeDecoderEditable, value);
        }

        public bool? IsUseAlternativeDecoder
        {
            get => NotifyPropertyGet(() => IsUseAlternativeDecoder);
            set
            {
                // Unlike the stream type setters, null is passed through to the channel settings
                // and validator unchanged.
                NotifyPropertySet(() => IsUseAlternativeDecoder, value);
                _channelConnectionSettings.IsUseAlternativeDecoder = value;
                StreamsSettingsValidationVm.UpdateAltDecoderValidator(value);
            }
        }

        public bool? IsUseDxva
        {
            get => NotifyPropertyGet(() => IsUseDxva);
            set
            {
                NotifyPropertySet(() => IsUseDxva, value);
                _channelConnectionSettings.IsUseDXVA = value;
                StreamsSettingsValidationVm.UpdateDxvaValidator(value);
            }
        }

        public bool? IsConstantReceivingStreamsEnabled
        {
            get => NotifyPropertyGet(() => IsConstantReceivingStreamsEnabled);
            set
            {
                var oldValue = IsConstantReceivingStreamsEnabled;
                // Skips an assignment equal to the current value, so the editor and validator are
                // touched only on a real change.
                if (oldValue == value) return;
                NotifyPropertySet(() => IsConstantReceivingStreamsEnabled, value);
                _cameraStreamsSettingsEditor.IsConstantReceivingStreamsEnabled = value;
                StreamsSettingsValidationVm.UpdateConstantReceivingValidator(value);
            }
        }

        /// <summary>
        /// The optional parameter lets the same method serve both as the command action and as a
        /// direct call after a toggle.
        /// </summary>
        private void ResetCounterSwitchVisibilityUseAltDecoderSettings(object obj = null)
        {
            _switchVisibilityUseAlternativeDecoderSettingsCount = 0;
        }

        [UsedImplicitly]
        private void IncrementCounterSwitchVisibilityUseAltDecoderSettings(object obj)
        {
            // Pre-increment: calls one to five return here; the sixth reaches the threshold and
            // proceeds.
            if (++_switchVisibilityUseAlternativeDecoderSettingsCount < SwitchVisibilityUseAlternativeDecoderSettingsThreshold)
                return;

            // The shared flag is flipped first, then copied into the bindable property so the view
            // is notified, then the counter is cleared so another six calls are needed.
            DebugParams.Instance.DebugVisualizationParams.IsUseAlternativeDecoderEditable =
                !DebugParams.Instance.DebugVisualizationParams.IsUseAlternativeDecoderEditable;

            SwitchVisibilityUseAlternativeDecoderSettings();
            ResetCounterSwitchVisibilityUseAltDecoderSettings();
        }

        private void SwitchVisibilityUseAlternativeDecoderSettings()
        {
            IsUseAlternativeDecoderEditable = DebugParams.Instance.DebugVisualizationParams.IsUseAlternativeDecoderEditable;
        }

        private void OnBasicCameraSettingsChanged()
        {
            // Editor adjusts stream settings before listeners of TestableSettingsChanged are told.
            _cameraStreamsSettingsEditor.AdjustStreamsSettings();
            TestableSettingsChanged?.Invoke();
        }

        private void ProcessStreamSettingChanged()
        {
            // Runs first, so the role and list updates happen after the editor's adjustment.
            _cameraStreamsSettingsEditor.AdjustStreamsSettings();
            UpdateStreamRoles();
            UpdateStreamTypesList();
        }

        private void UpdateStreamRoles()
        {
            // For group settings only the per-stream info is refreshed; single-camera settings
            // also enforce desktop and mobile roles.
            if (BasicCameraSettingsVm.IsGroupSettings)
            {
                UpdateStreamsInfo();
                return;
            }

            UpdateStreamRolesInOneCameraSettings();
        }

        private void UpdateStreamTypesList()
        {
            var streamTypeCollection = new ObservableCollection<StreamTypes?>();
            // Main is always a candidate; the other types join only when their view model reports
            // the stream as supported.
            var availableStreamTypes = new List<StreamTypes> { StreamTypes.Main };
            if (AlternativeStreamSettingsVm.IsStreamSupported)
                availableStreamTypes.Add(StreamTypes.Alternative);
            if (SecondAlternativeStreamSettingsVm.IsStreamSupported)
                availableStreamTypes.Add(StreamTypes.SecondAlternative);
            if (ThirdAlternativeStreamSettingsVm.IsStreamSupported)
                availableStreamTypes.Add(StreamTypes.ThirdAlternative);
            foreach (var streamType in availableStreamTypes)
            {
                if (BasicCameraSettingsVm.IsGroupSettings)
                {
                    streamTypeCollection.Add(streamType);
                    continue;
                }

                // In single-camera mode a type is offered only when IsStreamActive returns true.
                // With Alternative supported and active and Second supported but inactive, the
                // list becomes Main, Alternative.
                if (BasicCameraSettingsVm.IsStreamActive(streamType) != true) continue;
                streamTypeCollection.Add(streamType);
            }

            StreamTypesList = streamTypeCollection;

            // With no model selected, the current analytics and archive selections are left as
            // they are.
            if (BasicCameraSettingsVm.ModelNotSelected)
                return;

            if (BasicCameraSettingsVm.IsGroupSettings)
            {
                // Group settings re-read the selections from the editor instead of validating them
                // against the list.
                SelectedStreamTypeForAnalytics = _cameraStreamsSettingsEditor.AnalyseStreamType;
                SelectedStreamTypeForArchive = _cameraStreamsSettingsEditor.ArchiveStreamType;
                return;
            }

            // A selection that is no longer offered falls back to the list's first entry. For
            // example, archive on Second while Second is turned off becomes Main if Main is
            // active.
            if (!StreamTypesList.Contains(SelectedStreamTypeForArchive))
                SelectedStreamTypeForArchive = streamTypeCollection.First();

            if (!StreamTypesList.Contains(SelectedStreamTypeForAnalytics))
                SelectedStreamTypeForAnalytics = streamTypeCollection.First();
        }

        /// <summary>
        /// Every format change is forwarded, but TestableSettingsChanged fires only for formats
        /// other than None.
        /// </summary>
        private void RaiseSelectedVideoStreamFormatChanged(VideoStreamFormatChangedEventArgs videoStreamFormatChangedEventArgs)
        {
            SelectedVideoStreamFormatChanged?.Invoke(this, videoStreamFormatChangedEventArgs);
            if (videoStreamFormatChangedEventArgs.VideoStreamFormat != VideoStreamFormats.None)
                TestableSettingsChanged?.Invoke();
        }

        private void UpdateStreamsInfo()
        {
            // Each of the four stream view models refreshes its own info, whether or not the
            // stream is active.
            MainStreamSettingsVm.UpdateStreamInfo();
            AlternativeStreamSettingsVm.UpdateStreamInfo();
            SecondAlternativeStreamSettingsVm.UpdateStreamInfo();
            ThirdAlternativeStreamSettingsVm.UpdateStreamInfo();
        }

        private void UpdateStreamRolesInOneCameraSettings()
        {
            // Only active streams count; Main is always included as the fallback holder of each
            // role.
            var allStreamsVm = new List<StreamSettingsVm> { MainStreamSettingsVm };
            if (AlternativeStreamSettingsVm.IsStreamActive == true) allStreamsVm.Add(AlternativeStreamSettingsVm);
            if (SecondAlternativeStreamSettingsVm.IsStreamActive == true) allStreamsVm.Add(SecondAlternativeStreamSettingsVm);
            if (ThirdAlternativeStreamSettingsVm.IsStreamActive == true) allStreamsVm.Add(ThirdAlternativeStreamSettingsVm);

            // Guarantees at least one active stream is offered to the desktop client. If Main and
            // Alternative are active and neither is flagged, Main is set. Flags on inactive
            // streams are ignored.
            if (!allStreamsVm.Any(vm => vm.IsStreamAvailableForDesktopClient == true))
                MainStreamSettingsVm.IsStreamAvailableForDesktopClient = true;

            // Same guarantee for mobile clients, independent of the desktop check.
            if (!allStreamsVm.Any(vm => vm.IsStreamAvailableForMobileClients == true))
                MainStreamSettingsVm.IsStreamAvailableForMobileClients = true;
        }
    }
}
