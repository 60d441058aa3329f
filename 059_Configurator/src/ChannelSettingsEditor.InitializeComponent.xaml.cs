using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.BalloonTips;
using Gardalor.GUI.NetworkPortsSetup;
using Gardalor.GUI.NetworkPortsSetup.Model;
using CommonTools.Indexator;
using Configurator.Diagnostic.ConnectionStatus;
using Configurator.Diagnostic.StatisticCollector;
using Configurator.Diagnostic.StatisticCollector.View;

namespace Configurator
{
    internal partial class ChannelSettingsEditor : UserControl, INotifyPropertyChanged, global::_Ss53s8ggirUCK6O0d0jF8xtcLuZ, IDisposable, INetworkPortAvailabilityCheckerFactory, INetworkPortsDescriptionsProvider, IPingSenderFactory
    {
        /// <summary>
        /// Pairs a CamerasPositions value with a display string in one value-type item, so copies
        /// carry both fields together.
        /// </summary>
        private struct CamPosition
        {
            // ReSharper disable once InconsistentNaming
            public CamerasPositions Cps;
            /// <summary>
            /// Text that goes with Cps; it stays null unless it is assigned.
            /// </summary>
            public String Name;
        }

        /// <summary>
        /// Self reference that InitializeComponent assigns; it is null until that method has run.
        /// </summary>
        internal ChannelSettingsEditor ChannelSettingsEditorView;
        /// <summary>
        /// Root panel that becomes Content. Expanders are added in a fixed order, and that order is
        /// the vertical order shown: connection, data flow, recording archive, analysis, tours,
        /// scheduler, event processors, scenarios.
        /// </summary>
        internal StackPanel MainStackPanel = new StackPanel();
        internal Expander ExpConSettings = new Expander();
        internal Label LIp = new Label();
        internal TextBox TbIp = new TextBox();
        internal Button BSetupNetworkPorts = new Button();
        internal TextBox TpLogin = new TextBox();
        internal CheckBox ChbConnectViaServer = new CheckBox();
        internal Popup PopupUnsupportedCameraHelp = new Popup();
        internal Label LDevBrandName = new Label();
        internal ComboBox CbDevBrandName = new ComboBox();
        internal StackPanel SpVideoServerSettings = new StackPanel();
        internal CheckBox CbIsMultiChannelServer = new CheckBox();
        internal TextBox ChannelNumTxt = new TextBox();
        internal StackPanel SpDeviceArchiveSettings = new StackPanel();
        internal CheckBox CbIsUseDeviceArchive = new CheckBox();
        internal CheckBox CbDeviceArchiveSynchronization = new CheckBox();
        internal CheckBox CbSdVideoCorrectionEnabled = new CheckBox();
        internal CheckBox CbSdVideoStabilizationEnabled = new CheckBox();
        internal CheckBox CbIsOnlyRegistratorChannel = new CheckBox();
        internal StackPanel SpPanoramicSettings = new StackPanel();
        internal CheckBox CbPanoramicCamera = new CheckBox();
        internal DockPanel DpPanoramaMode = new DockPanel();
        internal ComboBox CbPanoramaMode = new ComboBox();
        internal StackPanel SpAreaNum = new StackPanel();
        internal TextBox TbAreaNum = new TextBox();
        internal Label LDevModelNames = new Label();
        internal ComboBox CbDevModelNames = new ComboBox();
        internal CheckBox ChbIsSoundOn = new CheckBox();
        internal AnimatedImage AiSoundWave = new AnimatedImage();
        internal CheckBox ChbIsSoundTransmitOn = new CheckBox();
        /// <summary>
        /// Its Checked and Unchecked events share one handler, so that handler runs on every state
        /// change and must read IsChecked itself to tell the direction.
        /// </summary>
        internal LockableToggleButton BTransmitSound = new LockableToggleButton();
        internal TextBlock BTransmitSoundCaption = new TextBlock();
        internal Button BTransmitSoundPopupMenu = new Button();
        internal CheckBox ChbIsPtz = new CheckBox();
        internal StackPanel SpIo = new StackPanel();
        internal CheckBox ChbIsIoOn = new CheckBox();
        internal Button BTestIo = new Button();
        internal Button BAdjustWasher = new Button();
        internal Button BOpenInBrowser = new Button();
        internal Button BChangeCameraSettings = new Button();
        internal CheckBox CheckBoxIsIpv6Enabled = new CheckBox();
        internal Expander ExpDataFlowSettings = new Expander();
        internal WrapPanel WpStreamTypeSettings = new WrapPanel();
        internal ComboBox CbStreamTypes = new ComboBox();
        internal CheckBox ChbUseAltStream = new CheckBox();
        internal Button BStreamQuery = new Button();
        internal Button BStop = new Button();
        /// <summary>
        /// Unlike the Click subscriptions elsewhere, Checked and Unchecked also fire when IsChecked
        /// changes from code or a binding. CbUsePingClick therefore runs when settings are loaded,
        /// not just on user clicks.
        /// </summary>
        internal CheckBox UsePing = new CheckBox();
        internal Button BCamLog = new Button();
        internal Button BCamHelp = new Button();
        internal TextBlock TbMainStreamLabel = new TextBlock();
        internal Border BorderChannelMainPreview = new Border();
        internal TextBlock TbMainConType = new TextBlock();
        internal ComboBox CbStreamFormats = new ComboBox();
        internal Button MainStreamVideoOptionsBtn = new Button();
        internal StackPanel SpAlternative = new StackPanel();
        internal Border BorderChannelAltPreview = new Border();
        internal TextBlock TbAltConType = new TextBlock();
        internal ComboBox CbAltStreamFormats = new ComboBox();
        internal Button AltStreamVideoOptionsBtn = new Button();
        internal Slider SoundSlider = new Slider();
        internal Image SoundImg = new Image();
        internal ConnectionStatusView ConnectionStatusView = new ConnectionStatusView();
        internal StatisticView StatisticView = new StatisticView();
        internal Expander ExpRecArchiveSettings = new Expander();
        internal CheckBox ChbArcEnabled = new CheckBox();
        internal ComboBox CbArchiveStreamTypes = new ComboBox();
        internal CheckBox AllowChangeArchiveStreamCheckBox = new CheckBox();
        internal RadioButton RbArcRecTypeAlways = new RadioButton();
        internal RadioButton RecordByScheduleRb = new RadioButton();
        internal Button ConfigureRecordByScheduleBtn = new Button();
        internal CheckBox FilterFpsCheckBox = new CheckBox();
        internal Label FilterFpsMjpegTextBox = new Label();
        internal Label FilterFpsH264TextBox = new Label();
        internal Slider SlArcPreDmRecTime = new Slider();
        internal Slider SlArcPostDmRecTime = new Slider();
        internal CheckBox ChbSoundRecEnabled = new CheckBox();
        /// <summary>
        /// Both deepness editors share OnArchiveThinningSettingsFocusLost, so leaving either one
        /// runs the same handler.
        /// </summary>
        internal GUI.DayAndHourSetter MinDeepnessEditor = new GUI.DayAndHourSetter();
        internal GUI.DayAndHourSetter MaxDeepnessEditor = new GUI.DayAndHourSetter();
        internal StackPanel ArchiveThinningPanel = new StackPanel();
        internal CheckBox CheckBoxArchiveThinningEnabled = new CheckBox();
        internal ArchiveThinningLayerSettingsEditor ArchiveThinningLayerSettingsEditor1 = new ArchiveThinningLayerSettingsEditor();
        internal HelpButtonControl ArchiveThinningH264HelpButton = new HelpButtonControl();
        internal ArchiveThinningLayerSettingsEditor ArchiveThinningLayerSettingsEditor2 = new ArchiveThinningLayerSettingsEditor();
        internal Expander ExpAnalyzeSetting = new Expander();
        internal WrapPanel WpAnalyseStreamType = new WrapPanel();
        internal ComboBox CbAnalyseStreamTypes = new ComboBox();
        internal CheckBox CbSoundDetector = new CheckBox();
        internal WrapPanel WpSoundDetector = new WrapPanel();
        internal SoundDetectorSettigsEditor SoundDetectorEditor = new SoundDetectorSettigsEditor();
        internal Separator SepSoundDetector = new Separator();
        internal CheckBox ChbMDenabled = new CheckBox();
        internal Button BmDtest = new Button();
        internal CheckBox ChbCamMDenabled = new CheckBox();
        internal RadioButton RbMdBasicConfigMode = new RadioButton();
        internal RadioButton RbMdExpertConfigMode = new RadioButton();
        internal Button BSetupMdObjMinSize = new Button();
        internal Slider SlMinMOwidth = new Slider();
        internal Slider SlMinMOheight = new Slider();
        internal RadioButton DetectOptimizedRb = new RadioButton();
        internal CheckBox DetectOptimizedIFrameOnly = new CheckBox();
        internal RadioButton DetectFpsRb = new RadioButton();
        internal Button BAddMdZone = new Button();
        internal Button BDelDmZone = new Button();
        /// <summary>
        /// The cast to Selector attaches the handler to Selector's SelectionChanged event rather
        /// than to any like-named member that EditableListBox itself declares.
        /// </summary>
        internal EditableListBox LbZones = new EditableListBox();
        internal MdZoneEditor ZoneEditor = new MdZoneEditor();
        internal Separator SepMotionDetector = new Separator();
        internal CheckBox CbPerspectiveEditor = new CheckBox();
        internal WrapPanel WpPerspectiveSettings = new WrapPanel();
        internal PerspectiveSettingsEditor PerspectiveEditor = new PerspectiveSettingsEditor();
        internal Separator SepPerspective = new Separator();
        internal WrapPanel WpFaceDetector = new WrapPanel();
        internal CheckBox ChbIsFaceDetectorEnabled = new CheckBox();
        internal WrapPanel WpFaceDetectorSettings = new WrapPanel();
        internal Separator SepFaceDetector = new Separator();
        internal WrapPanel WpInteractiveSearch = new WrapPanel();
        internal CheckBox CbInteractiveSearchEnabled = new CheckBox();
        internal StackPanel SpIndexMotionObject = new StackPanel();
        internal CheckBox CbIndexatorEnabled = new CheckBox();
        internal Slider SlMinIxObjWidth = new Slider();
        internal Slider SlMinIxObjHeight = new Slider();
        internal Button BSetupIxObjMinSize = new Button();
        internal Slider SlMaxIxObjWidth = new Slider();
        internal Slider SlMaxIxObjHeight = new Slider();
        internal Button BSetupIxObjMaxSize = new Button();
        internal Label LbCameraPositionsTitle = new Label();
        internal ComboBox CbCameraPositions = new ComboBox();
        internal Separator SepIndexMotionObject = new Separator();
        internal WrapPanel WpUseAnalystsPlugins = new WrapPanel();
        internal CheckBox CbUseAnalystsPlugins = new CheckBox();
        internal GroupBox GbUseAnalystsPlugins = new GroupBox();
        internal ListBox LbAnalystList = new ListBox();
        internal Expander ExpTours = new Expander();
        internal ToursControl ToursControl = new ToursControl();
        internal Expander ExpSheduler = new Expander();
        internal ScheduledTasksControl StcTasks = new ScheduledTasksControl();
        internal Expander ExpEventProcessorsSettings = new Expander();
        internal ListBox LbEventProcessorsList = new ListBox();
        internal Expander ExpScenarySettings = new Expander();
        internal ScenarioControl ScScenarios = new ScenarioControl();
        /// <summary>
        /// The cast to UIElement attaches the handler to UIElement's IsVisibleChanged event rather
        /// than to any like-named member on BalloonTip.
        /// </summary>
        internal BalloonTip ConnectionSettingToolTip = new BalloonTip();

