/*
 * Builds the channel settings editor control: it validates and stores the frame decoding service,
 * wires the diagnostics views and a reusable connection log window, and fills the brand, stream
 * type, analyst plugin and event processor lists from the plugin registry. Per-plugin checkboxes
 * and settings buttons are created in code, and their handlers write straight into the channel
 * definition and common configuration held in `_chDef` and `_cmnConf`. Those handlers do nothing
 * while `_chDef` is null, so a channel has to be loaded before user edits reach the configuration.
 * Several sections are then hidden depending on edition and disabled features.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.BalloonTips;
using Gardalor.GUI.NetworkPortsSetup;
using Gardalor.GUI.NetworkPortsSetup.Model;
using Gardalor.IpDevices;
using Gardalor.IpDevices.Registration;
using Gardalor.IpDevices.Util;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;
using ClientLib;
using Configurator.Diagnostic;
using Configurator.Diagnostic.ConnectionStatus;
using Configurator.Diagnostic.ConnectionStatus.ViewModel;
using Configurator.Diagnostic.LogVisualizer.View;
using Configurator.Diagnostic.StatisticCollector;
using Configurator.Diagnostic.StatisticCollector.IpDeviceInfoCollector;
using Configurator.Diagnostic.StatisticCollector.IpDeviceInfoCollector.PingSender;
using Configurator.Diagnostic.StatisticCollector.View;
using Localization;
using Localization.Strings.Configurator;
using BrirarelSDK;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using GUI.SDKcommon;
using Gardalor.IpDevices.Util.IIS;
using Gardalor.GUI.NetworkPortsSetup.Model.FindingWallyAddress;

namespace Configurator
{
    internal partial class ChannelSettingsEditor : UserControl, INotifyPropertyChanged, ISDKChannelSettingsEditor, IDisposable,
        INetworkPortAvailabilityCheckerFactory, INetworkPortsDescriptionsProvider, IPingSenderFactory
    {
        #region Frame Decoding

        private readonly SecChannelState _chState = new SecChannelState();

        /// <summary>
        /// Device parameters are looked up first by stream type, then by video format within that
        /// stream.
        /// </summary>
        private readonly Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>> _deviceParametersMap =
            new Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>>();

        private ObservableCollection<VideoStreamFormats> _streamMainFormatsList = new ObservableCollection<VideoStreamFormats>();

        private ObservableCollection<VideoStreamFormats> _streamAltFormatsList = new ObservableCollection<VideoStreamFormats>();

        private List<Resolution> _resolutionsList = new List<Resolution>();

        /// <summary>
        /// The main and alternative streams each get their own queue, so frames of one stream never
        /// mix with the other.
        /// </summary>
        private readonly DependentFrameQueue _singleMainFrameQueue = new DependentFrameQueue(10, 5000, false);
        private readonly DependentFrameQueue _singleAltFrameQueue = new DependentFrameQueue(10, 5000, false);

        #endregion

        #region Camera positions in camera group model

        private readonly List<CamPosition> _camPositions = new List<CamPosition>();

        #endregion

        #region Time zone

        /// <summary>
        /// The system time zone list is read once, when the control is built, and reused for the
        /// life of the editor.
        /// </summary>
        private readonly ReadOnlyCollection<TimeZoneInfo> _allTimeZones = TimeZoneInfo.GetSystemTimeZones();

        #endregion

        #region StreamOptions

        private StreamVideoOptions _mainStreamOptions = new StreamVideoOptions();
        private StreamVideoOptions _altStreamOptions = new StreamVideoOptions();

        #endregion

        /// <summary>
        /// The help file path is fixed at construction from the language active at that moment; a
        /// later language switch does not change it for this instance.
        /// </summary>
        private readonly string _cameraConnectionHelpPath = Path.Combine(CommonDirs.GetConfiguratorDir(),
            string.Format(@"Languages\{0}\CamConnectionHelp.rtf", LocalizationManager.Instance.CurrentLanguage.Name));

        public ChannelSettingsEditor(IFrameDecodingService frameDecodingService)
        {
            // The service is checked and stored before InitializeComponent, so anything that reads
            // FrameDecodingService during XAML initialization already sees a valid instance.
            if (frameDecodingService == null)
                throw new ArgumentNullException("frameDecodingService");
            this.FrameDecodingService = frameDecodingService;
            InitializeComponent();
            // The control passes itself for all three arguments; it implements the port
            // availability checker factory, the port descriptions provider and the ping sender
            // factory that the diagnoster is given.
            this.Diagnoster = new DeviceDiagnoster(this, this, this);
            // The journal button in the connection status view reuses the camera log click
            // handler, passing null event args.
            Diagnoster.ConnectionStatusViewModel.OpenJournalButtonClick += () => bCamLog_Click(this, null);
            PerspectiveEditor.DataContext = new PerspectiveSettingsEditorViewModel(frameDecodingService);

            var guiLogView = new LogVisualizerView() { DataContext = Diagnoster.LogViewModel };
            this.ConnectionStatusView.DataContext = Diagnoster.ConnectionStatusViewModel;
            this.StatisticView.DataContext = Diagnoster.StatisticViewModel;

            // The log window is created once and owned by the window active at construction time;
            // the log view model comes from the diagnoster.
            this._logWnd = new Window
            {
                Content = guiLogView,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Title = Strings.Configurator.LiveLogVisualizer.CameraConnectionLogDialogTitle,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                Owner = GUIcommon.FindActiveWindow()
            };

            // Closing is cancelled and the window only hidden, so the same window and its log
            // content can be shown again instead of being rebuilt.
            this._logWnd.Closing += (s, o) =>
            {
                this._logWnd.Hide();
                o.Cancel = true;
            };
            if (ConfiguratorMain.DisabledFeaturesInfo.FaceComparerIsDisabled())
            {
                ArchiveThinningPanel.Visibility = Visibility.Collapsed;
            }

            #region Device brand names

            // Brand names are the keys of the registry's device parameters, sorted with the custom
            // brand comparer before binding.
            var brandNames = new List<string>(PluginRegistry.GetInstance().DeviceParameters.Keys);
            brandNames.Sort(new BrandNameComparer());

            DevBrandNamesList = new ObservableCollection<string>(brandNames);
            CbDevBrandName.ItemsSource = DevBrandNamesList;

            #endregion

            // One collection instance feeds all three stream combo boxes, so they share the same
            // item order: main first, alternative second.
            var streamItems = new ObservableCollection<string>() { Strings.Common.SDK.StreamTypeMain, Strings.Common.SDK.StreamTypeAlternative };

            CbStreamTypes.ItemsSource = streamItems;

            CbAnalyseStreamTypes.ItemsSource = streamItems;
            CbArchiveStreamTypes.ItemsSource = streamItems;

            CbCameraPositions.Visibility = Visibility.Hidden;
            LbCameraPositionsTitle.Visibility = Visibility.Hidden;

            // The timer ticks every second on the current dispatcher and drives the countdown on
            // the connection settings tooltip button.
            this._closeTooltipTimer = new DispatcherTimer(new TimeSpan(0, 0, 0, 1), SDKCommon.DefaultPluginDispatcherPriority, delegate(object a, EventArgs b)
            {
                try
                {
                    // The warning text is chosen only when the alternative resolution exceeds the
                    // main one, the warning may be shown, and it has not been shown yet.
                    bool isVisibleWarning = this._chState != null && this._chState.IsAltResolutionBiggerThanMain && this._chState.IsAltResolutionBiggerThanMainCanShow && !this._chState.IsAltResolutionBiggerThanMainShowed;
                    int tickCount = Environment.TickCount;
                    // Tag must hold the Environment.TickCount value at which the countdown began;
                    // the cast fails if it holds anything else.
                    int elapsedMs = tickCount - (int)this._closeTooltipTimer.Tag;
                    // After 30 seconds the tooltip is closed by calling the button handler
                    // directly; before that the remaining whole seconds are shown, e.g. elapsed
                    // 12500 ms gives (30000 - 12500) / 1000 = 17.
                    if (elapsedMs > 30000)
                    {
                        this.ConnectionSettingToolTipQueryStreamBtnClick(this, new RoutedEventArgs());
                    }
                    else
                    {
                        this._connectionSettingTooltipBtn.Content = string.Format(isVisibleWarning ? Strings.Configurator.ChannelSettingsEditor.TooltipWarningWrongResolutionOk : Strings.Configurator.ChannelSettingsEditor.TooltipWarningTestBtn, (30000 - elapsedMs) / 1000); 
                    }
                }
                catch (Exception ex)
                {
                    // Errors inside the tick are reported and swallowed, so the timer keeps
                    // running.
                    AppEnv.InvokeUnhandledExceptionEvent(ex, "fmdfmnsdujfskdfj");
                }
            }, Dispatcher.CurrentDispatcher);
            // This timer constructor starts the timer right away, so it is stopped here and stays
            // idle until something starts it again.
            this._closeTooltipTimer.Stop();
            this._closeTooltipTimer.Tag = Environment.TickCount;
            var useAnalystsConnected = new List<CheckBox>();
            // The analyst checkbox list is kept in the combo box Tag so other handlers can reach
            // the checkboxes created here.
            this.CbUseAnalystsPlugins.Tag = useAnalystsConnected;
            // The alternative stream Unchecked handler is called directly with null sender and
            // args, so that handler must not depend on either.
            chbUseAltStream_Unchecked(null, null);
            // Analyst plugins that are also registered as device agents are skipped here and
            // handled once by the next loop, so no plugin is processed twice.
            foreach (var item in PluginRegistry.GetInstance().AnalystsDescr.Values)
            {
                if (!PluginRegistry.GetInstance().DeviceAgentDlls.ContainsKey(item.ClassType.GUID))
                {
                    ProcessAnalystPlugin(item, useAnalystsConnected, "Fail try deSerialize settings object", "Fail try serialize settings object");
                }
            }
            foreach (var item in PluginRegistry.GetInstance().DeviceAgentDlls.Values)
            {
                ProcessAnalystPlugin(item, useAnalystsConnected, "Fail try deSerialize settings object", "Fail try serialize settings object");
            }
            // The analyst controls are hidden only when there are no analyst descriptions,
            // whatever the device agent count.
            if (PluginRegistry.GetInstance().AnalystsDescr.Count == 0)
            {
                CbUseAnalystsPlugins.Visibility = Visibility.Collapsed;
                LbAnalystList.Visibility = Visibility.Collapsed;
            }
            var epConnected = new List<CheckBox>();
            foreach (var item in PluginRegistry.GetInstance().EventsProcessors.Values)
            {
                var plugContainer = new ListBoxItem { HorizontalContentAlignment = HorizontalAlignment.Stretch };
                var containerStackPanel = new StackPanel() { Orientation = Orientation.Horizontal };
                // The checkbox Tag carries the processor descriptor, which the Checked, Unchecked
                // and button handlers read back.
                var checkBoxProcessor = new CheckBox { Margin = new Thickness(4), Tag = item, Content = item.Name };
                epConnected.Add(checkBoxProcessor);
                checkBoxProcessor.Checked += (sender, evargs) =>
                {
                    // Before a channel is loaded there is no definition to change, so toggling
                    // does nothing.
                    if (this._chDef == null)
                        return;

                    var descr = (EventProcessorDescr)((CheckBox)sender).Tag;

                    // The IndexOf check keeps the GUID from being attached twice; the null entries
                    // reserve settings slots for the processor in both the channel and common
                    // configuration.
                    if (this._chDef.AttachedEventProcessors.IndexOf(descr.ClassType.GUID) == -1)
                    {
                        this._chDef.AttachedEventProcessors.Add(descr.ClassType.GUID);
                        if (!this._chDef.EventProcessorsSettings.ContainsKey(descr.ClassType.GUID))
                        {
                            this._chDef.EventProcessorsSettings.Add(descr.ClassType.GUID, null);
                        }
                    }
                    if (!this._cmnConf.PluginSettings.ContainsKey(descr.ClassType.GUID))
                    {
                        this._cmnConf.PluginSettings.Add(descr.ClassType.GUID, null);
                    }
                };
                checkBoxProcessor.Unchecked += (sender, evargs) =>
                {
                    if (this._chDef == null)
                        return;

                    var descr = (EventProcessorDescr)((CheckBox)sender).Tag;

                    // Unchecking drops only channel-level data; general settings in the common
                    // configuration are kept for other channels.
                    this._chDef.AttachedEventProcessors.Remove(descr.ClassType.GUID);
                    this._chDef.EventProcessorsSettings.Remove(descr.ClassType.GUID);
                    // do not remove general plugin settings here
                };
                Button showEditorButton = null;
                if (item.HasEventProcessorViewer)
                {
                    showEditorButton = new Button { Margin = new Thickness(2, 2, 0, 2) };
                    var img = new Image { Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/settings.png") as ImageSource };
                    showEditorButton.Width = 20;
                    showEditorButton.Height = 20;
                    showEditorButton.Content = img;
                    showEditorButton.Tag = item;
                    showEditorButton.ToolTip = Strings.Configurator.ChannelSettingsEditor.SettingsButtonHint;
                    // The settings button is visible only while its processor checkbox is checked,
                    // through the IsChecked binding and the converter.
                    var bind = new Binding
                    {
                        Source = checkBoxProcessor,
                        Mode = BindingMode.TwoWay,
                        Path = new PropertyPath("IsChecked"),
                        Converter = new BoolToVisibilityConverter(),
                    };
                    showEditorButton.SetBinding(UIElement.VisibilityProperty, bind);
                    showEditorButton.Click += (sender, evargs) =>
                    {
                        if (this._chDef == null)
                            return;

                        var descr = (EventProcessorDescr)((Button)sender).Tag;

                        // A fresh processor instance of the descriptor's class is created for each
                        // click to show its settings editor.
                        var ep = Activator.CreateInstance(descr.ClassType) as EventProcessor;
                        var settings = new PluginSettings();
                        settings.channelSpecificSettings = null;
                        settings.generalSettings = null;
                        byte[] epSettingsData;
                        try
                        {
                            // Stored byte arrays are turned back into objects; a null or missing
                            // entry leaves that part of the settings null.
                            if (this._chDef.EventProcessorsSettings.TryGetValue(descr.ClassType.GUID, out epSettingsData) && epSettingsData != null)
                            {
                                settings.channelSpecificSettings = SerializationHelper.TryDeserialize(epSettingsData);
                            }
                            if (this._cmnConf.PluginSettings.TryGetValue(descr.ClassType.GUID, out epSettingsData) && epSettingsData != null)
                            {
                                var stream = new MemoryStream(epSettingsData);
                                settings.generalSettings = Serializer.Deserialize<object>(stream);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A read failure is reported but the editor still opens, with whatever
                            // part loaded before the error.
                            AppEnv.InvokeUnhandledExceptionEvent(ex, "Fail try deSerialize settings object");
                        }
                        // The processor returns the edited settings; each part is handled
                        // separately below.
                        PluginSettings result = ep.SetSettings(settings);
                        try
                        {
                            // A non-null channel part is serialized and stored, overwriting or
                            // adding the entry; a null part removes the channel entry entirely.
                            if (result.channelSpecificSettings != null)
                            {
                                var stream = new MemoryStream();
                                Serializer.Serialize(stream, result.channelSpecificSettings);
                                if (this._chDef.EventProcessorsSettings.ContainsKey(descr.ClassType.GUID))
                                {
                                    this._chDef.EventProcessorsSettings[descr.ClassType.GUID] = stream.ToArray();
                                }
                                else
                                {
                                    this._chDef.EventProcessorsSettings.Add(descr.ClassType.GUID, stream.ToArray());
                                }
                            }
                            else
                            {
                                this._chDef.EventProcessorsSettings.Remove(descr.ClassType.GUID);
                            }
                            // General settings follow the same rule in the common configuration: a
                            // null result deletes the stored entry for this processor.
                            if (result.generalSettings != null)
                            {
                                var stream = new MemoryStream();
                                Serializer.Serialize(stream, result.generalSettings);
                                if (this._cmnConf.PluginSettings.ContainsKey(descr.ClassType.GUID))
                                {
                                    this._cmnConf.PluginSettings[descr.ClassType.GUID] = stream.ToArray();
                                }
                                else
                                {
                                    this._cmnConf.PluginSettings.Add(descr.ClassType.GUID, stream.ToArray());
                                }
                            }
                            else
                            {
                                this._cmnConf.PluginSettings.Remove(descr.ClassType.GUID);
                            }
                        }
                        catch (Exception ex)
                        {
                            AppEnv.InvokeUnhandledExceptionEvent(ex, "Fail try serialize settings object");
                        }
                    };
                }
                containerStackPanel.Children.Add(checkBoxProcessor);
                // The settings button is added only for processors that provide a viewer.
                if (showEditorButton != null) containerStackPanel.Children.Add(showEditorButton);
                plugContainer.Content = containerStackPanel;
                this.LbEventProcessorsList.Items.Add(plugContainer);
            }
            // The list of event processor checkboxes is kept in the list box Tag for later use.
            this.LbEventProcessorsList.Tag = epConnected;
            // With no event processors registered, the whole event processor section is hidden.
            if (PluginRegistry.GetInstance().EventsProcessors.Count == 0)
            {
                this.ExpEventProcessorsSettings.Visibility = Visibility.Collapsed;
            }
            // The scenario control gets every registered server action type.
            this.ScScenarios.Initialize(PluginRegistry.GetInstance().ServerActionTypes.Values);
            #region DisableCredentialsn

            // Editions other than the full one hide I/O, server connection, motion detection,
            // archive, scheduler, plugin, scenario and detector sections.
            if (!ConfiguratorMain.IsFullVersion)
            {
                this.SpIo.Visibility = Visibility.Collapsed;
                this.ChbConnectViaServer.Visibility = Visibility.Collapsed;
                this.ChbMDenabled.Visibility = Visibility.Collapsed;
                this.ChbCamMDenabled.Visibility = Visibility.Collapsed;
                this.ExpRecArchiveSettings.Visibility = Visibility.Collapsed;
                this.ExpSheduler.Visibility = Visibility.Collapsed;
                this.ExpEventProcessorsSettings.Visibility = Visibility.Collapsed;
                this.ExpScenarySettings.Visibility = Visibility.Collapsed;
                this.WpFaceDetector.Visibility = Visibility.Collapsed;
                this.WpInteractiveSearch.Visibility = Visibility.Collapsed;
                this.SpIndexMotionObject.Visibility = Visibility.Collapsed;
                this.SepFaceDetector.Visibility = Visibility.Collapsed;
                this.SepIndexMotionObject.Visibility = Visibility.Collapsed;
                this.SepMotionDetector.Visibility = Visibility.Collapsed;
                this.WpUseAnalystsPlugins.Visibility = Visibility.Collapsed;
                this.GbUseAnalystsPlugins.Visibility = Visibility.Collapsed;
                this.CbUseAnalystsPlugins.Visibility = Visibility.Collapsed;

            }

            // A client edition that is not full also hides connection settings and stream type
            // selection.
            if (!ConfiguratorMain.IsFullVersion && ConfiguratorMain.IsClientVersion)
            {
                this.ExpConSettings.Visibility = Visibility.Collapsed;
                this.WpStreamTypeSettings.Visibility = Visibility.Collapsed;
            }

            #endregion
            // The connection tooltip is laid out with its edge centered horizontally.
            ConnectionSettingToolTip.SetEdgeHorizontalAlligment(HorizontalAlignment.Center);
            // The presence of the flag file is read once here; creating or deleting it later does
            // not affect this instance.
            _disableConfiguratorWarnings = File.Exists(DisableConfiguratorWarningsFilePath);
        }


        /// <summary>
        /// Признак доступности панели
        /// </summary>
        public bool IsContentEnabled
        {
            // Setting this enables or disables the main panel, and through WPF IsEnabled
            // inheritance every control inside it.
            get { return this.MainStackPanel.IsEnabled; }
            set { this.MainStackPanel.IsEnabled = value; }
        }
    }
}
