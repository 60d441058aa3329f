/*
 * Drives the editing of one camera stream: the formats it may use, the selected format, whether it
 * is active, and whether desktop and mobile clients may use it. The constructor reads device
 * capabilities and stored config in a fixed order: support and activity first, then the format
 * list, then the selected format, which needs the list, then the client roles. The activity and
 * client-role setters write back to BasicCameraSettingsVm or the streams settings editor,
 * revalidate through StreamSettingsValidationVm and raise StreamSettingsChanged. A format change
 * also moves the ONVIF resolution token and raises SelectedVideoStreamFormatChanged. When the
 * basic camera settings change, UpdateStreamInfo revalidates and re-reads activity.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Configurator.Common;

using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;
using Localization;
using System.Collections.Generic;
using System.Windows.Input;
using System;
using Gardalor.GUI;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary>
    /// One instance serves one stream type, fixed at construction.
    /// </summary>
    internal class StreamSettingsVm : BaseViewModel
    {
        /// <summary>
        /// Raised after the activity or a client-role flag is changed and written back; format
        /// changes use SelectedVideoStreamFormatChanged instead.
        /// </summary>
        public event Action StreamSettingsChanged;

        /// <summary>
        /// Carries the format and the stream type; it is raised from UpdateOnvifSettings and after
        /// the video options editor call returns.
        /// </summary>
        public event Action<VideoStreamFormatChangedEventArgs> SelectedVideoStreamFormatChanged;

        public ICommand ConfigureStreamVideoOptionsCommand { get; }

        /// <summary>
        /// Nothing here subscribes to this instance's own events, so the events raised while the
        /// constructor fills values reach no handler.
        /// </summary>
        public StreamSettingsVm(
            IDeviceInfoProvider deviceInfoProvider,
            IChannelConnectionSettings channelConnectionSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            IStreamVideoOptionEditor streamVideoOptionEditor,
            BasicCameraSettingsVm basicCameraSettingsVm,
            StreamTypes streamType)

        {
            _deviceInfoProvider = deviceInfoProvider;
            _streamType = streamType;
            _streamVideoOptionEditor = streamVideoOptionEditor;
            _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            _channelConnectionSettings = channelConnectionSettings;
            // The brand name is looked up once from the device type id and is later handed to the
            // video options editor.
            _brandName = _deviceInfoProvider.GetDeviceBrandName(_channelConnectionSettings.ChannelGeneralSettings.DevTypeId);

            IsMainStreamSetting = _streamType == StreamTypes.Main;

            BasicCameraSettingsVm = basicCameraSettingsVm;
            // Subscribes so that any change to the basic camera settings revalidates this stream
            // through UpdateStreamInfo.
            BasicCameraSettingsVm.BasicCameraSettingsChanged += UpdateStreamInfo;

            // The display name is the stream type's description passed through the localization
            // manager.
            StreamName = LocalizationManager.Instance.Translate(_streamType.GetDescription());

            StreamFormatsList = new ObservableCollection<VideoStreamFormats>();

            // The validation view model gets the editor for this stream type only, not the whole
            // streams editor.
            StreamSettingsValidationVm = new StreamSettingsValidationVm(
                BasicCameraSettingsVm,
                _cameraStreamsSettingsEditor.CameraStreamSettingsEditors[streamType],
                channelConnectionSettings);

            // Support is set before activity. For an unsupported stream outside group settings,
            // the support setter sets IsStreamActive to false, and the next line then sets
            // activity from the camera settings.
            IsStreamSupported = deviceInfoProvider.IsStreamSupported(_channelConnectionSettings.ChannelGeneralSettings.DevTypeId, _streamType);
            IsStreamActive = BasicCameraSettingsVm.IsStreamActive(_streamType);

            // The list is filled before the selection because FillSelectedFormatFromConfig accepts
            // a stored format only if it is in this list.
            FillStreamsList();
            FillSelectedFormatFromConfig();
            // The roles come last; their setters run the role validators on the values just read.
            FillStreamRoles();

            ConfigureStreamVideoOptionsCommand = new RelayCommand(ConfigureStreamVideoOptions);
        }

        /// <summary>
        /// Название потока.
        /// </summary>
        public string StreamName { get; }

        /// <summary>
        /// Список форматов потока.
        /// </summary>
        public ObservableCollection<VideoStreamFormats> StreamFormatsList { get; }

        /// <summary>
        /// Признак поддержания потока устройством.
        /// </summary>
        public bool IsStreamSupported
        {
            get { return NotifyPropertyGet(() => IsStreamSupported); }

            set
            {
                NotifyPropertySet(() => IsStreamSupported, value);

                // When the device lacks the stream, activity is cleared, except in group settings,
                // where it is left as it is.
                if (IsStreamSupported || BasicCameraSettingsVm.IsGroupSettings)
                {
                    return;
                }

                IsStreamActive = false;
            }
        }

        /// <summary>
        /// Признак главного потока.
        /// </summary>
        public bool IsMainStreamSetting { get; }

        /// <summary>
        /// Выбранный формат потока.
        /// </summary>
        public VideoStreamFormats SelectedStreamFormat
        {
            get { return NotifyPropertyGet(() => SelectedStreamFormat); }
            set
            {
                // Repeating the same value returns at once, so the ONVIF update, the editor write
                // and revalidation run only on a real change.
                if (SelectedStreamFormat == value)
                {
                    return;
                }

                NotifyPropertySet(() => SelectedStreamFormat, value);

                // Runs in this order: the ONVIF update, which raises
                // SelectedVideoStreamFormatChanged with the new format; then storage in the
                // editor; then validation. The HEVC flag is set last and is true only for H265.
                UpdateOnvifSettings(SelectedStreamFormat);
                _cameraStreamsSettingsEditor.SetStreamFormat(value, _streamType);

                StreamSettingsValidationVm.UpdateStreamFormatValidator(SelectedStreamFormat);

                IsStreamFormatHevc = value == VideoStreamFormats.H265;
            }
        }

        /// <summary>
        /// Viewmodel проверяющей поля ввода потоков.
        /// </summary>
        public StreamSettingsValidationVm StreamSettingsValidationVm { get; }

        /// <summary>
        /// Признак активации потока.
        /// </summary>
        public bool? IsStreamActive
        {
            get { return NotifyPropertyGet(() => IsStreamActive); }
            set
            {
                // The Main stream's activity can't be changed here; every assignment for Main is
                // ignored, so its property keeps whatever value it already holds.
                if (_streamType == StreamTypes.Main || IsStreamActive == value)
                {
                    return;
                }

                NotifyPropertySet(() => IsStreamActive, value);

                // When the camera settings already hold the value, as when it was just read from
                // them, only the property is updated: nothing is written back, validated or
                // announced, so the constructor and UpdateStreamInfo don't echo their own reads.
                if (BasicCameraSettingsVm.IsStreamActive(_streamType) == value)
                {
                    return;
                }

                // Writes into the camera settings first, then validates the new value, then
                // notifies listeners.
                BasicCameraSettingsVm.SetIsStreamActive(_streamType, value);

                StreamSettingsValidationVm.UpdateStreamEnableValidator(value);

                StreamSettingsChanged?.Invoke();
            }
        }

        /// <summary>
        /// Признак доступности потока для DesktopClient.
        /// </summary>
        public bool? IsStreamAvailableForDesktopClient
        {
            get { return NotifyPropertyGet(() => IsStreamAvailableForDesktopClient); }

            set
            {
                // Equal values stop here, so the editor write, validation and change event run
                // only on a real change.
                if (IsStreamAvailableForDesktopClient == value)
                {
                    return;
                }

                NotifyPropertySet(() => IsStreamAvailableForDesktopClient, value);
                // Stored on this stream's own editor entry.
                _cameraStreamsSettingsEditor.CameraStreamSettingsEditors[_streamType].IsStreamAvailableForDesktopClient = value;
                StreamSettingsValidationVm.UpdateDesktopClientRoleValidator(value);

                StreamSettingsChanged?.Invoke();
            }
        }

        /// <summary>
        /// Признак доступности потока для мобильных клиентов.
        /// </summary>
        public bool? IsStreamAvailableForMobileClients
        {
            get { return NotifyPropertyGet(() => IsStreamAvailableForMobileClients); }

            set
            {
                if (IsStreamAvailableForMobileClients == value)
                {
                    return;
                }

                NotifyPropertySet(() => IsStreamAvailableForMobileClients, value);
                // Stored on this stream's own editor entry, then validated.
                _cameraStreamsSettingsEditor.CameraStreamSettingsEditors[_streamType].IsStreamAvailableForMobileClients = value;
                StreamSettingsValidationVm.UpdateMobileClientRoleValidator(value);
                StreamSettingsChanged?.Invoke();
            }
        }

        /// <summary>
        /// ViewModel настроек камеры.
        /// </summary>
        public BasicCameraSettingsVm BasicCameraSettingsVm { get; }

        /// <summary>
        /// Признак формата потока HEVC.
        /// </summary>
        public bool IsStreamFormatHevc
        {
            get { return NotifyPropertyGet(() => IsStreamFormatHevc); }
            private set { NotifyPropertySet(() => IsStreamFormatHevc, value); }
        }

        /// <summary>
        /// Обновление информации о настройках ONVIF.
        /// </summary>
        /// <param name="videoStream">Выбранный формат видео потока.</param>
        private void UpdateOnvifSettings(VideoStreamFormats videoStream)
        {
            // Without channel settings it returns before the format event is raised.
            if (_channelConnectionSettings == null)
            {
                return;
            }

            // The stream's parameters from the camera config take the new format, and the
            // resolution lookup below is keyed by that format.
            SubStreamParameters // Camera Config
                streamConfig = _cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].Parameters;
            streamConfig.StreamFormat = videoStream;

            //Присваевание выбранного шаблона разрешения
            OnvifVideoSourceResolution
                streamResolution = null;
            OnvifSettings onvif = _channelConnectionSettings.OnvifSettings;
            // Without ONVIF settings the resolution step is skipped and only the event is raised.
            if (onvif != null)
            {
                // This is the resolution currently chosen for this stream; the new format must
                // offer the same width and height.
                streamResolution = _channelConnectionSettings.OnvifSettings.StreamResolutions[_streamType];
            }

            if (onvif != null
                && streamResolution != null)
            {
                // These are the tokens held by all other streams, so one held elsewhere is never
                // given to this stream.
                IEnumerable<string>
                    otherStreamResolutionTokens = _channelConnectionSettings.OnvifSettings.StreamResolutionTokens.Where(x => x.Key != _streamType).Select(x => x.Value);
                // Holds the new format's encoder configurations, keyed by token, each with its
                // list of resolutions.
                Dictionary<string, List<OnvifVideoSourceResolution>>
                    videoResolutionsMap = _channelConnectionSettings.OnvifSettings.DeviceCaps.GetVideoConfigurationByFormat(streamConfig.StreamFormat)
                    .VideoEncoderResolutionsMap;

                string
                    newStreamResolutionToken = null;
                if (videoResolutionsMap != null)
                {
                    // Looks for an encoder configuration of the new format whose key no other
                    // stream holds and which offers the same width and height.
                    // Example: the other stream holds token A at 1920x1080, and the new format
                    // offers A and B, both at 1920x1080; B is chosen.
                    newStreamResolutionToken = videoResolutionsMap
                        .FirstOrDefault(x => !otherStreamResolutionTokens.Contains(x.Key)
                            && x.Value.Any(
                                y => (y.Wdith == streamResolution.Wdith) && (y.Height == streamResolution.Height)))
                        .Key;
                }

                // With no free token of matching size, this stream's resolution and token are
                // cleared and the stream falls back to the camera's own resolution setting. For
                // example, if the only matching key is held by the other stream, FirstOrDefault
                // yields a default pair whose Key is null, and this branch runs.
                if (string.IsNullOrEmpty(newStreamResolutionToken))
                {
                    _channelConnectionSettings.OnvifSettings.StreamResolutions[_streamType] = null;
                    _channelConnectionSettings.OnvifSettings.StreamResolutionTokens[_streamType] = null;
                    streamConfig.IsUsingCamResolutionSetting = true;
                }
                else
                {
                    // On a match only the token is replaced; the stored resolution stays, since
                    // its width and height are the same.
                    _channelConnectionSettings.OnvifSettings.StreamResolutionTokens[_streamType] = newStreamResolutionToken;
                }
            }

            // Raised on every call that gets past the null check, whether ONVIF settings exist or
            // not.
            VideoStreamFormatChangedEventArgs args = new VideoStreamFormatChangedEventArgs(streamConfig.StreamFormat, _streamType);
            SelectedVideoStreamFormatChanged?.Invoke(args);
        }

        /// <summary>
        /// Заполнение признака доступности потока для DesktopClient/MobileClients согласно CameraConfig.
        /// </summary>
        private void FillStreamRoles()
        {
            // Reading from the editor and assigning through the setters runs the role validators
            // and writes the same value back to the editor.
            IsStreamAvailableForDesktopClient = _cameraStreamsSettingsEditor.CameraStreamSettingsEditors[_streamType].IsStreamAvailableForDesktopClient;
            IsStreamAvailableForMobileClients = _cameraStreamsSettingsEditor.CameraStreamSettingsEditors[_streamType].IsStreamAvailableForMobileClients;
        }

        /// <summary>
        /// Заполнение списка форматов потоков.
        /// </summary>
        private void FillStreamsList()
        {

            // Without ONVIF device capabilities, the list comes from the device info provider for
            // this device type and stream. With them, only H264, MJPEG and MPEG4 can appear, in
            // that order, each when its configuration exists.
            if (_channelConnectionSettings.OnvifSettings?.DeviceCaps == null)
            {
                List<VideoStreamFormats> formats =
                    _deviceInfoProvider.GetVideoStreamFormats(
                        _channelConnectionSettings.ChannelGeneralSettings.DevTypeId, _streamType);
                // A null list leaves StreamFormatsList empty, which FillSelectedFormatFromConfig
                // handles by storing Undef.
                if (formats == null)
                {
                    return;
                }
                foreach (VideoStreamFormats format in formats)
                {
                    StreamFormatsList.Add(format);
                }

            }
            else
            {
                if (_channelConnectionSettings.OnvifSettings.DeviceCaps.H264Configuration != null)
                {
                    StreamFormatsList.Add(VideoStreamFormats.H264);
                }

                if (_channelConnectionSettings.OnvifSettings.DeviceCaps.MjpegConfiguration != null)
                {
                    StreamFormatsList.Add(VideoStreamFormats.MJPEG);
                }

                if (_channelConnectionSettings.OnvifSettings.DeviceCaps.Mpeg4Configuration != null)
                {
                    StreamFormatsList.Add(VideoStreamFormats.MPEG4);
                }
            }
        }

        /// <summary>
        /// Command handler; the command parameter is ignored.
        /// </summary>
        private void ConfigureStreamVideoOptions(object _)
        {
            // Открытие интерфейса редактирования настроек видео потока для видеокамеры.
            _streamVideoOptionEditor.ConfigureStreamVideoOptions(_streamType, _brandName);
            // After the editor call returns, the format is re-read from the stream parameters and
            // announced, so listeners get whatever format the settings hold then.
            VideoStreamFormatChangedEventArgs args = new VideoStreamFormatChangedEventArgs(
                            _cameraStreamsSettingsEditor.CameraStreamSettings[_streamType].Parameters.StreamFormat,
                            _streamType);
            SelectedVideoStreamFormatChanged?.Invoke(args);
        }

        /// <summary>
        /// Обновление формата потока из объекта КС.
        /// </summary>
        private void FillSelectedFormatFromConfig()
        {
            // Keeps the stored format when it is usable, otherwise picks a default from the list.
            // For example, stored Undef with list MJPEG, H264 selects H264, and list MJPEG, MPEG4
            // selects MJPEG.
            VideoStreamFormats streamFormat = _cameraStreamsSettingsEditor.GetStreamFormat(_streamType);

            bool isFormatUndefined = streamFormat == VideoStreamFormats.Undef;
            bool isFormatAvailable = StreamFormatsList.Contains(streamFormat);

            // A stored format is kept only when it is defined and offered in the list.
            if (!isFormatUndefined && isFormatAvailable)
            {
                SelectedStreamFormat = streamFormat;
                return;
            }

            // In group settings an unusable stored format is left untouched and nothing is
            // selected.
            if (BasicCameraSettingsVm.IsGroupSettings)
            {
                return;
            }

            // With no formats offered, Undef is stored and nothing is selected.
            if (StreamFormatsList.Count == 0)
            {
                _cameraStreamsSettingsEditor.SetStreamFormat(VideoStreamFormats.Undef, _streamType);
                return;
            }

            // H264 is preferred whenever the list has it; otherwise the first listed format is
            // taken, and both the editor and the selection are set to it.
            if (StreamFormatsList.Contains(VideoStreamFormats.H264))
            {
                _cameraStreamsSettingsEditor.SetStreamFormat(VideoStreamFormats.H264, _streamType);
                SelectedStreamFormat = StreamFormatsList[StreamFormatsList.IndexOf(VideoStreamFormats.H264)];
            }
            else
            {
                _cameraStreamsSettingsEditor.SetStreamFormat(StreamFormatsList.First(), _streamType);
                SelectedStreamFormat = StreamFormatsList.First();
            }
        }

        /// <summary>
        /// Handler for BasicCameraSettingsChanged. It revalidates every field with the current
        /// values and pulls the stream's activity from the camera settings, whose new value the
        /// stream-active validator then takes; the setter's equality checks keep this from writing
        /// back.
        /// </summary>
        public void UpdateStreamInfo()
        {
            // Validates the format stored in the editor rather than SelectedStreamFormat, so a
            // stored value that never got selected, as in group settings, is still checked.
            StreamSettingsValidationVm.UpdateStreamFormatValidator(_cameraStreamsSettingsEditor.GetStreamFormat(_streamType));
            StreamSettingsValidationVm.UpdateMobileClientRoleValidator(IsStreamAvailableForMobileClients);
            StreamSettingsValidationVm.UpdateDesktopClientRoleValidator(IsStreamAvailableForDesktopClient);

            // For the Main stream the setter ignores this assignment, so the validator on the next
            // line gets the property's current value.
            IsStreamActive = BasicCameraSettingsVm.IsStreamActive(_streamType);
            StreamSettingsValidationVm.UpdateStreamEnableValidator(IsStreamActive);
        }

        /// <summary>
        /// Device brand, passed with the stream type to the video options editor.
        /// </summary>
        private readonly string _brandName;
        /// <summary>
        /// Holds the per-stream formats, parameters and client-role flags that the setters write
        /// to.
        /// </summary>
        private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
        private readonly IChannelConnectionSettings _channelConnectionSettings;
        /// <summary>
        /// Source of the format list, stream support and brand for the device type.
        /// </summary>
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        /// <summary>
        /// Fixed stream type that keys every editor and settings lookup in this class.
        /// </summary>
        private readonly StreamTypes _streamType;
        /// <summary>
        /// Opens the video options editing for this stream.
        /// </summary>
        private readonly IStreamVideoOptionEditor _streamVideoOptionEditor;
    }
}