        /// <summary>
        /// Sets up the layout and event wiring once, and must run before handlers are expected to
        /// fire. The DataContextChanged subscription is made first, so a data context assigned
        /// afterwards reaches UserControl_DataContextChanged. Several controls pair Checked with
        /// Unchecked, or use Click. Click reacts only to user input, while Checked and Unchecked
        /// also react to changes made from code. Some controls subscribe to only one of the pair:
        /// ChbArcEnabled, ChbMDenabled and CbInteractiveSearchEnabled have only Unchecked, and
        /// CbSoundDetector has only Checked. For those, the handler does not run on the opposite
        /// transition. Calling this method twice would subscribe every handler twice and add the
        /// expanders again.
        /// </summary>
        private void InitializeComponent()
        {
            ChannelSettingsEditorView = this;
            ChannelSettingsEditorView.DataContextChanged += UserControl_DataContextChanged;

            Content = MainStackPanel;
            MainStackPanel.Children.Add(ExpConSettings);
            MainStackPanel.Children.Add(ExpDataFlowSettings);
            MainStackPanel.Children.Add(ExpRecArchiveSettings);
            MainStackPanel.Children.Add(ExpAnalyzeSetting);
            MainStackPanel.Children.Add(ExpTours);
            MainStackPanel.Children.Add(ExpSheduler);
            MainStackPanel.Children.Add(ExpEventProcessorsSettings);
            MainStackPanel.Children.Add(ExpScenarySettings);

            TbIp.TextChanged += TbIp_OnTextChanged;
            TbIp.KeyDown += expConSettings_KeyDown;
            TbIp.SourceUpdated += tbIp_SourceUpdated;
            BSetupNetworkPorts.Click += bSetupNetworkPorts_Click;
            TpLogin.KeyDown += expConSettings_KeyDown;
            TpLogin.SourceUpdated += loginTextBox_SourceUpdated;

            PasswordBox passwordBox = new PasswordBox();
            passwordBox.KeyDown += expConSettings_KeyDown;
            passwordBox.SourceUpdated += passwordBox_SourceUpdated;

            PopupUnsupportedCameraHelp.MouseEnter += PopupUnsupportedCameraHelp_OnMouseEnter;
            CbDevBrandName.SelectionChanged += cbDevBrandName_SelectionChanged;
            CbDevBrandName.DropDownOpened += CamerasComboBox_OnDropDownOpened;
            CbDevBrandName.DropDownClosed += CbDevBrandName_OnDropDownClosed;
            CbIsMultiChannelServer.Click += CbIsMultiChannelServer_OnClick;
            ChannelNumTxt.TextChanged += ChannelNumTxt_OnTextChanged;
            CbIsUseDeviceArchive.Checked += cbIsUseDeviceArchive_Checked;
            CbIsUseDeviceArchive.Unchecked += cbIsUseDeviceArchive_Unchecked;
            CbDeviceArchiveSynchronization.Unchecked += CbDeviceArchiveSynchronizationUnchecked;
            CbDeviceArchiveSynchronization.Checked += CbDeviceArchiveSynchronizationChecked;
            CbIsOnlyRegistratorChannel.Checked += cbIsOnlyRegistratorChannel_Checked;
            CbIsOnlyRegistratorChannel.Unchecked += cbIsOnlyRegistratorChannel_Unchecked;
            CbPanoramicCamera.Checked += cbPanoramicCamera_Checked;
            CbPanoramicCamera.Unchecked += cbPanoramicCamera_Unchecked;
            CbPanoramaMode.SelectionChanged += cbPanoramaMode_SelectionChanged;
            CbDevModelNames.SelectionChanged += cbDevModel_SelectionChanged;
            CbDevModelNames.DropDownOpened += CamerasComboBox_OnDropDownOpened;
            CbDevModelNames.DropDownClosed += CbDevModelNames_OnDropDownClosed;
            ChbIsSoundOn.Click += chbIsSoundOn_Click;
            ChbIsSoundTransmitOn.Click += ChbIsSoundTransmitOn_OnClick;
            BTransmitSound.Checked += bTransmitSound_CheckedUnchecked;
            BTransmitSound.Unchecked += bTransmitSound_CheckedUnchecked;
            BTransmitSoundPopupMenu.Click += bTransmitSoundPopupMenu_Click;
            ChbIsPtz.Click += chbIsPTZ_Click;
            ChbIsIoOn.Click += ChbIsIOOn_OnClick;
            BTestIo.Click += bTestIO_Click;
            BAdjustWasher.Click += bAdjustWasher_Click;
            BOpenInBrowser.Click += bOpenInBrowser_Click;
            BChangeCameraSettings.Click += bChangeCameraSettings_Click;

            CheckBox disabledCheckBox = new CheckBox();
            disabledCheckBox.Click += CheckboxIsDisabled_OnClick;

            CbStreamTypes.SelectionChanged += cbStreamTypes_SelectionChanged;
            ChbUseAltStream.Unchecked += chbUseAltStream_Unchecked;
            ChbUseAltStream.Checked += chbUseAltStream_Checked;
            ChbUseAltStream.Click += chbUseAltStream_Click;
            BStreamQuery.Click += bStreamQuery_Click;
            BStop.Click += bStop_Click;
            UsePing.Checked += CbUsePingClick;
            UsePing.Unchecked += CbUsePingClick;
            BCamLog.Click += bCamLog_Click;
            BCamHelp.Click += bCamHelp_Click;
            CbStreamFormats.SelectionChanged += cbStreamFormats_SelectionChanged;
            MainStreamVideoOptionsBtn.Click += MainStreamVideoOptionsBtn_Click;
            CbAltStreamFormats.SelectionChanged += cbAltStreamFormats_SelectionChanged;
            AltStreamVideoOptionsBtn.Click += AltStreamVideoOptionsBtn_Click;
            SoundSlider.ValueChanged += soundSlider_ValueChanged;
            ChbArcEnabled.Unchecked += chbArcEnabled_Unchecked;
            CbArchiveStreamTypes.SelectionChanged += cbArchiveStreamTypes_SelectionChanged;
            ConfigureRecordByScheduleBtn.Click += ConfigureRecordByScheduleBtn_Click;
            MinDeepnessEditor.UserControlLostFocus += OnArchiveThinningSettingsFocusLost;
            MaxDeepnessEditor.UserControlLostFocus += OnArchiveThinningSettingsFocusLost;
            CheckBoxArchiveThinningEnabled.Checked += CheckBoxArchiveThinningEnabled_OnChecked;
            CheckBoxArchiveThinningEnabled.Unchecked += CheckBoxArchiveThinningEnabled_OnChecked;
            ExpAnalyzeSetting.Expanded += ExpAnalyzeSetting_OnExpanded;
            CbAnalyseStreamTypes.SelectionChanged += cbAnalyseStreamTypes_SelectionChanged;
            CbSoundDetector.Checked += CbSoundDetector_Checked;
            ChbMDenabled.Unchecked += ChbMDenabled_OnUnchecked;
            BmDtest.Click += bMDtest_Click;
            ChbCamMDenabled.Click += chbCamMDenabled_Click;
            RbMdBasicConfigMode.Checked += rbMdBasicConfigMode_Checked;
            BSetupMdObjMinSize.Click += bSetupMdObjMinSize_Click;
            DetectOptimizedRb.Checked += DetectOptimizedRB_Checked;
            DetectOptimizedIFrameOnly.Checked += DetectOptimizedIFrameOnly_OnCheckedChanged;
            DetectOptimizedIFrameOnly.Unchecked += DetectOptimizedIFrameOnly_OnCheckedChanged;
            DetectFpsRb.Checked += DetectFpsRB_Checked;
            BAddMdZone.Click += bAddMDZone_Click;
            BDelDmZone.Click += bDelDMZone_Click;
            ((Selector)LbZones).SelectionChanged += lbZones_SelectionChanged;
            CbPerspectiveEditor.Checked += cbPespectiveEditor_Checked;
            CbPerspectiveEditor.Unchecked += cbPespectiveEditor_UnChecked;
            ChbIsFaceDetectorEnabled.Click += chbIsFaceDetectorEnabled_Click;
            CbInteractiveSearchEnabled.Unchecked += cbInteractiveSearchEnabled_Unchecked;
            CbInteractiveSearchEnabled.Click += cbInteractiveSearchEnabled_Click;
            BSetupIxObjMinSize.Click += bSetupIxObjMinSize_Click;
            BSetupIxObjMaxSize.Click += bSetupIxObjMaxSize_Click;
            CbCameraPositions.SelectionChanged += cbCameraPosition_SelectionChanged;
            CbUseAnalystsPlugins.Checked += CbUseAnalystsPlugins_OnChecked;
            ((UIElement)ConnectionSettingToolTip).IsVisibleChanged += ConnectionSettingToolTip_IsVisibleChanged;
        }

