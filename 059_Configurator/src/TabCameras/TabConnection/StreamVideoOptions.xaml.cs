/*
 * Edits the video options of one camera stream in a WPF panel. Initialize fills the resolution
 * list, the rotation modes and the deinterlacing box. It also parses the stream's
 * additional-parameter string as a URL query string and spreads its keys across dedicated controls
 * for RTSP transport, media path and keep-alive, leaving any other keys in a free-text box.
 * Choosing a resolution writes it straight into the stream settings and, for ONVIF devices, also
 * stores the matching encoder configuration token. UpdateProfiles requests the device's
 * capabilities on a background task and fills the profile list back on the dispatcher. On OK the
 * controls are joined back into one '&'-separated parameter string and the hosting window closes
 * with a true dialog result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.IpDevices;
using Gardalor.IPDevice;
using Gardalor.IpDevices.Registration;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using Localization;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// Interaction logic for StreamVideoOptions.xaml
    /// </summary>
    public partial class StreamVideoOptions
    {
        #region Fields

        /// <summary>
        /// Resolutions taken from ONVIF encoder configurations, appended in step with the display
        /// strings AddOnvifResolutions adds to _resolutionsList, so a combo box index can be mapped
        /// back to its ONVIF resolution in cbResolution_SelectionChanged.
        /// </summary>
        private readonly List<OnvifVideoSourceResolution> _onvifVideoSourceResolutions = new List<OnvifVideoSourceResolution>();
        /// <summary>
        /// Profile names shown in cbProfile once the device capabilities arrive; it is cleared and
        /// refilled on the dispatcher in GetCapabilitiesCallback.
        /// </summary>
        private readonly ObservableCollection<string> _profilesList = new ObservableCollection<string>();
        /// <summary>
        /// Per-stream snapshot of whether the camera's own profile setting is used, taken on the
        /// background task in UpdateProfiles and read back in GetCapabilitiesCallback to restore
        /// the checkbox.
        /// </summary>
        private readonly Dictionary<StreamTypes, bool> _isUsingCamProfileStream = new Dictionary<StreamTypes, bool>();

        /// <summary>
        /// Keys of the additional-parameter string that get their own controls. The collection
        /// built by HttpUtility.ParseQueryString compares keys case-insensitively, so
        /// 'RTSPTRANSPORT' is found as well.
        /// </summary>
        private const string RtspTransportKey = "rtsptransport";
        private const string MediaPathKey = "mediapath";
        private const string UseRtspKeepAliveKey = "UseRtspKeepAlive";
        private const string UseRtcpKeepAliveKey = "UseRtcpKeepAlive";
        private const string RtspUseAnyKeepAliveKey = "RtspUseAnyKeepAlive";
        /// <summary>
        /// Per-stream profile names captured in UpdateProfiles, so the previously saved profile can
        /// be reselected after the device's list replaces the combo items.
        /// </summary>
        private readonly Dictionary<StreamTypes, string> _streamProfiles;
        /// <summary>
        /// Counts invocations of the increment command; reaching the threshold of 6 toggles the
        /// alternative decoder checkbox and the count restarts at 0.
        /// </summary>
        private int _switchVisibilityUseAlternativeDecoderSettingsCount;
        private const int SwitchVisibilityUseAlternativeDecoderSettingsThreshold = 6;
        /// <summary>
        /// Items of cbResolution. Initialize either replaces it with the list built from the passed
        /// resolutions or appends ONVIF sizes to it, depending on the ONVIF settings and the stream
        /// format.
        /// </summary>
        private ObservableCollection<string> _resolutionsList = new ObservableCollection<string>();

        /// <summary>
        /// Parsed additional parameters, null when the stored string is empty. Each Init method
        /// removes the keys it consumes, so only unknown keys are left for tbAdditional.
        /// </summary>
        private NameValueCollection _additionalParamsMap;
        private string _brand;
        private IChannelConnectionSettings _channelConnectionSettings;
        private ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
        private ICameraServiceProvider _csp;
        private DeviceCapabilities _deviceCapabilities;
        private StreamTypes _streamType;

        private bool _canShowStreamRotationWarning;
        private List<Grid> _grids;

        #endregion

        #region Commands
        /// <summary>
        /// Команда увеличивает счетчик событий _switchVisibilityUseAlternativeDecoderSettingsCount
        /// до 6 и меняет IsUseAlternativeDecoderEditable из false на true или обратно.
        /// </summary>
        public ICommand IncrementCounterSwitchVisibilityUseAltDecoderSettingsCommand { get; private set; }
        /// <summary>
        /// Команда сбрасывает счетчик событий _switchVisibilityUseAlternativeDecoderSettingsCount в 0.
        /// </summary>
        public ICommand ResetCounterSwitchVisibilityUseAltDecoderSettingsCommand { get; private set; }
        #endregion Commands

        /// <summary>
        /// Seeds a profile entry for each of the four stream types, so the lookup in
        /// GetCapabilitiesCallback finds a key even before UpdateProfiles overwrites them.
        /// </summary>
        public StreamVideoOptions()
        {
            InitializeComponent();
            _streamProfiles = new Dictionary<StreamTypes, string>
            {
                {StreamTypes.Main, string.Empty},
                {StreamTypes.Second, string.Empty},
                {StreamTypes.Third, string.Empty},
                {StreamTypes.Fourth, string.Empty}
            };
        }

        #region Methods

        /// <summary>
        /// Метод заполняет данные по разрешениям из конфигурации видеокодера ONVIF.
        /// Сортирует разрешения по убыванию.
        /// </summary>
        /// <param name="config">Данные о разрешениях, которыми поддерживается потоковая передача видео, у камер.</param>
        private void AddOnvifResolutions(OnvifVideoConfiguration config)
        {
            // Each map value is one encoder configuration's resolution list. Sizes already
            // collected from earlier lists are skipped, and each list's new sizes are added
            // largest pixel count first, e.g. 1920x1080 (2073600) before 1280x720 (921600); the
            // ordering is per list, not across lists.
            foreach (var onvifResList in config.VideoEncoderResolutionsMap.Values)
            {
                var uniqueResolutions = 
                    onvifResList.Where(res => _onvifVideoSourceResolutions.All(x => !(x.Wdith == res.Wdith && x.Height == res.Height)))
                        .Select(y => new {Res = y, Rating = y.Wdith*y.Height})
                        .OrderByDescending(z => z.Rating);
                foreach (var item in uniqueResolutions)
                {
                    _onvifVideoSourceResolutions.Add(item.Res);
                    // The ONVIF object and its display string are added in the same iteration,
                    // keeping the two lists index-aligned.
                    _resolutionsList.Add(ConvertResolutionToStringSpecial(item.Res.Wdith, item.Res.Height));
                }
            }
        }

        /// <summary>
        /// Метод конвертирует ширину и высоту из Resolution в строку для отображения разрешения.
        /// </summary>
        /// <returns>Строковое представление разрешения для отображения.</returns>
        private string ConvertResolutionToStringSpecial(int width, int height)
        {
            double rW, rH;
            // The width over height ratio, e.g. 1920 / 1080 = 1.777..., is handed to
            // GetAspectRatio, whose two results are printed in brackets after the size.
            MainFunctions.GetAspectRatio((double)width / height, 100, out rW, out rH);
            // InitResolutions searches these strings for the stored resolution's text by
            // substring, so changing the leading 'width x height' part changes which item gets
            // selected.
            return $"{width} x {height}      ({rW}:{rH})";
        }

        /// <summary>
        /// Передает данные по brand устройства и заполняет разрешения либо из переданного списка,
        /// либо из конфигурации ONVIF устройства.
        /// </summary>
        /// <param name="channelConnectionSettings">Настройки подключения канала.</param>
        /// <param name="cameraStreamsSettingsEditor">Настройки потоков камеры.</param>
        /// <param name="streamType">Тип потока.</param>
        /// <param name="resolutions">Коллекция разрешений.</param>
        /// <param name="brand">Производитель устройства.</param>
        internal void Initialize(IChannelConnectionSettings channelConnectionSettings, ICameraStreamsSettingsEditor cameraStreamsSettingsEditor, StreamTypes streamType, IEnumerable<Resolution> resolutions, string brand)
        {
            // These references are read by every other method and handler, so Initialize must run
            // before the panel is used or UpdateProfiles is called.
            _channelConnectionSettings = channelConnectionSettings;
            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            _streamType = streamType;
            _brand = brand;
            // Resets the ONVIF list that cbResolution_SelectionChanged indexes into.
            _onvifVideoSourceResolutions.Clear();
            ObservableCollection<string> ptzResolutions = new ObservableCollection<string>();
            // Passed resolutions are listed smallest pixel count first, the opposite of the ONVIF
            // order.
            foreach (Resolution resolution in resolutions.OrderBy(r => r.Width*r.Height))
            {
                ptzResolutions.Add(ConvertResolutionToStringSpecial(resolution.Width, resolution.Height));
            }

            // Parameters of the edited stream: their StreamFormat picks the ONVIF encoder
            // configuration and their AdditionalParams feed the parameter map.
            var parameters = cameraStreamsSettingsEditor.CameraStreamSettings[streamType].Parameters;

            // Without ONVIF settings, or when the format has no ONVIF encoder configuration, the
            // passed list is shown; a format other than Jpeg, Mpeg4 or H264 leaves
            // _resolutionsList as it was.
            if (_channelConnectionSettings.OnvifSettings == null)
            {
                _resolutionsList = ptzResolutions;
            }
            else
            {
                switch (parameters.StreamFormat)
                {
                    case VideoStreamFormats.Jpeg:
                        if (channelConnectionSettings.OnvifSettings.DeviceCaps.MjpegConfiguration == null)
                        {
                            _resolutionsList = ptzResolutions;
                        }
                        else
                        {
                            AddOnvifResolutions(_channelConnectionSettings.OnvifSettings.DeviceCaps.MjpegConfiguration);
                        }
                        break;
                    case VideoStreamFormats.Mpeg4:
                        if (channelConnectionSettings.OnvifSettings.DeviceCaps.Mpeg4Configuration == null)
                        {
                            _resolutionsList = ptzResolutions;
                        }
                        else
                        {
                            AddOnvifResolutions(_channelConnectionSettings.OnvifSettings.DeviceCaps.Mpeg4Configuration);
                        }
                        break;
                    case VideoStreamFormats.H264:
                        if (channelConnectionSettings.OnvifSettings.DeviceCaps.H264Configuration == null)
                        {
                            _resolutionsList = ptzResolutions;
                        }
                        else
                        {
                            AddOnvifResolutions(_channelConnectionSettings.OnvifSettings.DeviceCaps.H264Configuration);
                        }
                        break;
                    default:
                        break;
                }
            }

            // The cast requires the passed settings to be a ChannelSettingsBase (one channel's
            // settings); any other type throws here.
            var channelSettings = ((ChannelSettingsBase)channelConnectionSettings).SecChannel;
            // Bindings declared in the XAML resolve against this channel object.
            DataContext = channelSettings;

            // InitResolutions must come after the list choice above, because it binds cbResolution
            // to whichever collection _resolutionsList now refers to.
            InitResolutions();
            InitRotations();
            InitDeinterlacing();

            // Parsed before the Init methods below, which each read the map and remove the keys
            // they take over.
            var address = parameters.AdditionalParams;
            if (!string.IsNullOrEmpty(address))
            {
                // Example: 'rtsptransport=tcp&mediapath="/live"' gives a map with two keys.
                _additionalParamsMap = System.Web.HttpUtility.ParseQueryString(address);
            }

            // DXVA is a channel-wide setting; ApplyAdditionalParams writes the checkbox value back
            // to the same property.
            IsAllowDXVA.IsChecked = _channelConnectionSettings.IsUseDXVA;
            
            // Order matters: transport, media path and keep-alive readers remove their keys first,
            // so InitAdditionalParams shows only what is left.
            InitRtspTransport();
            InitMediaPath();
            InitKeepAliveSettings();
            InitAdditionalParams();
            // Applies the current debug flag so the alternative decoder checkbox starts in the
            // matching visibility.
            SwitchVisibilityUseAlternativeDecoderSettings();

            // The commands are assigned only here, so both properties are null until Initialize
            // has run.
            IncrementCounterSwitchVisibilityUseAltDecoderSettingsCommand = new RelayCommand(
                IncrementCounterSwitchVisibilityUseAltDecoderSettings);

            ResetCounterSwitchVisibilityUseAltDecoderSettingsCommand = new RelayCommand(
                ResetCounterSwitchVisibilityUseAltDecoderSettings);
        }

        /// <summary>
        /// Команда сбрасывает счетчик событий _switchVisibilityUseAlternativeDecoderSettingsCount в 0.
        /// </summary>
        /// <param name="obj">Параметр не используется.</param>
        private void ResetCounterSwitchVisibilityUseAltDecoderSettings(object obj = null)
        {
            // Called by the reset command and after each toggle, so counting restarts from 0.
            _switchVisibilityUseAlternativeDecoderSettingsCount = 0;
        }

        /// <summary>
        /// Команда увеличивает счетчик событий _switchVisibilityUseAlternativeDecoderSettingsCount
        /// до 6 и меняет IsUseAlternativeDecoderEditable из false на true или обратно.
        /// </summary>
        /// <param name="obj">Параметр не используется.</param>
        private void IncrementCounterSwitchVisibilityUseAltDecoderSettings(object obj)
        {
            // Pre-increment: the sixth call without a reset in between reaches the threshold,
            // flips the debug flag, refreshes the checkbox visibility and resets the count.
            if (++_switchVisibilityUseAlternativeDecoderSettingsCount >=
                SwitchVisibilityUseAlternativeDecoderSettingsThreshold)
            {
                // The flag lives on the DebugParams singleton, so the new value is seen by any
                // other code that reads it, not only by this panel.
                DebugParams.Instance.DebugVisualizationParams.IsUseAlternativeDecoderEditable =
                    !DebugParams.Instance.DebugVisualizationParams.IsUseAlternativeDecoderEditable;
                SwitchVisibilityUseAlternativeDecoderSettings();
                ResetCounterSwitchVisibilityUseAltDecoderSettings(null);
            }
        }

        /// <summary>
        /// Метод скрывает или делает видимым чекбокс "Использовать альтернативный декодер"
        /// в зависимости от состояния "Сменить видимость использования альтернативного декодера"
        /// в окне настроек отладки "Визуализация".
        /// </summary>
        private void SwitchVisibilityUseAlternativeDecoderSettings()
        {
            // Collapsed rather than Hidden, so the checkbox takes no layout space while switched
            // off.
            IsUseAlternativeDecoderCb.Visibility =
                DebugParams.Instance.DebugVisualizationParams.
                IsUseAlternativeDecoderEditable
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }

        /// <summary>
        /// Метод заполняет выпадающий список с протоколом передачи RTSP при необходимости.
        /// </summary>
        private void InitRtspTransport()
        {
            var defaultItemName = Strings.Configurator.ChannelSettingsEditor.DefaultRtspTransport;
            // Index 0 is the localized default entry; ApplyAdditionalParams writes a transport key
            // only for the other indices.
            var items = new[] { defaultItemName, "TCP", "HTTP", "UDP" };

            foreach (var item in items)
            {
                CbRtspTransport.Items.Add(item);
            }

            // With a secure connection the combo is disabled but still filled, and a stored
            // transport still selects its item below.
            if (_channelConnectionSettings.IsSecureConnectionEnabled == true)
            {
                CbRtspTransport.IsEnabled = false;
            }

            // The default is selected first, so every early return below leaves the default entry
            // chosen.
            CbRtspTransport.SelectedIndex = 0;

            if (_additionalParamsMap == null)
            {
                return;
            }

            // Upper-cased so a stored 'tcp' matches the 'TCP' item. A value not in the list is not
            // removed and therefore later appears in tbAdditional.
            var rtspTransport = _additionalParamsMap[RtspTransportKey]?.ToUpper();
            if (rtspTransport == null)
            {
                return;
            }

            var index = Array.IndexOf(items, rtspTransport);
            if (index == -1)
            {
                return;
            }

            // Only a recognised value is taken out of the map and shown in the combo.
            _additionalParamsMap.Remove(RtspTransportKey);
            CbRtspTransport.SelectedIndex = index;
        }

        /// <summary>
        /// Метод заполняет поле пути к медиапотоку камеры.
        /// </summary>
        private void InitMediaPath()
        {
            if (_additionalParamsMap == null)
            {
                return;
            }

            var mediaPath = _additionalParamsMap[MediaPathKey];
            if (mediaPath == null)
            {
                return;
            }

            _additionalParamsMap.Remove(MediaPathKey);
            // Surrounding double quotes are trimmed because ApplyAdditionalParams writes the path
            // wrapped in them.
            TbMediaPath.Text = mediaPath.Trim('"');
        }

        /// <summary>
        /// Метод заполняет настройки KeepAlive из дополнительных параметров.
        /// </summary>
        private void InitKeepAliveSettings()
        {
            if (_additionalParamsMap == null)
            {
                return;
            }

            // Reads all three flags. A value that is not a valid boolean yields null, so its key
            // is not removed and it ends up in tbAdditional.
            var flagRtspAny = _additionalParamsMap[RtspUseAnyKeepAliveKey];
            var flagRtspOnly = _additionalParamsMap[UseRtspKeepAliveKey];
            var flagRtcpOnly = _additionalParamsMap[UseRtcpKeepAliveKey];

            bool? stateRtspAny = GetKeepAliveStatus(flagRtspAny);
            bool? stateRtspOnly = GetKeepAliveStatus(flagRtspOnly);
            bool? stateRtcpOnly = GetKeepAliveStatus(flagRtcpOnly);

            // When no flag is valid the keep-alive checkboxes keep their XAML defaults.
            if (!stateRtspAny.HasValue && !stateRtspOnly.HasValue && !stateRtcpOnly.HasValue)
            {
                return;
            }

            CbEnableKeepAliveSettings.IsChecked = true;
            // The combined flag sets both checkboxes first; a specific RTSP or RTCP flag then
            // overrides its own box. Example: RtspUseAnyKeepAlive=true&UseRtcpKeepAlive=false
            // checks RTSP and unchecks RTCP. Saving writes only the two specific keys, so the
            // combined key is replaced by them.
            if (stateRtspAny.HasValue)
            {
                CbRtspKeepAlive.IsChecked = stateRtspAny;
                CbRtcpKeepAlive.IsChecked = stateRtspAny;
                _additionalParamsMap.Remove(RtspUseAnyKeepAliveKey);
            }

            if (stateRtspOnly.HasValue)
            {
                CbRtspKeepAlive.IsChecked = stateRtspOnly;
                _additionalParamsMap.Remove(UseRtspKeepAliveKey);
            }

            if (stateRtcpOnly.HasValue)
            {
                CbRtcpKeepAlive.IsChecked = stateRtcpOnly;
                _additionalParamsMap.Remove(UseRtcpKeepAliveKey);
            }
        }

        /// <summary>
        /// Метод выводит оставшиеся дополнительные параметры в поле tbAdditional.
        /// </summary>
        private void InitAdditionalParams()
        {
            if (_additionalParamsMap == null)
            {
                return;
            }

            // Entries with no name, such as a bare 'abc' without '=', are stored under a null key,
            // which HasKeys ignores; if only such entries remain, the box is not filled.
            if (!_additionalParamsMap.HasKeys())
            {
                return;
            }

            // ToString on the parsed collection rebuilds a URL query string, so values come back
            // URL-encoded rather than exactly as typed.
            var allParams = _additionalParamsMap.ToString();

            tbAdditional.Text = allParams;
        }

        /// <summary>
        /// Метод проверяет состояние KeepAlive.
        /// </summary>
        /// <param name="stateStr">Состояние KeepAlive.</param>
        private bool? GetKeepAliveStatus(string stateStr)
        {
            // Returns null for a missing key or a value bool.TryParse rejects; 'True', 'false' and
            // text with surrounding spaces are accepted.
            bool? stateStatus = default;

            if (stateStr == null)
            {
                return default;
            }
            
            if (bool.TryParse(stateStr, out var state))
            {
                stateStatus = state;
            }

            return stateStatus;
        }

        /// <summary>
        /// Метод добавляет расширения в выпадающий список выбора разрешения,
        /// а также устанавливает выбранное разрешение.
        /// </summary>
        private void InitResolutions()
        {
            string resolutionName;
            cbResolution.ItemsSource = _resolutionsList;

            // Without ONVIF the saved resolution's display text is searched for; with ONVIF it is
            // the stored ONVIF resolution's ToString text, which is null when no resolution is
            // stored for this stream.
            if (_channelConnectionSettings.OnvifSettings == null)
            {
                resolutionName = ResolutionConverter.ToDisplayString(_cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].Parameters.VideoResolution);
            }
            else
            {
                resolutionName = _channelConnectionSettings.OnvifSettings.StreamResolutions[_streamType]?.ToString();
            }

            // An empty list leaves the combo without a selection and the saved resolution
            // untouched.
            if (_resolutionsList.Count <= 0)
            {
                return;
            }

            // Ordinal, case-sensitive substring search; the first containing item wins and a null
            // name matches nothing. Example: '1280 x 720' matches an item that starts with '1280 x
            // 720' and is followed by its aspect ratio.
            string filteredResolutionName = _resolutionsList.FirstOrDefault(x => resolutionName != null && (x.IndexOf(resolutionName, StringComparison.Ordinal) != -1));

            if (filteredResolutionName != null)
            {
                cbResolution.SelectedValue = filteredResolutionName;
            }
            else
            {
                // No match: the first item is selected and its resolution is written back into the
                // stream settings, so the saved value names an item of the list.
                _cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].Parameters.VideoResolution = ResolutionConverter.FromDisplayString(_resolutionsList[0]);
                cbResolution.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Метод заполняет выпадающий список выбора режимов поворота стрима,
        /// а также задает выбранный режим поворота в соответстии с установленными настройками.
        /// </summary>
        private void InitRotations()
        {
            // One item per RotationModes value, carrying the value in Tag. The saved mode is
            // selected by casting it to int and ApplyAdditionalParams casts the index back, so
            // item order must equal the enum's numeric values starting at 0.
            Array values = Enum.GetValues(typeof(RotationModes));
            for (int i = 0; i < values.Length; i++)
            {
                object enumValue = values.GetValue(i);
                ComboBoxItem comboBoxItem = new ComboBoxItem();

                switch ((RotationModes)i)
                {
                    case RotationModes.None:
                        comboBoxItem.Content = Strings.Common.Config.SecChannel.RotationModeNone;
                        break;
                    case RotationModes.By90ClockwiseDegree:
                        comboBoxItem.Content = Strings.Common.Config.SecChannel.RotationModeBy90ClockwiseDegree;
                        break;
                    case RotationModes.By90AntiClockwiseDegree:
                        comboBoxItem.Content = Strings.Common.Config.SecChannel.RotationModeBy90AntiClockwiseDegree;
                        break;
                    case RotationModes.By180Degree:
                        comboBoxItem.Content = Strings.Common.Config.SecChannel.RotationModeBy180Degree;
                        break;
                }

                comboBoxItem.Tag = enumValue;
                cbRotateFrames.Items.Add(comboBoxItem);
            }

            cbRotateFrames.SelectedIndex = (int)_cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].RotationMode;
        }

        /// <summary>
        /// Метод показывает CheckBox cbDeinterlacing только для устройств Pinetron,
        /// для остальных сбрасывает и скрывает его.
        /// </summary>
        private void InitDeinterlacing()
        {
            // Only this exact, case-sensitive brand string shows the deinterlacing box; any other
            // brand, including null, gets it unchecked and collapsed.
            if (_brand == "Pinetron")
            {
                cbDeinterlacing.Visibility = Visibility.Visible;
            }
            else
            {
                cbDeinterlacing.IsChecked = false;
                cbDeinterlacing.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Метод обновляет привязки данных по MediaStreamInfo и StreamVideoParams.
        /// </summary>
        /// <param name="mediaStreamInfo">Данные по потоку Media информации регистрации Cameras.</param> 
        /// <param name="subParams">Параметры сабпотока.</param>
        public void UpdateBindings(MediaStream_RegInfo mediaStreamInfo, SubStreamParameters subParams)
        {
            // A null registration info hides all four extra-parameter panels and leaves subParams
            // unchanged.
            if (mediaStreamInfo != null)
            {
                // Starts with no flags. The stream type picks its entry of
                // SupportedExtraParameters by position (Main 0, Second 1, Third 2, Fourth 3); a
                // missing entry keeps no flags, so every panel below is hidden.
                DeviceParameters sSupportedExtParams = default;
                if (mediaStreamInfo.Capabilities.SupportedExtraParameters != null)
                {
                    if (subParams.StreamType == StreamTypes.Main &&
                        mediaStreamInfo.Capabilities.SupportedExtraParameters.Length > 0)
                    {
                        sSupportedExtParams = mediaStreamInfo.Capabilities.SupportedExtraParameters[0];
                    }
                    else if (subParams.StreamType == StreamTypes.Second &&
                             mediaStreamInfo.Capabilities.SupportedExtraParameters.Length > 1)
                    {
                        sSupportedExtParams = mediaStreamInfo.Capabilities.SupportedExtraParameters[1];
                    }
                    else if (subParams.StreamType == StreamTypes.Third &&
                             mediaStreamInfo.Capabilities.SupportedExtraParameters.Length > 2)
                    {
                        sSupportedExtParams = mediaStreamInfo.Capabilities.SupportedExtraParameters[2];
                    }
                    else if (subParams.StreamType == StreamTypes.Fourth &&
                             mediaStreamInfo.Capabilities.SupportedExtraParameters.Length > 3)
                    {
                        sSupportedExtParams = mediaStreamInfo.Capabilities.SupportedExtraParameters[3];
                    }
                }

                // A supported parameter gets its checkbox bound two-way to subParams and its panel
                // shown. An unsupported one has its panel hidden and its flag forced to true, so
                // the camera's own setting is used.
                if ((sSupportedExtParams & DeviceParameters.Resolution) ==
                    DeviceParameters.Resolution)
                {
                    Binding binding = new Binding
                    {
                        Source = subParams,
                        Mode = BindingMode.TwoWay,
                        Path = new PropertyPath("IsUsingCamResolutionSetting")
                    };
                    cbIsUsingCamResolutionSetting.SetBinding(ToggleButton.IsCheckedProperty, binding);
                    pExtraParamResolution.Visibility = Visibility.Visible;
                }
                else
                {
                    subParams.IsUsingCamResolutionSetting = true;
                    pExtraParamResolution.Visibility = Visibility.Collapsed;
                }

                // Same pattern for frame rate; tbFPS is also bound to LiveFrameRate, and
                // FPSChanged enables OK based on that box.
                if ((sSupportedExtParams & DeviceParameters.FrameRate) ==
                    DeviceParameters.FrameRate)
                {
                    Binding binding = new Binding
                    {
                        Source = subParams,
                        Mode = BindingMode.TwoWay,
                        Path = new PropertyPath("IsUsingCamFrameRateSetting")
                    };
                    cbIsUsingCamFrameRateSetting.SetBinding(ToggleButton.IsCheckedProperty, binding);

                    binding = new Binding
                    {
                        Source = subParams,
                        Mode = BindingMode.TwoWay,
                        Path = new PropertyPath("LiveFrameRate")
                    };
                    tbFPS.SetBinding(TextBox.TextProperty, binding);
                    pExtraParamFPS.Visibility = Visibility.Visible;
                }
                else
                {
                    subParams.IsUsingCamFrameRateSetting = true;
                    pExtraParamFPS.Visibility = Visibility.Collapsed;
                }

                // Same pattern for compression, with the slider bound two-way to CompressionLevel.
                if ((sSupportedExtParams & DeviceParameters.Compression) ==
                    DeviceParameters.Compression)
                {
                    Binding binding = new Binding
                    {
                        Source = subParams,
                        Mode = BindingMode.TwoWay,
                        Path = new PropertyPath("IsUsingCamCompressionSetting")
                    };
                    cbIsUsingCamCompressionSetting.SetBinding(ToggleButton.IsCheckedProperty, binding);

                    binding = new Binding
                    {
                        Source = subParams,
                        Mode = BindingMode.TwoWay,
                        Path = new PropertyPath("CompressionLevel")
                    };
                    sliderCompression.SetBinding(RangeBase.ValueProperty, binding);
                    pExtraParamCompression.Visibility = Visibility.Visible;
                }
                else
                {
                    subParams.IsUsingCamCompressionSetting = true;
                    pExtraParamCompression.Visibility = Visibility.Collapsed;
                }

                // Same pattern for the profile, with only the checkbox bound; the profile list
                // itself is filled by UpdateProfiles.
                if ((sSupportedExtParams & DeviceParameters.Profile) ==
                    DeviceParameters.Profile)
                {
                    Binding binding = new Binding
                    {
                        Source = subParams,
                        Mode = BindingMode.TwoWay,
                        Path = new PropertyPath("IsUsingCamProfileSetting")
                    };
                    cbIsUsingCamProfileSetting.SetBinding(ToggleButton.IsCheckedProperty, binding);

                    pExtraParamProfile.Visibility = Visibility.Visible;
                }
                else
                {
                    subParams.IsUsingCamProfileSetting = true;
                    pExtraParamProfile.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                pExtraParamResolution.Visibility = Visibility.Collapsed;
                pExtraParamFPS.Visibility = Visibility.Collapsed;
                pExtraParamCompression.Visibility = Visibility.Collapsed;
                pExtraParamProfile.Visibility = Visibility.Collapsed;
            }
        }

        private void cbProfile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The new item comes from AddedItems; a non-string item becomes a null profile through
            // the 'as' cast.
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                var profile = e.AddedItems[0] as string;
                _cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].Parameters.Profile = profile;
            }
        }

        private void cbResolution_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                // The display text is parsed back into a Resolution and written to the stream
                // settings immediately, not on OK.
                Resolution newResolution = ResolutionConverter.FromDisplayString(e.AddedItems[0] as string);
                _cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].Parameters.VideoResolution = newResolution;

                // The selected index is mapped to the ONVIF resolution through the order built by
                // AddOnvifResolutions; an index outside the ONVIF list skips the token update.
                if (_channelConnectionSettings.OnvifSettings != null &&
                    cbResolution.SelectedIndex >= 0 && cbResolution.SelectedIndex < _onvifVideoSourceResolutions.Count)
                {
                    OnvifVideoSourceResolution onvifResolution = _onvifVideoSourceResolutions[cbResolution.SelectedIndex];
                    SubStreamParameters currentSubStreamSetting = _cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].Parameters;

                    string enumToken = null;

                    if (currentSubStreamSetting.StreamFormat == VideoStreamFormats.H264)
                    {
                        if (_channelConnectionSettings.OnvifSettings.DeviceCaps.H264Configuration != null)
                        {
                            // Collects the encoder configurations whose resolution list contains
                            // the chosen size; their map keys are the tokens stored below.
                            var enumResult = _channelConnectionSettings.OnvifSettings.DeviceCaps.H264Configuration.VideoEncoderResolutionsMap.Where(
                                                    x => x.Value.Any(
                                                        y => y.Wdith == onvifResolution.Wdith && y.Height == onvifResolution.Height)).ToList();
                            // The stream type picks the n-th encoder configuration that supports
                            // the chosen size: Main takes the first match, Second the second, and
                            // so on. Fewer matches than that position leaves no token stored.
                            switch (_streamType)
                            {
                                case StreamTypes.Main:
                                    enumToken = enumResult[0].Key;
                                    break;
                                case StreamTypes.Second:
                                    enumToken = enumResult.ElementAtOrDefault(1).Key;
                                    break;
                                case StreamTypes.Third:
                                    enumToken = enumResult.ElementAtOrDefault(2).Key;
                                    break;
                                case StreamTypes.Fourth:
                                    enumToken = enumResult.ElementAtOrDefault(3).Key;
                                    break;
                            }
                        }
                    }
                    else if (currentSubStreamSetting.StreamFormat == VideoStreamFormats.Mpeg4)
                    {
                        if (_channelConnectionSettings.OnvifSettings.DeviceCaps.Mpeg4Configuration != null)
                        {
                            // Same selection by stream position as the H264 branch, against the
                            // MPEG-4 encoder configurations.
                            var enumResult = _channelConnectionSettings.OnvifSettings.DeviceCaps.Mpeg4Configuration.VideoEncoderResolutionsMap.Where(
                                                    x => x.Value.Any(
                                                        y => y.Wdith == onvifResolution.Wdith && y.Height == onvifResolution.Height)).ToList();
                            switch (_streamType)
                            {
                                case StreamTypes.Main:
                                    enumToken = enumResult[0].Key;
                                    break;
                                case StreamTypes.Second:
                                    enumToken = enumResult.ElementAtOrDefault(1).Key;
                                    break;
                                case StreamTypes.Third:
                                    enumToken = enumResult.ElementAtOrDefault(2).Key;
                                    break;
                                case StreamTypes.Fourth:
                                    enumToken = enumResult.ElementAtOrDefault(3).Key;
                                    break;
                            }
                        }
                    }
                    else if (currentSubStreamSetting.StreamFormat == VideoStreamFormats.Jpeg)
                    {
                        if (_channelConnectionSettings.OnvifSettings.DeviceCaps.MjpegConfiguration != null)
                        {
                            // Same selection by stream position, against the MJPEG encoder
                            // configurations.
                            var enumResult = _channelConnectionSettings.OnvifSettings.DeviceCaps.MjpegConfiguration.VideoEncoderResolutionsMap.Where(
                                                    x => x.Value.Any(
                                                        y => y.Wdith == onvifResolution.Wdith && y.Height == onvifResolution.Height)).ToList();
                            switch (_streamType)
                            {
                                case StreamTypes.Main:
                                    enumToken = enumResult[0].Key;
                                    break;
                                case StreamTypes.Second:
                                    enumToken = enumResult.ElementAtOrDefault(1).Key;
                                    break;
                                case StreamTypes.Third:
                                    enumToken = enumResult.ElementAtOrDefault(2).Key;
                                    break;
                                case StreamTypes.Fourth:
                                    enumToken = enumResult.ElementAtOrDefault(3).Key;
                                    break;
                            }
                        }
                    }

                    // Resolution and token are stored together only when a token was found;
                    // otherwise the previous ONVIF pair for this stream is kept.
                    if (!String.IsNullOrEmpty(enumToken))
                    {
                        _channelConnectionSettings.OnvifSettings.StreamResolutions[_streamType] = onvifResolution;
                        _channelConnectionSettings.OnvifSettings.StreamResolutionTokens[_streamType] = enumToken;
                    }
                }
            }
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            // Settings are applied before closing, and CloseWindow marks the dialog as accepted.
            ApplyAdditionalParams();
            CloseWindow();
        }

        /// <summary>
        /// Метод добавляет параметры в _cameraStreamsSettingsEditor для редактирования настроек камеры
        /// при потоковой передачи видео.
        /// </summary>
        private void ApplyAdditionalParams()
        {
            // Rebuilds the whole additional-parameter string from the controls: free text, media
            // path, transport, then keep-alive flags, joined with '&'. Example: text 'a=1', path
            // 'live', transport TCP, keep-alive on with only RTSP checked gives
            // a=1&mediapath="/live"&rtsptransport=TCP&UseRtspKeepAlive=True&UseRtcpKeepAlive=False.
            var paramAdditionalList = new List<string>();

            var additional = tbAdditional.Text.Trim();
            if (!string.IsNullOrEmpty(additional))
            {
                paramAdditionalList.Add(additional);
            }

            var rtspMediaPath = TbMediaPath.Text.Trim();
            if (!string.IsNullOrEmpty(rtspMediaPath))
            {
                // A missing leading slash is added, so 'live' becomes '/live'; the quotes written
                // around it are the ones InitMediaPath trims.
                if (!rtspMediaPath.StartsWith("/"))
                {
                    rtspMediaPath = "/" + rtspMediaPath;
                }

                paramAdditionalList.Add($"{MediaPathKey}=\"{rtspMediaPath}\"");
            }

            // Index 0 is the default entry, for which no transport key is written.
            if (CbRtspTransport.SelectedIndex != 0)
            {
                var rtspTransport = (string) CbRtspTransport.SelectedItem;
                paramAdditionalList.Add($"{RtspTransportKey}={rtspTransport}");
            }

            // The selected index is cast straight to RotationModes, relying on the item order set
            // up in InitRotations.
            if (cbRotateFrames.SelectedIndex != -1)
            {
                _cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].RotationMode = (RotationModes)cbRotateFrames.SelectedIndex;
            }

            // With keep-alive enabled both specific flags are written as True or False, which
            // GetKeepAliveStatus parses back; the combined key is never written, and with
            // keep-alive disabled no keep-alive key is written.
            if (CbEnableKeepAliveSettings.IsChecked.GetValueOrDefault())
            {
                var useRtspKeepAlive = CbRtspKeepAlive.IsChecked.GetValueOrDefault();
                paramAdditionalList.Add($"{UseRtspKeepAliveKey}={useRtspKeepAlive}");

                var useRtcpKeepAlive = CbRtcpKeepAlive.IsChecked.GetValueOrDefault();
                paramAdditionalList.Add($"{UseRtcpKeepAliveKey}={useRtcpKeepAlive}");
            }

            // The checkbox's nullable value is stored as is.
            _channelConnectionSettings.IsUseDXVA = IsAllowDXVA.IsChecked;
            string allParams = string.Join("&", paramAdditionalList);
            // An empty list gives an empty string, which Initialize later treats as having no
            // additional parameters.
            _cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].Parameters.AdditionalParams = allParams;
        }

        /// <summary>
        /// Метод закрывает текущее окно с сохранением произведенных настроек.
        /// </summary>
        private void CloseWindow()
        {
            // Finds the hosting window through its ancestors; if there is none nothing closes,
            // although the settings have already been applied.
            var window = GUISDK.Helpers.AncestorHelper.FindAncestor<Window>(this);
            if (window != null)
            {
                window.DialogResult = true;
                window.Close();
            }
        }

        /// <summary>
        /// Shows a single localized placeholder profile, forces the use-camera-profile checkbox on
        /// and locks it. The work is queued on the dispatcher because this method is called from
        /// the background task in UpdateProfiles and from the capabilities callback.
        /// </summary>
        private void SetDefaultProfile()
        {
            var defaultProfile = new[] { Strings.Configurator.StreamVideoOptions.Profile };

            cbProfile.Dispatcher.BeginInvoke(
            new Action<string[]>(profile =>
            {
                cbProfile.ItemsSource = defaultProfile;
                cbProfile.SelectedIndex = 0;

                if (cbIsUsingCamProfileSetting.IsChecked == false)
                {
                    cbIsUsingCamProfileSetting.IsChecked = true;
                }

                cbIsUsingCamProfileSetting.IsEnabled = false;
            }),
            SDKCommon.DefaultPluginDispatcherPriority,
            new object[] { defaultProfile });
        }

        /// <summary>
        /// Метод заполняет данные по профилю ОНВИФ.
        /// </summary>
        internal void UpdateProfiles()
        {
            // Profiles are loaded only for device types whose capabilities include the
            // camera-service flag; for others the method returns and the profile combo stays as it
            // was.
            const DevType_Capabilities supportGetCameraService = DevType_Capabilities.IsSupportOfGetCameraServiceMethod;

            if ((DevTypesManager.GetInstance().DevTypes[_channelConnectionSettings.ChannelGeneralSettings.DevTypeId]
                    .Capabilities & supportGetCameraService) != supportGetCameraService)
            {
                return;
            }

            // The camera service is built on the calling thread from the current connection and
            // sub-stream parameters and kept in _csp for GetCapabilitiesCallback.
            _csp = DevTypesManager.GetInstance().DevTypes[_channelConnectionSettings.ChannelGeneralSettings.DevTypeId]
                .GetCameraService(_channelConnectionSettings.ExtractConnectionParameters(),
                    _channelConnectionSettings.ExtractSubStreamParameters());

            // The task snapshots each stream type's profile and profile flag, shows the
            // placeholder profile while waiting, then starts the capability request. Any exception
            // is logged and the request is not made.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    foreach (StreamTypes streamType in Enum.GetValues(typeof(StreamTypes)))
                    {
                        _streamProfiles[streamType] = _cameraStreamsSettingsEditor.CameraStreamSettings[streamType].Parameters.Profile;
                        _isUsingCamProfileStream[streamType] = _cameraStreamsSettingsEditor.CameraStreamSettings[streamType].Parameters.IsUsingCamProfileSetting;
                    }

                    SetDefaultProfile();
                    _csp.BeginGetCapabilities(GetCapabilitiesCallback, _streamType);
                }
                catch (Exception ex)
                {
                    LoggerFactory.LogException(ex, "{1B2A0472-CCB7-4B89-A3A3-DCED1B2D82D6}");
                }
            });
        }

        /// <summary>
        /// Runs when the asynchronous capability request completes; a failed request is logged and
        /// handled like missing capabilities, which shows the placeholder profile.
        /// </summary>
        private void GetCapabilitiesCallback(IAsyncResult asyncResult)
        {
            try
            {
                _deviceCapabilities = _csp.EndGetCapabilities(asyncResult);
            }
            catch (Exception exc)
            {
                _deviceCapabilities = null;
                LoggerFactory.LogException(exc, "{B1A7A926-522C-4AF3-8A01-F1E73328EB63}");
            }

            if (_deviceCapabilities != null)
            {
                // UI changes are queued to the dispatcher because this callback may run off the UI
                // thread.
                cbProfile.Dispatcher.BeginInvoke(
                    new Action<ObservableCollection<string>>(plist =>
                    {
                        _profilesList.Clear();

                        if (_deviceCapabilities.CamerasProfiles != null)
                        {
                            foreach (string profile in _deviceCapabilities.CamerasProfiles)
                            {
                                _profilesList.Add(profile);
                            }
                            cbIsUsingCamProfileSetting.IsEnabled = true;
                            // The profile saved before loading is reselected if the device reports
                            // it, together with the saved use-camera-profile flag; otherwise the
                            // first profile is selected and the flag is left as it is.
                            var standartProfile = _streamProfiles[_streamType];
                            
                            bool isUsingCamProfileStream = _isUsingCamProfileStream[_streamType];
                            cbProfile.ItemsSource = _profilesList;

                            if (!string.IsNullOrEmpty(standartProfile) || standartProfile != Strings.Configurator.StreamVideoOptions.Profile)
                            {
                                var profileIndex = _profilesList.IndexOf(standartProfile);
                                if (profileIndex != -1)
                                {
                                    cbProfile.SelectedIndex = profileIndex;
                                    cbIsUsingCamProfileSetting.IsChecked = isUsingCamProfileStream;
                                    return;
                                }
                            }

                            cbProfile.SelectedIndex = 0;
                        }
                        else
                        {
                            // A device that reports no profile list gets the placeholder, with the
                            // use-camera-profile checkbox forced on and locked, as in
                            // SetDefaultProfile.
                            _profilesList.Add(Strings.Configurator.StreamVideoOptions.Profile);
                            cbProfile.ItemsSource = _profilesList;
                            cbProfile.SelectedIndex = 0;

                            if (cbIsUsingCamProfileSetting.IsChecked == false)
                            {
                                cbIsUsingCamProfileSetting.IsChecked = true;
                            }

                            cbIsUsingCamProfileSetting.IsEnabled = false;
                        }
                    }),
                    SDKCommon.DefaultPluginDispatcherPriority,
                    new object[] { _profilesList });
            }
            else
            {
                SetDefaultProfile();
            }
        }
        #endregion Methods

        /// <summary>
        /// OK is enabled when the FPS box is not visible, or when it is visible, enabled and not
        /// empty. A visible box that is empty or disabled turns OK off.
        /// </summary>
        private void FPSChanged(object sender, TextChangedEventArgs e)
        {
            OkBtn.IsEnabled = !tbFPS.IsVisible ||
                              tbFPS.IsVisible &&
                              tbFPS.IsEnabled &&
                              !string.IsNullOrEmpty(tbFPS.Text);
        }
    }
}
