/*
 * Code-behind for a WPF panel that shows a live preview of each active stream of a camera channel
 * while a connection test runs, and passes device events on to a diagnoster. Setting the
 * DataContext hides all four preview borders, re-subscribes to the view model's start, stop and
 * extended-testing events, and replaces the DeviceDiagnoster. On TestingStarted it builds one
 * RtViewer per active stream and picks at most one stream for sound. It then opens the channel,
 * starts motion-detection and I/O frames on Stream0 and starts the diagnoster. TestingStopped,
 * Unloaded and an unauthorized-device event all tear this down through ClearPreview.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.IpDevices;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using Configurator.Diagnostic;
using Configurator.Diagnostic.ConnectionStatus;
using Configurator.TabCameras.TabConnection;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using GUISDK.Themes;
using Path = System.IO.Path;

namespace Configurator.TabCameras.TestConnection
{
    /// <summary>
    /// Панель тестирования подключения к каналу видеонаблюдения.
    /// </summary>
    public partial class ChannelConnectionTesting
    {
        #region public fields

        /// <summary>
        /// Must be set before any full-screen button is used, because the callback is the only
        /// place that creates the per-stream full-screen controllers that OpenPreviewInFullScreen
        /// looks up.
        /// </summary>
        public static readonly DependencyProperty FullScreenContainerProperty =
            DependencyProperty.Register(nameof(FullScreenContainer), typeof(ContentControl),
                typeof(ChannelConnectionTesting), new PropertyMetadata(null, PropertyChangedCallback));

        #endregion

        #region private fields

        /// <summary>
        /// Resolved once per instance from the language active at construction; OpenCamHelp
        /// silently does nothing if no file exists at this path.
        /// </summary>
        private readonly string _cameraConnectionHelpPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            $"Languages\\{Localization.LocalizationManager.Instance.CurrentLanguage.Name}\\CamConnectionHelp.rtf");

        /// <summary>
        /// Kept per stream so StartSoundPreview can mark the sound stream on the same init params
        /// and initialise the viewer again with them.
        /// </summary>
        private readonly Dictionary<StreamTypes, ConfiguratorRtViewerInitParams> _configuratorRtViewerInitParamsMap =
            new Dictionary<StreamTypes, ConfiguratorRtViewerInitParams>();

        /// <summary>
        /// Filled by InitPreview only for active streams; ClearPreview disposes the viewers but
        /// leaves the entries, and the next start overwrites the entries of the streams that are
        /// active.
        /// </summary>
        private readonly Dictionary<StreamTypes, RtViewer> _cameraPreviews = new Dictionary<StreamTypes, RtViewer>();

        private readonly Dictionary<StreamTypes, FullScreenController> _cameraPreviewFullScreenControllers =
            new Dictionary<StreamTypes, FullScreenController>();

        private ChannelConnectionTestingVm _channelConnectionTestingVm;

        private GUISDK.GuiEngine.IWindowPresenter _windowPresenter;

        private DeviceDiagnoster _deviceDiagnoster;
        /// <summary>
        /// All controllers share one FullScreenClosed handler, so this records which viewer that
        /// handler must shrink back.
        /// </summary>
        private StreamTypes _openedFullScreenStreamType;
        /// <summary>
        /// Set by StartSoundPreview to the first active stream whose format supports sound.
        /// </summary>
        private StreamTypes _soundStreamType;
        /// <summary>
        /// Guards StartSoundPreview so only one stream gets sound per test run; ClearPreview resets
        /// it to false.
        /// </summary>
        private bool _isSoundStreamSelected;

        #endregion

        #region constructor

        public ChannelConnectionTesting()
        {
            InitializeComponent();
            // All wiring to the view model and diagnoster happens in this handler, so the panel
            // stays inert until a DataContext is assigned.
            DataContextChanged += OnDataContextChanged;
        }

        #endregion

        #region dependency properties

        /// <summary>
        /// A null or non-ContentControl new value is ignored, so clearing the container leaves the
        /// previous controllers in place. Otherwise one controller is created for every StreamTypes
        /// value, replacing any earlier ones, and each is hooked to the shared close handler.
        /// </summary>
        private static new void PropertyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var channelConnectionTesting = obj as ChannelConnectionTesting;
            if (channelConnectionTesting == null)
                return;
            var fullScreenContainer = args.NewValue as ContentControl;
            if (fullScreenContainer == null)
                return;
            foreach (StreamTypes streamType in Enum.GetValues(typeof(StreamTypes)))
            {
                channelConnectionTesting._cameraPreviewFullScreenControllers[streamType] =
                    new FullScreenController(fullScreenContainer, false);
                channelConnectionTesting._cameraPreviewFullScreenControllers[streamType]
                    .FullScreenClosed += channelConnectionTesting.ClosePreviewFullScreenController;
            }
        }

        /// <summary>
        /// Родительский контрол для полноэкранного представления просмотра.
        /// </summary>
        public ContentControl FullScreenContainer
        {
            get => (ContentControl) GetValue(FullScreenContainerProperty);
            set => SetValue(FullScreenContainerProperty, value);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Can run before any preview exists, for example on unload without a test, since each
        /// lookup is null-checked. Full-screen views are hidden and the diagnoster is stopped
        /// before the viewers are disposed. MD and I/O reception is stopped through the Stream0
        /// viewer's channel before that viewer is disposed.
        /// </summary>
        private void ClearPreview()
        {
            foreach (var fullScreenController in _cameraPreviewFullScreenControllers.Values)
            {
                fullScreenController?.Hide();
            }

            _deviceDiagnoster?.Stop();
            _isSoundStreamSelected = false;
            // иначе иногда на плеере остается изображение
            foreach (var cameraPreview in _cameraPreviews.Values)
            {
                if (cameraPreview?.VideoFrameViewer?.ViewerStatisticHolder != null)
                {
                    cameraPreview.VideoFrameViewer.ViewerStatisticHolder.IsDecodedAnyFrame = false;
                }
            }

            if (_cameraPreviews.TryGetValue(StreamTypes.Stream0, out var stream0Preview)
                && stream0Preview != null)
            {
                // The stop decision reads the channel definition's flags, while StartPreview
                // decided from SecChannel.IsCamMDEnabled and the camera settings'
                // IsIoProcessingActive.
                var secChannel = stream0Preview.CurChannel?.ChDef;
                if (secChannel?.IsCamMDEnabled ?? false)
                {
                    stream0Preview.CurChannel?.StopReceivingFrames(ChannelStreamTypes.Md);
                }
                if (secChannel?.IsIOProcessingOn ?? false)
                {
                    stream0Preview.CurChannel?.StopReceivingFrames(ChannelStreamTypes.InputOutput);
                }
            }

            foreach (var preview in _cameraPreviews.Values)
            {
                preview?.Dispose();
            }
        }

        /// <summary>
        /// Every preview border and full-screen button is hidden first, so a new view model never
        /// shows viewers left from the previous one.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            BorderChannelThirdAltPreview.Child = null;
            BorderChannelThirdAltPreview.Visibility = Visibility.Hidden;
            ThirdAltPreviewInFullScreen.Visibility = Visibility.Hidden;

            BorderChannelSecondAltPreview.Child = null;
            BorderChannelSecondAltPreview.Visibility = Visibility.Hidden;
            SecondAltPreviewInFullScreen.Visibility = Visibility.Hidden;

            BorderChannelAltPreview.Child = null;
            BorderChannelAltPreview.Visibility = Visibility.Hidden;
            AltPreviewInFullScreen.Visibility = Visibility.Hidden;

            BorderChannelMainPreview.Child = null;
            BorderChannelMainPreview.Visibility = Visibility.Hidden;
            MainPreviewInFullScreen.Visibility = Visibility.Hidden;

            // The old view model is unsubscribed before the field is overwritten; otherwise it
            // would keep driving this panel's start and stop logic.
            if (_channelConnectionTestingVm != null)
            {
                _channelConnectionTestingVm.TestingStopped -= ClearPreview;
                _channelConnectionTestingVm.TestingStarted -= StartPreview;
                _channelConnectionTestingVm.IsExtendedTestingValueChanged -= ClearConnectionTestingPreview;
            }

            // The direct cast requires the DataContext to be a ChannelConnectionTestingVm or null;
            // any other type throws InvalidCastException here.
            _channelConnectionTestingVm = (ChannelConnectionTestingVm)args.NewValue;

            if (_channelConnectionTestingVm == null)
            {
                return;
            }

            _windowPresenter = _channelConnectionTestingVm.WindowPresenter;
            _channelConnectionTestingVm.TestingStopped += ClearPreview;
            _channelConnectionTestingVm.TestingStarted += StartPreview;
            _channelConnectionTestingVm.IsExtendedTestingValueChanged += ClearConnectionTestingPreview;

            // A fresh diagnoster is built for each non-null view model, and the previous one is
            // disposed first.
            if (_deviceDiagnoster != null)
            {
                _deviceDiagnoster.DeviceTestingResultChanged -= _channelConnectionTestingVm.ChangeTestResult;
                _deviceDiagnoster.OpenTestingResults -= OpenTestingResults;
                _deviceDiagnoster.Dispose();
            }

            _deviceDiagnoster = new DeviceDiagnoster(_channelConnectionTestingVm,
                _channelConnectionTestingVm.PortAvailabilityCheckerFactory,
                _channelConnectionTestingVm.PortsDescriptionsProvider,
                _channelConnectionTestingVm.ChannelConnectionSettings);
            _deviceDiagnoster.OpenTestingResults += OpenTestingResults;
            _deviceDiagnoster.DeviceTestingResultChanged += _channelConnectionTestingVm.ChangeTestResult;


            // The status view is rebound here because its view model belongs to the diagnoster
            // that was just replaced.
            ConnectionStatusView.DataContext = _deviceDiagnoster.ConnectionStatusViewModel;
        }

        /// <summary>
        /// Отображение раширенной информации по рассертифицированным камерам.
        /// </summary>
        /// <param name="value"><see cref="bool"/> Состояние чекбокса.</param>
        private void ClearConnectionTestingPreview(bool value)
        {
            // Runs when the extended-testing checkbox changes: the view model's preview is
            // cleared, then the diagnoster switches its statistic view to the new checkbox state.
            _channelConnectionTestingVm.ClearPreview();
            _deviceDiagnoster.ChangeStatisticViewSetting(value);
        }

        private void StartPreview()
        {
            // StartPreview needs the concrete settings type for GetCurCameraSettings and
            // SecChannel, and throws GardalorException rather than starting a partial preview.
            var channelConnectionSettings =
                _channelConnectionTestingVm.ChannelConnectionSettings as ChannelConnectionSettings;
            // Only ChannelConnectionSettings provides the current camera settings and SecChannel
            // used below.
            if (channelConnectionSettings == null)
            {
                throw new GardalorException("expected ChannelConnectionSettings");
            }

            // Streams are visited in enum declaration order, which decides which stream wins the
            // sound selection.
            foreach (StreamTypes streamType in Enum.GetValues(typeof(StreamTypes)))
            {
                if (_channelConnectionTestingVm.BasicCameraSettingsVm.IsStreamActive(streamType) == true)
                {
                    InitPreview(streamType);
                }

                // This check is inside the stream loop, so sound is tried for each active stream in
                // order; StartSoundPreview keeps only the first stream whose format supports
                // sound.
                if (channelConnectionSettings.GetCurCameraSettings().IsSoundActive == true
                    && _channelConnectionTestingVm.BasicCameraSettingsVm.IsStreamActive(streamType) == true)
                {
                    StartSoundPreview(channelConnectionSettings, streamType);
                }

                // Runs after InitPreview and StartSoundPreview, each of which calls Initialize on
                // this viewer, so the channel is opened only once initialisation is complete.
                if (_channelConnectionTestingVm.BasicCameraSettingsVm.IsStreamActive(streamType) == true)
                {
                    _cameraPreviews[streamType].GoToChannel(_channelConnectionTestingVm
                        .ChannelConnectionSettings.ChannelGeneralSettings.Id);
                }
            }

            // Requires Stream0 to have been active in this run: the command processor, MD/IO
            // reception, camera service and volume slider all go through the Stream0 viewer.
            _cameraPreviews[StreamTypes.Stream0].CurChannel.CommandProcessor =
                new ServerCommandProcessor(_cameraPreviews[StreamTypes.Stream0].CurChannel);
            if (channelConnectionSettings.SecChannel.IsCamMDEnabled)
            {
                _cameraPreviews[StreamTypes.Stream0].CurChannel.StartReceivingFrames(ChannelStreamTypes.Md);
            }

            if (channelConnectionSettings.GetCurCameraSettings().IsIoProcessingActive == true)
            {
                _cameraPreviews[StreamTypes.Stream0].CurChannel.StartReceivingFrames(
                    ChannelStreamTypes.InputOutput);
            }

            // The diagnoster is cleared before the event subscription and Start, so results from a
            // previous run are not mixed in.
            _deviceDiagnoster.Clear();

            var cameraServiceProvider = _cameraPreviews[StreamTypes.Stream0].CurChannel.CameraService;
            if (cameraServiceProvider != null)
            {
                // Removing before adding keeps exactly one subscription when the same camera
                // service is reached again on a later start.
                cameraServiceProvider.NewEvent -= CameraServiceProviderOnNewEvent;
                cameraServiceProvider.NewEvent += CameraServiceProviderOnNewEvent;
            }

            _deviceDiagnoster.Start();
        }

        /// <summary>
        /// Example: if Stream0's format has no sound and Stream1's does, Stream0 returns at the
        /// support check and Stream1 is chosen. Stream2 then returns at the flag check even if it
        /// supports sound.
        /// </summary>
        private void StartSoundPreview(IChannelConnectionSettings channelConnectionSettings, StreamTypes streamType)
        {
            var cameraStreamsSettingsEditor = _channelConnectionTestingVm.CameraStreamsSettingsEditor;

            if (!_channelConnectionTestingVm.DeviceInfoProvider.IsSoundSupported(
                    channelConnectionSettings.ChannelGeneralSettings.DevTypeId, streamType,
                    cameraStreamsSettingsEditor.CameraStreamSettings[streamType].Parameters.StreamFormat))
            {
                return;
            }

            if (_isSoundStreamSelected)
            {
                return;
            }

            var subStreamParameters = cameraStreamsSettingsEditor.CameraStreamSettings[streamType].Parameters;
            _soundStreamType = streamType;

            if (subStreamParameters != null)
            {
                // The init params are marked with the sound stream and the viewer is initialised
                // again so it picks up sound before the channel is opened.
                _configuratorRtViewerInitParamsMap[_soundStreamType].SetSoundStream(_soundStreamType);
                _cameraPreviews[_soundStreamType].Initialize(
                    _configuratorRtViewerInitParamsMap[_soundStreamType]);

                // A null IsSoundActive compares unequal to true, so the player starts disabled in
                // that case.
                var soundPlayerConfig = new SoundPlayerConfig
                {
                    IsEnabled = channelConnectionSettings.CameraFeaturesSettings.IsSoundActive == true,
                    Volume = channelConnectionSettings.CameraFeaturesSettings.SoundVolume
                };

                var channelConfig = new GUIChannelConfig()
                {
                    SoundPlayer = soundPlayerConfig
                };

                var gridCellConfig = new GridCellConfig()
                {
                    ChannelConfig = channelConfig
                };

                // The settings are wrapped through channel and grid-cell configs because the
                // viewer takes its sound player settings only from a VideoViewerState.
                _cameraPreviews[_soundStreamType].ApplyState(
                    new VideoViewerState()
                    {
                        Config = gridCellConfig
                    });

                _isSoundStreamSelected = true;
            }
        }

        /// <summary>
        /// Обработка нового события устройств.
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="newEventEventArgs">Данные нового события.</param>
        private void CameraServiceProviderOnNewEvent(object sender, NewEventEventArgs newEventEventArgs)
        {
            // The event may arrive as a RawEvent or as an IpDeviceEvent that is converted first;
            // only a non-null result reaches the diagnoster.
            var rawEvent = newEventEventArgs.Event as RawEvent
                           ?? EventsConverter.Convert(newEventEventArgs.Event as IpDeviceEvent);
            if (rawEvent != null)
            {
                _deviceDiagnoster.ProcessEvent(rawEvent);
            }

            // The is check is false for null. ClearPreview goes through InvokeIfRequired because
            // it touches WPF controls and this handler is raised by the camera service.
            if (rawEvent is DeviceUnauthorizedErrorEvent)
            {
                GUISDK.Helpers.Invoking.InvokeIfRequired(ClearPreview);
            }
        }

        /// <summary>
        /// Инициализация предпросмотра потока.
        /// </summary>
        /// <param name="streamType">Тип потока</param>
        private void InitPreview(StreamTypes streamType)
        {
            // Builds fresh init params and a new viewer for the stream, replacing the dictionary
            // entries; disposing the old viewer is left to ClearPreview.
            var timeZoneSettingsProvider = _channelConnectionTestingVm.TimeZoneSettingsProvider;
            var channelSettings = _channelConnectionTestingVm.ChannelsConfigReader;
            _configuratorRtViewerInitParamsMap[streamType] = new ConfiguratorRtViewerInitParams(streamType,
                channelSettings, timeZoneSettingsProvider);
            // Every stream's viewer is sized from the main preview border, so all previews share
            // one size, and ClosePreviewFullScreenController restores that same size.
            _cameraPreviews[streamType] = new RtViewer()
            {
                Height = BorderChannelMainPreview.Height,
                Width = BorderChannelMainPreview.Width
            };

            _cameraPreviews[streamType].Initialize(_configuratorRtViewerInitParamsMap[streamType]);

            // Each stream type has its own border and full-screen button; a value not listed here
            // gets a viewer but is never placed on the panel.
            switch (streamType)
            {
                case StreamTypes.Stream0:
                    BorderChannelMainPreview.Child = _cameraPreviews[streamType];
                    MainPreviewInFullScreen.Visibility = Visibility.Visible;
                    BorderChannelMainPreview.Visibility = Visibility.Visible;
                    break;
                case StreamTypes.Stream1:
                    BorderChannelAltPreview.Child = _cameraPreviews[streamType];
                    AltPreviewInFullScreen.Visibility = Visibility.Visible;
                    BorderChannelAltPreview.Visibility = Visibility.Visible;
                    break;
                case StreamTypes.Stream2:
                    BorderChannelSecondAltPreview.Child = _cameraPreviews[streamType];
                    SecondAltPreviewInFullScreen.Visibility = Visibility.Visible;
                    BorderChannelSecondAltPreview.Visibility = Visibility.Visible;
                    break;
                case StreamTypes.Stream3:
                    BorderChannelThirdAltPreview.Child = _cameraPreviews[streamType];
                    ThirdAltPreviewInFullScreen.Visibility = Visibility.Visible;
                    BorderChannelThirdAltPreview.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void OpenPreviewInFullScreen(StreamTypes streamType)
        {
            _openedFullScreenStreamType = streamType;
            var preview = _cameraPreviews[streamType];
            preview.HorizontalAlignment = HorizontalAlignment.Stretch;
            preview.VerticalAlignment = VerticalAlignment.Stretch;
            // NaN is WPF's Auto size, so together with Stretch the viewer fills the full-screen
            // container instead of keeping its fixed preview size.
            preview.Width = double.NaN;
            preview.Height = double.NaN;
            _cameraPreviewFullScreenControllers[streamType].Present(preview, true, false, true);
        }

        private void OpenMainPreviewInFullScreen(object sender, RoutedEventArgs e)
        {
            OpenPreviewInFullScreen(StreamTypes.Stream0);
        }

        private void OpenAltPreviewInFullScreen(object sender, RoutedEventArgs e)
        {
            OpenPreviewInFullScreen(StreamTypes.Stream1);
        }

        private void OpenSecondAltPreviewInFullScreen(object sender, RoutedEventArgs e)
        {
            OpenPreviewInFullScreen(StreamTypes.Stream2);
        }

        private void OpenThirdAltPreviewInFullScreen(object sender, RoutedEventArgs e)
        {
            OpenPreviewInFullScreen(StreamTypes.Stream3);
        }

        private void ClosePreviewFullScreenController()
        {
            var width = BorderChannelMainPreview.Width;
            var height = BorderChannelMainPreview.Height;
            // Uses the stream recorded by OpenPreviewInFullScreen; the size comes from the main
            // border, as in InitPreview, and the margin is reset to zero.
            var preview = _cameraPreviews[_openedFullScreenStreamType];
            preview.Width = width;
            preview.Height = height;
            preview.Margin = new Thickness(0);
        }

        private void OnChannelConnectionTestingUnloaded(object sender, RoutedEventArgs e)
        {
            // Unloading the panel releases the viewers and stops the diagnoster even while a test
            // is still running.
            ClearPreview();
        }

        private void SoundSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_channelConnectionTestingVm != null)
            {
                // The volume goes to the Stream0 viewer only, and only when sound is enabled in
                // the view model and a Stream0 viewer has been created.
                if (_channelConnectionTestingVm.IsSoundEnabled == true)
                {
                    if (_cameraPreviews.ContainsKey(StreamTypes.Stream0))
                    {
                        _cameraPreviews[StreamTypes.Stream0]?.VolumeSliderOnValueChanged(e.NewValue);
                    }
                }
            }

            // Icon mapping by value: 0.005 gives the off icon, 20 gives one third, 50 gives two
            // thirds and 80 gives full. A value of -5 matches no branch and leaves the icon
            // unchanged.
            if (Math.Abs(e.NewValue) < 0.01)
            {
                SoundImg.Data = PathIconDictionary.GetTemplateByName("SoundOff19Px");
            }
            else if (e.NewValue > 0 && e.NewValue <= 33)
            {
                SoundImg.Data = PathIconDictionary.GetTemplateByName("SoundOneThirds19Px");
            }
            else if (e.NewValue > 33 && e.NewValue <= 66)
            {
                SoundImg.Data = PathIconDictionary.GetTemplateByName("SoundTwoThirds19Px");
            }
            else if (e.NewValue > 66)
            {
                SoundImg.Data = PathIconDictionary.GetTemplateByName("SoundFull19Px");
            }
        }

        private void OpenTestingResults()
        {
            // Adapts the diagnoster's parameterless event to the button handler, so both open the
            // same log window.
            OpenTestLog(null, null);
        }

        private void OpenTestLog(object sender, RoutedEventArgs routedEventArgs)
        {
            // The log window is shown with only an OK button; nothing happens if the view model
            // supplied no presenter.
            var options = new WindowPresenterOptions(false, WindowBottomButtons.OK);
            _windowPresenter?.ShowOkCancel(_deviceDiagnoster.LogViewModel, options);
        }

        private void OpenCamHelp(object sender, RoutedEventArgs routedEventArgs)
        {
            // Without a presenter or a help file the button does nothing, and no message is shown.
            if (_windowPresenter == null)
                return;

            if (!File.Exists(_cameraConnectionHelpPath))
                return;

            try
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                using (Stream stream = new FileStream(_cameraConnectionHelpPath, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite))
                {
                    var viewModel = new HelpViewModel(stream);
                    var options = new WindowPresenterOptions(false, WindowBottomButtons.OK);
                    _windowPresenter.ShowOkCancel(viewModel, options);
                }
            }
            catch (Exception exception)
            {
                // Any failure while opening or showing the help is logged and swallowed, so the
                // panel keeps working.
                LoggerFactory.LogException(exception, string.Empty);
            }
        }

        #endregion

    } // class
} // namespace
