/*
 * Holds the state behind a WPF channel settings editor: live previews for the main and alternative
 * streams, the channel and common configuration it edits, timers, helper objects, and references
 * to its named controls. The only logic shown is the IsPerseCamSelected setter. It raises a change
 * notification and, when the flag turns on, fills the address and login text boxes with preset
 * values. The format lists and the brand list are exposed as replaceable ObservableCollection
 * properties whose setters raise no notification of their own.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.BalloonTips;
using Gardalor.GUI.NetworkPortsSetup;
using Gardalor.GUI.NetworkPortsSetup.Model;
using Gardalor.GUI.Sound;
using Gardalor.IpDevices;
using Configurator.Diagnostic;
using Configurator.Diagnostic.ConnectionStatus;
using Configurator.Diagnostic.StatisticCollector;
using Configurator.Diagnostic.StatisticCollector.View;
using Configurator.VideoViewerInitParams;
using Regidio;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Image = System.Windows.Controls.Image;

namespace Configurator
{
    /// <summary>
    /// Логика взаимодействия для ChannelSettingsEditor.xaml
    /// </summary>
    internal partial class ChannelSettingsEditor : UserControl, INotifyPropertyChanged, ISecChannelController, IDisposable,
        INetworkPortAvailabilityCheckerFactory, INetworkPortsDescriptionsProvider, IPingSenderFactory
    {
        /// <summary>
        /// Preview viewer for the main stream; the alternative stream has its own viewer below, so
        /// the two previews can be set up and torn down separately.
        /// </summary>
        private Gardalor.GUI.RtViewer _channelMainPreview;
        private Gardalor.GUI.RtViewer _channelAltPreview;
        /// <summary>
        /// Starts as None, so no stream type is selected for sound until other code assigns one.
        /// </summary>
        Gardalor.IpDevices.ChannelStreamTypes _soundStreamType = Gardalor.IpDevices.ChannelStreamTypes.None;
        private MainConfiguratorRtViewerInitParams _mainConfiguratorRtViewerInitParams;
        private AltConfiguratorRtViewerInitParams _altConfiguratorRtViewerInitParams;

        /// <summary>
        /// Created through the Regidio container when the instance is built, before the constructor
        /// body runs, so each editor gets its own decoding service.
        /// </summary>
        public IFrameDecodingService FrameDecodingService { get; } = RegidioContainer.GetInstance().CreateInstance<IFrameDecodingService>();

        /// <summary>
        /// Null until a handler subscribes, so any code that raises it has to allow for having no
        /// subscribers.
        /// </summary>
        public event EventHandler PortsDescriptionsChanged;

        /// <summary>
        /// Get-only auto-property, so it can be assigned only during construction and keeps the
        /// same diagnoster for the editor's lifetime.
        /// </summary>
        public DeviceDiagnoster Diagnoster { get; }

        /// <summary>
        /// The setter does nothing when the value is unchanged, so repeated assignments neither
        /// notify nor touch the text boxes again.
        /// </summary>
        public bool IsPerseCamSelected
        {
            get
            {
                return _isPerseCamSelected;
            }
            set
            {
                if (value != _isPerseCamSelected)
                {
                    _isPerseCamSelected = value;

                    // The notification is raised before the text boxes are adjusted, so bound
                    // listeners see the new flag even when no defaults are applied.
                    OnPropertyChanged("IsPerseCamSelected");

                    // The controls can still be null, for example before they are assigned. In
                    // that case only the flag and the notification change. Setting the flag to
                    // false never restores earlier text.
                    if (TbIp != null && TpLogin != null && _isPerseCamSelected)
                    {
                        // Only an empty field or the loopback value counts as unset. Example: with
                        // TbIp showing the loopback value and TpLogin showing "admin", turning the
                        // flag on replaces both, but a user-entered address such as another LAN
                        // host is kept.
                        if (TbIp.Text == "127.0.0.1" || TbIp.Text == "")
                        {
                            TbIp.Text = "192.168.100.201";
                        }
                        // An empty login or the generic "admin" login is replaced by "root". Any
                        // other login the user typed stays as it is.
                        if (TpLogin.Text == "" || TpLogin.Text == "admin")
                        {
                            TpLogin.Text = "root";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replacing the collection raises no PropertyChanged, so bindings follow only item changes
        /// inside the current instance and not a new instance assigned here.
        /// </summary>
        public ObservableCollection<string> DevBrandNamesList { get; set; }

        /// <summary>
        /// Stores the assigned collection directly without notifying, so the UI only sees a
        /// replacement if it is bound again. Changes to the items still reach bindings through the
        /// collection's own events.
        /// </summary>
        public ObservableCollection<VideoStreamFormats> StreamMainFormatsList
        {
            get { return _streamMainFormatsList; }
            set { _streamMainFormatsList = value; }
        }
        /// <summary>
        /// Works like the main list: it stores the collection without notifying and is kept
        /// separate so the alternative stream can offer different formats.
        /// </summary>
        public ObservableCollection<VideoStreamFormats> StreamAltFormatsList
        {
            get { return _streamAltFormatsList; }
            set { _streamAltFormatsList = value; }
        }

        /// <summary>
        /// The channel definition being edited. The common configuration below is held next to it
        /// for settings shared across channels.
        /// </summary>
        private Gardalor.Config.SecChannel _chDef;
        private Gardalor.Config.CommonConfig _cmnConf;
        /// <summary>
        /// Readonly, so the log window is fixed when the editor is constructed and cannot be
        /// swapped later.
        /// </summary>
        private readonly Window _logWnd;

        /// <summary>
        /// Motion detection zone definitions held as an observable collection, so list controls
        /// bound to it refresh when zones are added or removed.
        /// </summary>
        private ObservableCollection<MDZoneDef> _zones;

        private bool _isPerseCamSelected;
        /// <summary>
        /// DispatcherTimer ticks run on the dispatcher thread, so their handlers can touch the
        /// controls below without marshalling.
        /// </summary>
        private DispatcherTimer _checkResolutionTimer;
        private DispatcherTimer _closeTooltipTimer;
        private bool _forbidClear;
        private OutputSoundTransmitter _outputSoundTransmitter;
        private bool _panoramicModeChangeSupports;
        private Guid _previousDevTypeId;
        /// <summary>
        /// A public delegate field rather than an event, so any code holding the editor can replace
        /// or invoke it directly. Callers have to check it for null before invoking.
        /// </summary>
        public EventHandler RefreshDelegate;
        private bool _allowShowImportantTooltips;
        private Button _connectionSettingTooltipBtn;
        private Button _connectionSettingTooltipCancelBtn;
        /// <summary>
        /// Static, so it is shared by every editor instance in the process. Setting it once affects
        /// all of them.
        /// </summary>
        public static bool ShowChangedStreamSettingsWarningDontShowAgain;
        private ConfiguratorServerInfo _configuratorServerInfo;
        /// <summary>
        /// Readonly, so this flag is fixed at construction and cannot change while the editor is
        /// open.
        /// </summary>
        private readonly bool _disableConfiguratorWarnings;
        private bool _shouldOpenUnsopportedCameraHelpWindow;
        private IConfiguratorBehaviour _behaviour;

        /// <summary>
        /// These fields hold the editor's named controls. They stay null until assigned, which is
        /// why the setter above checks TbIp and TpLogin before using them.
        /// </summary>
        private ChannelSettingsEditor ChannelSettingsEditorView;
        private StackPanel MainStackPanel;
        private Expander ExpConSettings;
        private Label LIp;
        private TextBox TbIp;
        private Button BSetupNetworkPorts;
        private TextBox TpLogin;
        private CheckBox ChbConnectViaServer;
        /// <summary>
        /// Internal rather than private, so other types in the assembly can reach this popup
        /// directly.
        /// </summary>
        internal Popup PopupUnsupportedCameraHelp;
        private Label LDevBrandName;
        private ComboBox CbDevBrandName;
        private StackPanel SpVideoServerSettings;
        private CheckBox CbIsMultiChannelServer;
        private TextBox ChannelNumTxt;
        private StackPanel SpDeviceArchiveSettings;
        private CheckBox CbIsUseDeviceArchive;
        private CheckBox CbDeviceArchiveSynchronization;
        private CheckBox CbSdVideoCorrectionEnabled;
        private CheckBox CbSdVideoStabilizationEnabled;
        private CheckBox CbIsOnlyRegistratorChannel;
        private StackPanel SpPanoramicSettings;
        private CheckBox CbPanoramicCamera;
        private DockPanel DpPanoramaMode;
        private ComboBox CbPanoramaMode;
        private StackPanel SpAreaNum;
        private TextBox TbAreaNum;
        private Label LDevModelNames;
        private ComboBox CbDevModelNames;
        private CheckBox ChbIsSoundOn;
        private AnimatedImage AiSoundWave;
        private CheckBox ChbIsSoundTransmitOn;
        private LockableToggleButton BTransmitSound;
        private TextBlock BTransmitSoundCaption;
        private Button BTransmitSoundPopupMenu;
        /// <summary>
        /// Internal, so code elsewhere in the assembly can read or toggle the PTZ checkbox without
        /// going through this class.
        /// </summary>
        internal CheckBox ChbIsPtz;
        private StackPanel SpIo;
        private CheckBox ChbIsIoOn;
        private Button BTestIo;
        private Button BAdjustWasher;
        private Button BOpenInBrowser;
        private Button BChangeCameraSettings;
        private CheckBox CheckBoxIsIpv6Enabled;
        private Expander ExpDataFlowSettings;
        private WrapPanel WpStreamTypeSettings;
        private ComboBox CbStreamTypes;
        private CheckBox ChbUseAltStream;
        private Button BStreamQuery;
        private Button BStop;
        private CheckBox UsePing;
        private Button BCamLog;
        private Button BCamHelp;
        private TextBlock TbMainStreamLabel;
        private Border BorderChannelMainPreview;
        private TextBlock TbMainConType;
        private ComboBox CbStreamFormats;
        private Button MainStreamVideoOptionsBtn;
        private StackPanel SpAlternative;
        private Border BorderChannelAltPreview;
        private TextBlock TbAltConType;
        private ComboBox CbAltStreamFormats;
        private Button AltStreamVideoOptionsBtn;
        private Slider SoundSlider;
        private Image SoundImg;
        private ConnectionStatusView ConnectionStatusView;
        private StatisticView StatisticView;
        private Expander ExpRecArchiveSettings;
        private CheckBox ChbArcEnabled;
        private ComboBox CbArchiveStreamTypes;
        private CheckBox AllowChangeArchiveStreamCheckBox;
        private RadioButton RbArcRecTypeAlways;
        private RadioButton RecordByScheduleRb;
        private Button ConfigureRecordByScheduleBtn;
        private CheckBox FilterFpsCheckBox;
        private Label FilterFpsMjpegTextBox;
        private Label FilterFpsH264TextBox;
        private Slider SlArcPreDmRecTime;
        private Slider SlArcPostDmRecTime;
        private CheckBox ChbSoundRecEnabled;
        /// <summary>
        /// Internal, unlike MaxDeepnessEditor below, so only the minimum editor can be reached from
        /// outside the class.
        /// </summary>
        internal GUI.DayAndHourSetter MinDeepnessEditor;
        private GUI.DayAndHourSetter MaxDeepnessEditor;
        private StackPanel ArchiveThinningPanel;
        private CheckBox CheckBoxArchiveThinningEnabled;
        private ArchiveThinningLayerSettingsEditor ArchiveThinningLayerSettingsEditor1;
        private HelpButtonControl ArchiveThinningH264HelpButton;
        private ArchiveThinningLayerSettingsEditor ArchiveThinningLayerSettingsEditor2;
        private Expander ExpAnalyzeSetting;
        private WrapPanel WpAnalyseStreamType;
        private ComboBox CbAnalyseStreamTypes;
        private CheckBox CbSoundDetector;
        private WrapPanel WpSoundDetector;
        private SoundDetectorSettigsEditor SoundDetectorEditor;
        private Separator SepSoundDetector;
        private CheckBox ChbMDenabled;
        private Button BmDtest;
        private CheckBox ChbCamMDenabled;
        private RadioButton RbMdBasicConfigMode;
        private RadioButton RbMdExpertConfigMode;
        private Button BSetupMdObjMinSize;
        private Slider SlMinMOwidth;
        private Slider SlMinMOheight;
        private RadioButton DetectOptimizedRb;
        private CheckBox DetectOptimizedIFrameOnly;
        private RadioButton DetectFpsRb;
        private Button BAddMdZone;
        private Button BDelDmZone;
        private EditableListBox LbZones;
        private MdZoneEditor ZoneEditor;
        private Separator SepMotionDetector;
        private CheckBox CbPerspectiveEditor;
        private WrapPanel WpPerspectiveSettings;
        private PerspectiveSettingsEditor PerspectiveEditor;
        private Separator SepPerspective;
        private WrapPanel WpFaceDetector;
        /// <summary>
        /// Internal, so the face detector checkbox can be reached by other types in the same
        /// assembly.
        /// </summary>
        internal CheckBox ChbIsFaceDetectorEnabled;
        private WrapPanel WpFaceDetectorSettings;
        private Separator SepFaceDetector;
        private WrapPanel WpInteractiveSearch;
        internal CheckBox CbInteractiveSearchEnabled;
        private StackPanel SpIndexMotionObject;
        private CheckBox CbIndexatorEnabled;
        private Slider SlMinIxObjWidth;
        private Slider SlMinIxObjHeight;
        private Button BSetupIxObjMinSize;
        private Slider SlMaxIxObjWidth;
        private Slider SlMaxIxObjHeight;
        private Button BSetupIxObjMaxSize;
        private Label LbCameraPositionsTitle;
        private ComboBox CbCameraPositions;
        private Separator SepIndexMotionObject;
        private WrapPanel WpUseAnalystsPlugins;
        private CheckBox CbUseAnalystsPlugins;
        private GroupBox GbUseAnalystsPlugins;
        private ListBox LbAnalystList;
        private Expander ExpTours;
        private ToursControl ToursControl;
        private Expander ExpSheduler;
        private ScheduledTasksControl StcTasks;
        private Expander ExpEventProcessorsSettings;
        private ListBox LbEventProcessorsList;
        private Expander ExpScenarySettings;
        private ScenarioControl ScScenarios;
        /// <summary>
        /// Balloon tip control referenced alongside the two connection setting tooltip buttons
        /// declared among the fields above.
        /// </summary>
        private BalloonTip ConnectionSettingToolTip;
    }
}