        /// <summary>
        /// Static and readonly, so the path is computed once, when the type is first used, and is
        /// shared by all editor instances. Path.Combine joins the returned directory with the fixed
        /// name DisableConfiguratorWarnings. A rooted directory keeps the result absolute, while a
        /// relative one resolves against the current directory whenever the path is used.
        /// </summary>
        private static readonly String DisableConfiguratorWarningsFilePath = Path.Combine(global::_XeSz9V8uUqSaKtqgltvaWtBoeXw._haFsV8Vn8PNbHq63lJOxQLipp1q(), "DisableConfiguratorWarnings");

        /// <summary>
        /// Rebuilds the zone list shown in LbZones from the current channel definition. Each call
        /// creates a new collection, so later adds and removes on _zones are not mirrored into
        /// _chDef.Zones.
        /// </summary>
        private void LoadZones()
        {
            // With no channel definition loaded, the method leaves LbZones and _zones untouched,
            // including any list bound earlier.
            if (_chDef == null)
                return;
            // A failure anywhere in the copy, bind or select steps skips the remaining steps, so a
            // partly updated state is possible. For example, _zones may already be replaced while
            // ItemsSource is not yet.
            try
            {
                // The ObservableCollection constructor copies the items of _chDef.Zones into its
                // own list. It throws ArgumentNullException when Zones is null, and the catch
                // below handles that.
                _zones = new ObservableCollection<MDZoneDef>(_chDef.Zones);
                LbZones.ItemsSource = _zones;
                // Selecting index 0 raises SelectionChanged, so lbZones_SelectionChanged runs with
                // the first zone. With an empty zone list, index 0 is out of range and
                // SelectedIndex stays -1, so no zone is selected.
                LbZones.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                // The exception and a fixed message string are passed to the helper call and not
                // rethrown, so the editor keeps running with whatever zone binding existed before.
                global::_LfvgEfGor5Hb4tdc6PyjFtIVORQ._VtQAEE7Vov4mdUglhhL5ZKtT2vO(e, "dfssdfsdfsdf");
            }
        }
    }
}
