/*
 * Reacts to a new device model in the channel settings editor by reconfiguring the form and the
 * edited channel definition _chDef. For a selected type it reads the registration, resolution,
 * panoramic and stream tables of DeviceDetector.Instance. It shows, hides or locks controls
 * according to the type's capability flags and clears _chDef options the type cannot support. It
 * then fills the main and alternative format lists that serve as ItemsSource, picks a format for
 * each stream and rebuilds both StreamVideoOptions objects. Both paths then rebuild the parameter
 * map, reset statistics and preview, and show connection types. A real selection also adjusts the
 * analyst list around perseCamDevType and records _previousDevTypeId for the next call.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.ImageOutput;
using Gardalor.GUI.NetworkPortsSetup;
using Gardalor.GUI.NetworkPortsSetup.Model;
using Gardalor.GUI.Preview;
using Gardalor.GUI.VideoRenderingTest.Config;
using Gardalor.IpDevices;
using Gardalor.IpDevices.Info;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.IpDevices.Onvif.Device;
using Gardalor.IpDevices.Registration;
using Gardalor.IpDevices.Util;
using Gardalor.Net.IpResolution;
using Gardalor.Net.WebCommunication;
using Gardalor.RealTimeFrameProviding;
using Gardalor.RealTimeFrameProviding.Parameters;
using Gardalor.VideoStream.AttachedVideoAnalytics;
using Gardalor.VideoStream.DynamicObjectsProcessing;
using BasicGUI;
using BasicGUI.DeviceSettingsRead;
using Common.Video.DirectXVideoRenderer;
using Configurator.Diagnostic.StatisticCollector;
using Configurator.Properties;
using DevicesDetector;
using DevicesDetector.Dahua;
using DevicesDetector.Dlink;
using DevicesDetector.DomainManager;
using DevicesDetector.ESpace;
using DevicesDetector.NDT;
using DevicesDetector.Streamax;
using DevicesDetector.Tevi;
using DevicesDetector.TP_Link;
using DevicesDetector.Utils;
using DevicesDetector.VidoStar;
using DevicesDetector.VisionLabs;
using DevicesDetector.Xunmei;
using DevicesDetector.Zavio;
using DirectShow;
using ExpandableSetOfLoupes;
using GUI;
using GUISDK.Helpers;
using GUISDK.ImageOperations;
using GUISDK.ImageOperations.Flipping;
using GUISDK.ImageOperations.Gamma;
using GUISDK.ImageOperations.LightingEqualization;
using GUISDK.ImageOperations.Rotation;
using GUISDK.ImageOperations.Rotation.NewModel;
using GUISDK.ImageOperations.Rotation.OldModel;
using GUISDK.ImageOperations.Rotation.Standalone;
using GUISDK.Image_operations;
using GUISDK.Onvif.Search;
using Localization;
using Brirarel.Core.Common.Extensions;
using Brirarel.Core.Common.Xml;
using Brirarel.Core.Discovery;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using Gardalor.IpDevices.PTZ.CoordinateTransformations;
using Gardalor.IpDevices.PTZ.CoordinateTransformations.ModelPositionControl;
using Gardalor.IpDevices.PTZ.MotionTransformations;
using Gardalor.IpDevices.PTZ.Parameters;
using Gardalor.IpDevices.PTZ.Scenes;
using Gardalor.IpDevices.PTZ.SetupCommands;
using Gardalor.IpDevices.PTZ.Settings;
using Gardalor.IpDevices.PTZ.Stabilization;
using Gardalor.VideoStream;
using Common;
using Common.Routers;
using GUI.PTZHistory;
using NDT;
using Rotation.Point;
using Rotation.Standart;
using Gardalor.IpDevices.PTZ.Scenes.Position;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Threading;
using NDT.ND_6M;
using Gardalor.IpDevices.PTZ.Scenes.Bookmark;
using VideoRendererHelpers;
using Gardalor.Converting;
using Gardalor.RealTimeFrameProviding.Info;
using Common.VsPlayer;
using Gardalor.GUI.Localize;
using Gardalor.IpDevices.Authorization;
using Gardalor.IpDevices.NetworkPorts.V1;
using BasicGUI.TextBox;
using BasicGUI.Versions;
using Common.VsPlayer.Seamless;
using Gardalor.RealTimeFrameProviding.FrameInfo;
using Gardalor.BaseGUI.TimeTravel;
using Brirarel.Core.Common.Extensions;
using Gardalor.IpDevices.Aes.Check;
using Gardalor.GUI.Stack.Sync;
using Rotation;
using System.Globalization;
using Gardalor.IpDevices.CameraParametersProviders;
using Gardalor.IpDevices.Onvif;
using Gardalor.IpDevices.Capabilities;
using Gardalor.IpDevices.Onvif.DeviceCaps;
using Gardalor.IpDevices.PTZ.CoordinateTransformations.Model_Viewport;
using Common.Files;
using Configurator.Properties;
using Microsoft.Win32;
using Localization.Strings.Configurator;
using System.Globalization;
using Common.Security;
using Rotation.Rectangle;
using NDT.Dahua;
using Gardalor.IpDevices.Authorization.Dahua;
using static Gardalor.IpDevices.PTZ.MotionTransformations.Frames.DahuaAmbiguityTable;
using Common.Crc;
using Gardalor.VideoStream.ExternalFrameProviders.Base;
using Gardalor.VideoStream.ExternalFrameProviders.Examples.ParseJpeg;
using Gardalor.VideoStream.VideoDecoding;
using NDT.IpTV_Receiver;
using Gardalor.RealTimeFrameProviding.Parameters.PostProcessing;

namespace Configurator
{
    /// <summary>
    /// Логика взаимодействия для ChannelSettingsEditor.xaml
    /// </summary>
    partial class ChannelSettingsEditor
    {
        /// <summary>
        /// Handles a change in the device model combo box. AddedItems[0] must be a ComboBoxItem
        /// whose Tag is a Guid registered in DeviceDetector.Instance.RegisteredDevices and
        /// RtfrReferences, or the casts and dictionary indexers below throw. With no added item,
        /// only the controls are re-enabled and the common tail runs.
        /// </summary>
        private void cbDevModel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The fixed id compared with the selected type to set IsPerseCamSelected, and with
            // _previousDevTypeId to tell whether the previous type was this one.
            var perseCamDevType = Guid.Parse("3FA5B7E7-BE1D-44de-B501-FDB7CF4AC12C");

            // Important tooltips are suppressed while controls are toggled in code, and the saved
            // value is restored near the end. The saved value also decides below whether the
            // alternative stream is switched on automatically.
            var save = _allowShowImportantTooltips;
            _allowShowImportantTooltips = false;

            // The lists are emptied before being refilled for the new type. _resolutionsList is
            // later replaced by a new instance, while the two format lists keep their instances
            // because they become the format combo boxes' ItemsSource.
            _streamMainFormatsList.Clear();
            _streamAltFormatsList.Clear();
            _resolutionsList.Clear();

            // When _forbidClear is set, these checkboxes keep their current state. Otherwise every
            // option listed here starts unchecked, and the archive panel stays hidden until the
            // new type's capabilities show it again.
            if (!_forbidClear)
            {
                ChbIsPtz.IsChecked = false;
                ChbIsSoundOn.IsChecked = false;
                ChbIsSoundTransmitOn.IsChecked = false;
                CbIsMultiChannelServer.IsChecked = false;

                SpDeviceArchiveSettings.Visibility = Visibility.Collapsed;

                CbIsMultiChannelServer.Content = Strings.Configurator.ChannelSettingsEditor.IsVideoServer;
                CbIsUseDeviceArchive.IsChecked = false;
                CbIsOnlyRegistratorChannel.IsChecked = false;
                CbDeviceArchiveSynchronization.IsChecked = false;

                CbSdVideoStabilizationEnabled.IsChecked = false;
                CbSdVideoCorrectionEnabled.IsChecked = false;
            }

            // A WPF selection event may carry no added item, for example when the selection is
            // cleared. This flag splits the method into the full reconfiguration path and the
            // short else path, and it also gates the analyst-list work at the end.
            var isSelectedNewDevType = e.AddedItems   != null 
                                    && e.AddedItems.Count > 0
                                    && e.AddedItems[0] != null;
            if (isSelectedNewDevType)
            {
                // если выбран новый тип видеоустройства, то загружаем список разрешений для него
                var selectedDeviceTypeId = (Guid)((ComboBoxItem)e.AddedItems[0]).Tag;

                IsPerseCamSelected = selectedDeviceTypeId == perseCamDevType;

                // DevTypeId is assigned first because the network port lookup and the
                // connection-type lookup further down index the registries by _chDef.DevTypeId
                // rather than by the local id.
                _chDef.DevTypeId = selectedDeviceTypeId;

                // Choosing any type other than DeviceCras.TypeId drops the ONVIF settings and
                // makes both streams take compression, frame rate and resolution from the camera.
                // With OnvifSettings null, the format lists below are built from the registry
                // rather than from ONVIF caps.
                if (_chDef.OnvifSettings != null && selectedDeviceTypeId != DeviceCras.TypeId)
                {
                    _chDef.MainStreamSettings.IsUsingCamCompressionSetting  = true;
                    _chDef.MainStreamSettings.IsUsingCamFrameRateSetting    = true;
                    _chDef.MainStreamSettings.IsUsingCamResolutionSetting   = true;

                    _chDef.AlternativeStreamSettings.IsUsingCamCompressionSetting = true;
                    _chDef.AlternativeStreamSettings.IsUsingCamFrameRateSetting = true;
                    _chDef.AlternativeStreamSettings.IsUsingCamResolutionSetting = true;

                    _chDef.OnvifSettings = null;
                }

                var resolutionsList = new List<Resolution>();

                // A type with its own resolution table gets a copy of it, so edits to
                // _resolutionsList leave the shared dictionary entry untouched. Otherwise every
                // VideoResolutions enum name is parsed with ServiceMethods.ParseResolutionString
                // into a generic list.
                if (DeviceDetector.Instance.ResolutionsByDevTypeDic.TryGetValue(selectedDeviceTypeId, out resolutionsList))
                {
                    _resolutionsList = new List<Resolution>(resolutionsList);
                }
                else
                {
                    _resolutionsList = new List<Resolution>();
                    var variants = typeof(VideoResolutions).GetEnumValues();
                    foreach (var variant in variants)
                    {
                        var res = ServiceMethods.ParseResolutionString(variant.ToString());
                        _resolutionsList.Add(res);
                    }
                }

                #region Устанавливаем аттрибуты для выбранного типа устройства

                // The indexer throws KeyNotFoundException for an unregistered type.
                // regInfo.Capabilities is the flag set that most of the remaining steps consult.
                var regInfo = DeviceDetector.Instance.RegisteredDevices[selectedDeviceTypeId];
                // A MULTICHANNELSERVER type gets the DVR wording on this checkbox and a MULTIPORT
                // type gets the plain video server wording. A type with neither flag keeps the
                // current label, which the reset above sets only when _forbidClear is off.
                if (regInfo.Capabilities.HasFlag(DevType_Capabilities.MULTICHANNELSERVER))
                {
                    CbIsMultiChannelServer.Content = Strings.Configurator.ChannelSettingsEditor.IsVideoServerDVR;
                }
                else if (regInfo.Capabilities.HasFlag(DevType_Capabilities.MULTIPORT))
                {
                    CbIsMultiChannelServer.Content = Strings.Configurator.ChannelSettingsEditor.IsVideoServer;
                }

                // For device-archive support, the playback speeds are copied (null when the
                // registry has none) and the archive controls are shown. Synchronization is
                // pre-checked only when _forbidClear is off and the type supports it.
                if (regInfo.Capabilities.HasFlag(DevType_Capabilities.DEVICEARCHIVESUPPORT))
                {
                    _chDef.ArchivePlaybackSpeeds = regInfo.ArchivePlaybackSpeeds?.ToList();

                    CbIsUseDeviceArchive.Visibility = Visibility.Visible;

                    if (!_forbidClear &&
                        regInfo.Capabilities.HasFlag(DevType_Capabilities.IsDeviceArchiveSynchronizationSupported))
                    {
                        CbDeviceArchiveSynchronization.IsChecked = true;
                    }

                    CbDeviceArchiveSynchronization.Visibility = Visibility.Visible;

                    // The handlers are called directly so the dependent controls follow the stored
                    // _chDef.DeviceArchiveSynchronization value even when no checkbox event fires.
                    if (_chDef.DeviceArchiveSynchronization)
                    {
                        CbDeviceArchiveSynchronizationChecked(this, new RoutedEventArgs());
                    }
                    else
                    {
                        CbDeviceArchiveSynchronizationUnchecked(this, new RoutedEventArgs());
                    }

                    // The registrar-only option is offered only for multi-channel servers.
                    CbIsOnlyRegistratorChannel.Visibility =
                        regInfo.Capabilities.HasFlag(DevType_Capabilities.MULTICHANNELSERVER)
                            ? Visibility.Visible
                            : Visibility.Collapsed;
                    // The storage type picks the wording of the archive checkbox, and DVR wins
                    // when both DVR and SD flags are set. A type that claims archive support with
                    // neither flag raises GardalorException, which propagates out of the handler
                    // before _allowShowImportantTooltips is restored.
                    _chDef.DeviceStorageType = regInfo.StorageType;

                    if (_chDef.DeviceStorageType.HasFlag(DeviceStorageType.DVR))
                    {
                        CbIsUseDeviceArchive.Content = Strings.Configurator.ChannelSettingsEditor.UseDeviceArchiveDVR;
                        CbIsUseDeviceArchive.ToolTip = Strings.Configurator.ChannelSettingsEditor.UseDeviceArchiveDVRHint;
                    }
                    else if (_chDef.DeviceStorageType.HasFlag(DeviceStorageType.SD))
                    {
                        CbIsUseDeviceArchive.Content = Strings.Configurator.ChannelSettingsEditor.UseDeviceArchiveSD;
                        CbIsUseDeviceArchive.ToolTip = Strings.Configurator.ChannelSettingsEditor.UseDeviceArchiveSDHint;
                    }
                    else
                    {
                        throw new GardalorException("Не указан тип архива устройства, поддерживающего внутренний архив");
                    }

                    // The correction and stabilization checkboxes change visibility only inside
                    // this archive branch. The else branch leaves them as they were.
                    CbSdVideoCorrectionEnabled.Visibility = regInfo.Capabilities.HasFlag(DevType_Capabilities.VIDEO_CORRECTION)
                            ? Visibility.Visible
                            : Visibility.Collapsed;

                    CbSdVideoStabilizationEnabled.Visibility = regInfo.Capabilities.HasFlag(DevType_Capabilities.VIDEO_STABILIZATION)
                            ? Visibility.Visible
                            : Visibility.Collapsed;

                    SpDeviceArchiveSettings.Visibility = Visibility.Visible;
                }
                else
                {
                    // Without archive support, the synchronization option is hidden and unchecked
                    // regardless of _forbidClear.
                    CbIsUseDeviceArchive.Visibility = Visibility.Collapsed;
                    CbDeviceArchiveSynchronization.Visibility = Visibility.Collapsed;
                    CbDeviceArchiveSynchronization.IsChecked = false;
                }

                // Registrar-only mode is applied only when the channel both uses the device
                // archive and is marked registrar-only. The handlers are invoked directly so the
                // dependent controls are set from _chDef.
                if (_chDef.IsUseDeviceArchive && _chDef.IsOnlyRegistratorChannel)
                {
                    cbIsOnlyRegistratorChannel_Checked(this, new RoutedEventArgs());
                }
                else
                {
                    cbIsOnlyRegistratorChannel_Unchecked(this, new RoutedEventArgs());
                }

                // Take a MULTICHANNEL type with ChannelNum 0: it gets 1. If the same type is also
                // SingleChannelOnly, the next block sets it back to 0, so SingleChannelOnly wins.
                // UpdateTarget refreshes the text box from the binding source after each direct
                // assignment.
                if ((regInfo.Capabilities & DevType_Capabilities.MULTICHANNEL) != 0 && _chDef.ChannelNum < 1)
                {
                    _chDef.ChannelNum = 1;

                    ChannelNumTxt.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
                }

                if (regInfo.Capabilities.HasFlag(DevType_Capabilities.SingleChannelOnly))
                {
                    _chDef.ChannelNum = 0;

                    ChannelNumTxt.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
                }

                #region Кнопка настройки сетевых портов

                // For types with network ports the port map is rebuilt. Each descriptor
                // contributes its default value with false, then stored entries override matching
                // keys and add keys the type does not declare. For example, descriptors {1, 2}
                // with stored {2: custom, 3: x} give 1 default, 2 custom, 3 x. ToDictionary throws
                // if two descriptors share a PortKey.
                if (regInfo.Capabilities.HasFlag(DevType_Capabilities.NetworkPort))
                {
                    BSetupNetworkPorts.Visibility = Visibility.Visible;

                    if (_chDef != null)
                    {
                        var ports = DeviceDetector.Instance.RegisteredDevices[_chDef.DevTypeId].ExternalNetworkPortDescriptors
                                                                                               .ToDictionary(descriptor => descriptor.PortKey,
                                                                                                             descriptor => new ExternalNetworkPortInfo(descriptor.DefaultValue, false));

                        if (_chDef.ExternalNetworkPorts != null)
                        {
                            foreach (var portKeyAndValue in _chDef.ExternalNetworkPorts)
                            {
                                if (ports.ContainsKey(portKeyAndValue.Key))
                                {
                                    ports[portKeyAndValue.Key] = portKeyAndValue.Value;
                                }
                                else
                                {
                                    ports.Add(portKeyAndValue.Key, portKeyAndValue.Value);
                                }
                            }
                        }

                        _chDef.ExternalNetworkPorts = ports;
                    }
                }
                else
                {
                    // Types without network ports get an empty map, so any stored port entries are
                    // discarded.
                    BSetupNetworkPorts.Visibility = Visibility.Collapsed;
                    _chDef.ExternalNetworkPorts = new Dictionary<int, ExternalNetworkPortInfo>();
                }

                #endregion

                // PTZ is forced off and locked when the type does not support it. When it is
                // supported, the checkbox is enabled only outside SystemEditions.Direct; in that
                // edition ChbIsPtz keeps its previous IsEnabled state.
                if (!regInfo.Capabilities.HasFlag(DevType_Capabilities.SupportedPtz))
                {
                    ChbIsPtz.IsEnabled = false;

                    _chDef.IsPTZ = false;
                    ChbIsPtz.IsChecked = false;
                }
                else if (_cmnConf.SystemEdition != SystemEditions.Direct)
                {
                    ChbIsPtz.IsEnabled = true;
                }

                var devCaps = regInfo.Capabilities;
                // Only MULTIPORT types enable the video-server section. For all other types the
                // flag is cleared in both _chDef and the checkbox.
                if (regInfo.Capabilities.HasFlag(DevType_Capabilities.MULTIPORT))
                {
                    SpVideoServerSettings.IsEnabled = true;
                }
                else
                {
                    _chDef.IsMultiChannelServer = false;

                    CbIsMultiChannelServer.IsChecked = false;
                    SpVideoServerSettings.IsEnabled = false;
                }

                Gardalor.RealTimeFrameProviding.PanoramicMode[] panoramicModes;

                // The panorama combo is emptied and refilled from
                // DeviceDetector.Instance.PanoramicModes for this type. A PanoramicMode-capable
                // type with no entry there shows the section with an empty list.
                if (devCaps.HasFlag(DevType_Capabilities.PanoramicMode))
                {
                    SpPanoramicSettings.Visibility = Visibility.Visible;

                    CbPanoramaMode.Items.Clear();
                    CbPanoramaMode.SelectedIndex = -1;

                    if (DeviceDetector.Instance.PanoramicModes.TryGetValue(regInfo.DeviceTypeGuid, out panoramicModes))
                    {
                        // changeSupports is true when any listed mode is a
                        // PanoramicModeAreaNumber. The mode combo is kept only when there is a
                        // real choice: more than one mode, or a single mode that is not an
                        // area-number mode. For example, a lone PanoramicModeAreaNumber gives
                        // false, so the combo is hidden and only the area number remains.
                        var changeSupports = panoramicModes.Any(panoramicMode => panoramicMode is PanoramicModeAreaNumber);

                        _panoramicModeChangeSupports = panoramicModes.Length > 1 || !changeSupports;

                        SpAreaNum.IsEnabled = false;
                        DpPanoramaMode.Visibility = Visibility.Visible;

                        bool isModeSelected = false;

                        // Adds one mode using its translated name, or the raw NewName when the
                        // translation is null; modes whose name is still null or empty are
                        // skipped. An area-number mode is swapped for the channel's stored one,
                        // keeping its area number, or for area 1 when nothing is stored, so the
                        // Equals check below can match the saved choice.
                        Action<PanoramicMode> AddModeToComboBox = panoramicMode =>
                        {
                            string name = LocalizationManager.Instance.LocalizationProvider.Translate(panoramicMode.NewName)
                                          ?? panoramicMode.NewName;
                            if (string.IsNullOrEmpty(name))
                                return;

                            if (panoramicMode is PanoramicModeAreaNumber)
                            {
                                if (_chDef.PanoramicMode == null)
                                {
                                    panoramicMode = new PanoramicModeAreaNumber(1);
                                }
                                else if (_chDef.PanoramicMode is PanoramicModeAreaNumber)
                                {
                                    panoramicMode = _chDef.PanoramicMode;
                                }
                            }

                            var cbi = new ComboBoxItem()
                            {
                                Content = name,
                                Tag = panoramicMode,
                            };

                            // Items.Add returns the new item's index. That index becomes
                            // SelectedIndex when the mode equals the stored one, and
                            // isModeSelected then sets CbPanoramicCamera.
                            var index = CbPanoramaMode.Items.Add(cbi);
                            if (_chDef.PanoramicMode != null && panoramicMode.Equals(_chDef.PanoramicMode))
                            {
                                CbPanoramaMode.SelectedIndex = index;
                                isModeSelected = true;
                            }
                        };

                        foreach (var panoramicMode in panoramicModes)
                            AddModeToComboBox(panoramicMode);

                        CbPanoramicCamera.IsChecked = isModeSelected;
                        SpAreaNum.Visibility = changeSupports
                            ? Visibility.Visible
                            : Visibility.Collapsed;

                        // With no choice to offer, the mode combo is hidden and the area-number
                        // row is enabled only if the channel already has a panoramic mode.
                        // Otherwise the binding on TbAreaNum is cleared before 1 is written into
                        // it, so that text is not pushed into the bound source.
                        if (!_panoramicModeChangeSupports)
                        {
                            DpPanoramaMode.Visibility = Visibility.Collapsed;
                            if (_chDef.PanoramicMode != null)
                            {
                                CbPanoramicCamera.IsChecked = true;
                                SpAreaNum.IsEnabled = true;
                            }
                            else
                            {
                                BindingOperations.ClearBinding(TbAreaNum, TextBox.TextProperty);
                                TbAreaNum.Text = 1.ToString(CultureInfo.InvariantCulture);

                                CbPanoramicCamera.IsChecked = false;
                                SpAreaNum.IsEnabled = false;
                            }
                        }
                    }
                }
                else
                {
                    // Types without panoramic support drop any stored panoramic mode.
                    _chDef.PanoramicMode = null;
                    SpPanoramicSettings.Visibility = Visibility.Collapsed;
                }

                bool isMetadataStreamAvailable = false;

                bool isIoSupports = false;
                bool isSoundOutSupports = false;
                bool isMdInDataSupports = false;

                // Scans every stream registration of the type, and a feature counts as available
                // when at least one format's SupportedStreamTypes has the matching bit. The
                // indexer throws if the type has no entry in RtfrReferences.
                foreach (var mediaStreamRegInfo in DeviceDetector.Instance.RtfrReferences[selectedDeviceTypeId].Values)
                {
                    if ((mediaStreamRegInfo.Capabilities.SupportedStreamTypes & ChannelStreamTypes.Data) != 0)
                    {
                        isMetadataStreamAvailable = true;
                    }

                    if ((mediaStreamRegInfo.Capabilities.SupportedStreamTypes & ChannelStreamTypes.CameraMD) != 0)
                    {
                        isIoSupports = true;
                    }

                    if ((mediaStreamRegInfo.Capabilities.SupportedStreamTypes & ChannelStreamTypes.CameraMD) != 0)
                    {
                        isMdInDataSupports = true;
                    }

                    if ((mediaStreamRegInfo.Capabilities.SupportedStreamTypes & ChannelStreamTypes.Sound) != 0)
                    {
                        isSoundOutSupports = true;
                    }
                }

                // Sound transmission also requires an output sound codec in the registration info.
                isSoundOutSupports = isSoundOutSupports && regInfo.SupportedOutputSoundCodec != null;

                // Each unavailable feature is cleared in both _chDef and its checkbox, and the
                // IsEnabled assignments below lock it.
                if (!isMetadataStreamAvailable)
                {
                    _chDef.IsSoundOn = false;
                    ChbIsSoundOn.IsChecked = false;
                }

                if (!isSoundOutSupports)
                {
                    _chDef.IsTransmitSoundOn = false;
                    ChbIsSoundTransmitOn.IsChecked = false;
                }

                if (!isIoSupports)
                {
                    _chDef.IsIOProcessingOn = false;
                    ChbIsIoOn.IsChecked = false;
                }

                // Camera motion detection is switched off only if it was on, and the general
                // motion detector is switched off with it.
                if (!isMdInDataSupports && _chDef.IsCamMDEnabled)
                {
                    _chDef.IsCamMDEnabled = false;
                    ChbCamMDenabled.IsChecked = false;

                    _chDef.IsMotionDetectorEnabled = false;
                    ChbMDenabled.IsChecked = false;
                }

                ChbIsSoundOn.IsEnabled = isMetadataStreamAvailable;
                ChbIsSoundTransmitOn.IsEnabled = isSoundOutSupports;
                ChbIsIoOn.IsEnabled = isIoSupports;
                ChbCamMDenabled.IsEnabled = isMdInDataSupports;

                var supportedFormats = new ObservableCollection<VideoStreamFormats>();

                // Without ONVIF device caps the formats come from the registry. A format joins the
                // main list when its stream types include MAIN, and the alternative list when they
                // include ALT.
                if (_chDef.OnvifSettings?.DeviceCaps == null)
                {
                    foreach (var fmtInfo in DeviceDetector.Instance.RtfrReferences[selectedDeviceTypeId])
                    {
                        ChannelStreamTypes supportedStreamTypes = fmtInfo.Value.Capabilities.SupportedStreamTypes;
                        if ((supportedStreamTypes & ChannelStreamTypes.MAIN) != 0)
                        {
                            _streamMainFormatsList.Add(fmtInfo.Key);
                            if (!supportedFormats.Contains(fmtInfo.Key))
                                supportedFormats.Add(fmtInfo.Key);
                        }
                        if ((supportedStreamTypes & ChannelStreamTypes.ALT) != 0)
                        {
                            _streamAltFormatsList.Add(fmtInfo.Key);
                            if (!supportedFormats.Contains(fmtInfo.Key))
                                supportedFormats.Add(fmtInfo.Key);
                        }
                    }
                }
                else
                {
                    // With ONVIF caps, each configured codec is offered for both streams in the
                    // order H.264, MJPEG, MPEG-4.
                    if (_chDef.OnvifSettings.DeviceCaps.H264Configuration != null)
                    {
                        _streamMainFormatsList.Add(VideoStreamFormats.H264);
                        _streamAltFormatsList.Add(VideoStreamFormats.H264);
                    }

                    if (_chDef.OnvifSettings.DeviceCaps.MjpegConfiguration != null)
                    {
                        _streamMainFormatsList.Add(VideoStreamFormats.JPEG);
                        _streamAltFormatsList.Add(VideoStreamFormats.JPEG);
                    }

                    if (_chDef.OnvifSettings.DeviceCaps.Mpeg4Configuration != null)
                    {
                        _streamMainFormatsList.Add(VideoStreamFormats.MPEG4);
                        _streamAltFormatsList.Add(VideoStreamFormats.MPEG4);
                    }
                }

                // Without MultiStreamSupport the stream-type panel is locked and the alternative
                // stream is switched off.
                bool canChangeStreamSettings = devCaps.HasFlag(DevType_Capabilities.MultiStreamSupport);
                WpStreamTypeSettings.IsEnabled = canChangeStreamSettings;
                if (!canChangeStreamSettings)
                {
                    ChbUseAltStream.IsChecked = false;
                }

                // When the panel is usable and tooltips were allowed on entry, the alternative
                // stream is switched on. Analysis moves to index 1 of CbAnalyseStreamTypes only if
                // no interactive search, face detector or attached analyst is configured.
                if (WpStreamTypeSettings.IsEnabled && save && ChbUseAltStream.IsChecked == false)
                {
                    ChbUseAltStream.IsChecked = true;

                    if (!_chDef.IsInteractiveSearchEnabled && !_chDef.IsFaceDetectorEnabled && !_chDef.IsAttachedAnyAnalyst()
                        && CbAnalyseStreamTypes.SelectedIndex != 1)
                    {
                        CbAnalyseStreamTypes.SelectedIndex = 1;
                    }
                }

                // Setting a different SelectedIndex raises SelectionChanged. When the index is
                // already 0 no event fires, so the handler is called directly to run the same
                // refresh.
                if (CbStreamTypes.SelectedIndex != 0)
                {
                    CbStreamTypes.SelectedIndex = 0;
                }
                else
                {
                    cbStreamTypes_SelectionChanged(null, null);
                }

                // The combo boxes are bound to the freshly filled lists before any selection is
                // made on them.
                CbStreamFormats.ItemsSource = _streamMainFormatsList;
                CbAltStreamFormats.ItemsSource = _streamAltFormatsList;

                // A stored main format that is still offered is kept. Otherwise H.264 is
                // preferred, then the first listed format, and an empty list gives Undefined with
                // no selection. For example, list [JPEG, H264] with stored MPEG4 selects H264 at
                // index 1.
                if (_chDef.MainStreamSettings.StreamFormat == VideoStreamFormats.Undefined 
                    || !_streamMainFormatsList.Contains(_chDef.MainStreamSettings.StreamFormat))
                {
                    if (_streamMainFormatsList.Count != 0)
                    {
                        if (_streamMainFormatsList.Contains(VideoStreamFormats.H264))
                        {
                            _chDef.MainStreamSettings.StreamFormat = VideoStreamFormats.H264;
                            CbStreamFormats.SelectedIndex = _streamMainFormatsList.IndexOf(VideoStreamFormats.H264);
                        }
                        else
                        {
                            _chDef.MainStreamSettings.StreamFormat = _streamMainFormatsList[0];
                            CbStreamFormats.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        _chDef.MainStreamSettings.StreamFormat = VideoStreamFormats.Undefined;
                        CbStreamFormats.SelectedIndex = -1;
                    }
                }
                else
                {
                    CbStreamFormats.SelectedValue = _chDef.MainStreamSettings.StreamFormat;
                }

                // The alternative format falls back to the first offered entry, with no H.264
                // preference, or to Undefined when the list is empty.
                if (_chDef.AlternativeStreamSettings.StreamFormat==VideoStreamFormats.Undefined
                    || !_streamAltFormatsList.Contains(_chDef.AlternativeStreamSettings.StreamFormat))
                {
                    _chDef.AlternativeStreamSettings.StreamFormat = 
                        _streamAltFormatsList.Count != 0 ? 
                            _streamAltFormatsList[0] : VideoStreamFormats.Undefined;
                }

                // For washer-capable types the button is shown, and default parameters are created
                // only when none are stored, so existing settings survive a type change.
                if (devCaps.HasFlag(DevType_Capabilities.SupportWasher))
                {
                    if (_chDef.WasherParameters == null)
                    {
                        _chDef.WasherParameters = new BewardWasherParameters();
                    }

                    BAdjustWasher.Visibility = Visibility.Visible;
                }
                else
                {
                    BAdjustWasher.Visibility = Visibility.Collapsed;
                }

                // The old option objects have their DataContext cleared before being replaced.
                // Fresh StreamVideoOptions are initialized for the main (true) and alternative
                // (false) streams with the new resolution list and the selected brand.
                if (_mainStreamOptions != null)
                {
                    _mainStreamOptions.DataContext = null;
                    _mainStreamOptions = null;
                }
                _mainStreamOptions = new StreamVideoOptions();
                _mainStreamOptions.Initialize(_chDef, true, _resolutionsList, CbDevBrandName.SelectedValue as string);

                if (_altStreamOptions != null)
                {
                    _altStreamOptions.DataContext = null;
                    _altStreamOptions = null;
                }
                _altStreamOptions = new StreamVideoOptions();
                _altStreamOptions.Initialize(_chDef, false, _resolutionsList, CbDevBrandName.SelectedValue as string);

                // Setting SelectedValue to a different value raises the combo's SelectionChanged.
                // When it already matches, the handler is called directly, so the format-dependent
                // controls refresh either way. Exceptions from these handlers are logged and do
                // not stop the rest of the method.
                try
                {
                    if (CbStreamFormats.SelectedValue == null || (VideoStreamFormats) CbStreamFormats.SelectedValue !=
                        _chDef.MainStreamSettings.StreamFormat)
                    {
                        CbStreamFormats.SelectedValue = _chDef.MainStreamSettings.StreamFormat;
                    }
                    else
                    {
                        cbStreamFormats_SelectionChanged(null, null);
                    }


                    if (CbAltStreamFormats.SelectedValue == null || (VideoStreamFormats) CbAltStreamFormats.SelectedValue !=
                        _chDef.AlternativeStreamSettings.StreamFormat)
                    {
                        CbAltStreamFormats.SelectedValue = _chDef.AlternativeStreamSettings.StreamFormat;
                    }
                    else
                    {
                        cbAltStreamFormats_SelectionChanged(null, null);
                    }
                    
                    CbAltStreamFormats.SelectedValue = _chDef.AlternativeStreamSettings.StreamFormat;
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, @"fdkldlglfgngln,ln,lfgn");
                }
                #endregion
            }
            else
            {
                // With no type selected the feature controls are simply re-enabled, and _chDef
                // keeps its previous DevTypeId.
                ChbIsPtz.IsEnabled = true;
                ChbIsSoundOn.IsEnabled = true;
                ChbIsSoundTransmitOn.IsEnabled = true;

                SpVideoServerSettings.IsEnabled = true;
                WpStreamTypeSettings.IsEnabled = true;
            }
            
            // This runs on both paths. The camera-settings button is shown only if
            // BuildDeviceParametersMap produced at least one entry.
            BuildDeviceParametersMap();
            BChangeCameraSettings.Visibility = _deviceParametersMap.Count == 0 ? Visibility.Collapsed : Visibility.Visible;

            ResetStatisticHolder();
            ClearPreview(true);

            // For a configured channel, shows the connection type registered for the current main
            // format, and for the alternative format when that stream is used. A format with no
            // registration entry makes the indexer throw, and TbAltConType is left unchanged when
            // the alternative stream is off.
            if (_chDef != null && _chDef.IsConfigured)
            {
                var connectionType = DeviceDetector.Instance.RtfrReferences[_chDef.DevTypeId]
                                                            [_chDef.MainStreamSettings.StreamFormat]
                                                            .ConnectionType;

                TbMainConType.Text = connectionType.GetDescription();

                if (_chDef.UseAlternativeStream)
                {
                    connectionType = DeviceDetector.Instance.RtfrReferences[_chDef.DevTypeId]
                                                            [_chDef.AlternativeStreamSettings.StreamFormat]
                                                            .ConnectionType;

                    TbAltConType.Text = connectionType.GetDescription();
                }
            }

            ShowStreamRotationWarningIfNecessary();

            // The tooltip permission is restored before the early return, so both paths leave it
            // as they found it.
            _allowShowImportantTooltips = save;

            if (!isSelectedNewDevType)
                return;

            // When perseCamDevType is selected the analyst plugins are forced on and locked; any
            // other type unlocks them.
            if (IsPerseCamSelected)
            {
                CbUseAnalystsPlugins.IsChecked = true;
                CbUseAnalystsPlugins.IsEnabled = false;
            }
            else
                CbUseAnalystsPlugins.IsEnabled = true;

            // Each item's StackPanel holds a CheckBox first whose Tag is an Analyst, and items of
            // any other shape are skipped. For perseCamDevType, the analyst with the GUID checked
            // below is shown, checked and locked, while all others are hidden and unchecked. For
            // other types that analyst is hidden and unchecked, and the rest are shown again with
            // their checked state kept.
            foreach (ListBoxItem item in LbAnalystList.Items)
            {
                var sp = item.Content as StackPanel;
                if (sp == null)
                    continue;

                var checkBox = sp.Children[0] as CheckBox;
                if (checkBox == null)
                    continue;

                var analyst = (Analyst)checkBox.Tag;

                if (IsPerseCamSelected)
                {
                    if (analyst.AnalystTypeInfo.GUID == Guid.Parse("19E81851-F745-4F71-AE70-1D4B7BC3900B"))
                    {
                        item.Visibility = Visibility.Visible;
                        checkBox.IsChecked = true;
                        checkBox.IsEnabled = false;
                    }
                    else
                    {
                        item.Visibility = Visibility.Collapsed;
                        checkBox.IsChecked = false;
                    }
                }
                else
                {
                    if (analyst.AnalystTypeInfo.GUID == Guid.Parse("19E81851-F745-4F71-AE70-1D4B7BC3900B"))
                    {
                        item.Visibility = Visibility.Collapsed;
                        checkBox.IsChecked = false;
                    }
                    else
                    {
                        item.Visibility = Visibility.Visible;
                    }
                }
            }

            // True when the previous type was perseCamDevType. Only in that case are the analyst
            // and motion settings it left behind cleared when another type is chosen.
            bool isCleanSettingAfterShowSettingPersee = _previousDevTypeId.Equals(perseCamDevType);

            if (IsPerseCamSelected)
            {
                // DisableSettingsForPersee applies the restrictions for this type to _chDef.
                DisableSettingsForPersee(_chDef);
            }
            else
            {
                // Switching from one type to another when neither is perseCamDevType returns here.
                if (!isCleanSettingAfterShowSettingPersee)
                    return;

                // Clears the motion detector flag and all analyst collections, then UpdateTarget
                // refreshes the bound controls from the cleared _chDef values.
                _chDef.IsMotionDetectorEnabled = false;
                _chDef.UseAnalysts = false;
                _chDef.AttachedAnalystsForEditing.Clear();
                _chDef.AnalystsSettings.Clear();
                _chDef.AttachedAnalysts.Clear();

                CbUseAnalystsPlugins.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
                GbUseAnalystsPlugins.GetBindingExpression(UIElement.VisibilityProperty).UpdateTarget();
                SepIndexMotionObject.GetBindingExpression(UIElement.VisibilityProperty).UpdateTarget();
            }

            // Records the applied type so the next selection can tell whether it is leaving
            // perseCamDevType.
            if (isSelectedNewDevType)
            {
                _previousDevTypeId = (Guid)(e.AddedItems[0] as ComboBoxItem).Tag;
            }
        }
    }
}
