using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.IPDevice;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.IpDevices.Registration;
using Gardalor.RealTimeFrameProviding;
using Configurator.TabCameras.CommonConfigLogic;
using DeviceStorageType = Gardalor.Persistence.DeviceStorageType;

namespace Configurator
{
    /// <summary>
    /// What a device model can do, from the program's device registry. An unknown model (no model
    /// chosen yet) can do nothing.
    /// </summary>
    internal class ChannelMediaDeviceInfoProvider : IDeviceInfoProvider
    {
        private readonly Dictionary<Guid, DevType_RegInfo> _devTypes;

        public ChannelMediaDeviceInfoProvider()
            : this(DevTypesManager.GetInstance())
        {
        }

        public ChannelMediaDeviceInfoProvider(DevTypesManager devTypesManager)
        {
            _devTypes = devTypesManager.DevTypes;
        }

        public bool DeviceIsDvr(Guid devTypeId) => Is(devTypeId, devType => devType.IsDvr);

        public bool DeviceIsVideoServer(Guid devTypeId) => Is(devTypeId, devType => devType.IsVideoServer);

        public bool DeviceIsDoorphone(Guid devTypeId) => Is(devTypeId, devType => devType.IsDoorphone);

        public bool IsServerStartChannelFromOne(Guid devTypeId) => Is(devTypeId, devType => devType.ServerStartChannelFromOne);

        public bool MotionDetectionIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasMotionDetection);

        public bool IsStreamSupported(Guid devTypeId, StreamTypes streamType) => GetVideoStreamFormats(devTypeId, streamType).Count > 0;

        public bool IsSoundSupported(Guid devTypeId, StreamTypes streamType, VideoStreamFormats streamFormat) =>
            Is(devTypeId, devType => devType.HasSound && devType.SoundFormats.Contains(streamFormat)) && GetVideoStreamFormats(devTypeId, streamType).Contains(streamFormat);

        public bool IoIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasIo);

        public bool PanoramicModesAreSupported(Guid devTypeId) => GetPanoramicModes(devTypeId).Length > 0;

        public bool SoundIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasSound);

        public bool OutputSoundIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasOutputSound);

        public bool WasherIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasWasher);

        public bool PtzIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasPtz);

        public bool SdVideoCorrectionIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasSdVideoCorrection);

        public bool SdVideoStabilizationIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasSdVideoStabilization);

        public bool ArchiveIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasArchive);

        public bool StorageConcurrentAccessIsSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasStorageConcurrentAccess);

        public bool OnlyCamerasAreSupported(Guid devTypeId) => Is(devTypeId, devType => devType.OnlyCameras);

        public bool IsSecureConnectionSupported(Guid devTypeId) => Is(devTypeId, devType => devType.HasSecureConnection);

        public List<VideoStreamFormats> GetVideoStreamFormats(Guid devTypeId, StreamTypes streamType)
        {
            return Find(devTypeId) != null && Find(devTypeId).StreamFormats.TryGetValue(streamType, out var formats)
                ? formats.ToList()
                : new List<VideoStreamFormats>();
        }

        public DeviceStorageType GetDeviceStorageType(Guid devTypeId) => Find(devTypeId)?.DeviceStorageType ?? DeviceStorageType.Integrated;

        public CameraBuiltInAnalystDescription[] GetCameraBuiltInAnalystDescriptions(Guid devTypeId) =>
            Find(devTypeId)?.CameraBuiltInAnalysts ?? new CameraBuiltInAnalystDescription[0];

        public string GetDeviceModelName(Guid devTypeId) => Find(devTypeId)?.DevTypeModelName ?? string.Empty;

        public string GetDeviceBrandName(Guid devTypeId) => Find(devTypeId)?.DevTypeBrandName ?? string.Empty;

        public string GetMainConnectionTypeDescription(Guid devTypeId, VideoStreamFormats streamFormat)
        {
            NetworkConnectionTypes? connectionType = TryFindNetworkConnectionType(devTypeId, streamFormat);
            return connectionType.HasValue ? connectionType.Value + " " + streamFormat : streamFormat.ToString();
        }

        public List<ExternalNetworkPortDescriptor> GetExternalNetworkPortDescriptors(Guid devTypeId) =>
            Find(devTypeId)?.ExternalNetworkPortDescriptors ?? new List<ExternalNetworkPortDescriptor>();

        public Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>> GetDeviceParametersMap(Guid devTypeId) =>
            Find(devTypeId)?.DeviceParametersMap ?? new Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>>();

        public NetworkConnectionTypes? TryFindNetworkConnectionType(Guid devTypeId, VideoStreamFormats streamFormat)
        {
            return Find(devTypeId) != null && Find(devTypeId).NetworkConnectionTypes.TryGetValue(streamFormat, out var connectionType)
                ? connectionType
                : (NetworkConnectionTypes?)null;
        }

        public PanoramicMode[] GetPanoramicModes(Guid devTypeId) => Find(devTypeId)?.PanoramicModes ?? new PanoramicMode[0];

        public Dictionary<int, ExternalNetworkPortInfo> GetExternalNetworkPorts(Guid devTypeId, IChannelConnectionSettings channelConnectionSettings)
        {
            var channelPorts = channelConnectionSettings.ExternalNetworkPorts ?? new Dictionary<int, ExternalNetworkPortInfo>();
            return GetExternalNetworkPortDescriptors(devTypeId).ToDictionary(
                descriptor => descriptor.PortKey,
                descriptor => channelPorts.TryGetValue(descriptor.PortKey, out var portInfo) && portInfo.IsExternallyDefined
                    ? portInfo
                    : new ExternalNetworkPortInfo(descriptor.DefaultPortValue, false));
        }

        public double[] GetArchivePlaybackSpeeds(Guid devTypeId) => Find(devTypeId)?.ArchivePlaybackSpeeds ?? new double[0];

        private DevType_RegInfo Find(Guid devTypeId)
        {
            return _devTypes.TryGetValue(devTypeId, out var devType) ? devType : null;
        }

        private bool Is(Guid devTypeId, Func<DevType_RegInfo, bool> capability)
        {
            var devType = Find(devTypeId);
            return devType != null && capability(devType);
        }
    }
}
