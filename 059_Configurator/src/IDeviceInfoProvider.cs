using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Config;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.IpDevices.Registration;
using Gardalor.RealTimeFrameProviding;
using Configurator.TabCameras.CommonConfigLogic;
using DeviceStorageType = Gardalor.Persistence.DeviceStorageType;

namespace Configurator
{
    /// <summary>
    /// What a device model (by its type id) can do: streams and formats, sound, I/O, PTZ, its own
    /// archive, network ports and the analysts built into it.
    /// </summary>
    internal interface IDeviceInfoProvider
    {
        bool DeviceIsDvr(Guid devTypeId);

        bool DeviceIsVideoServer(Guid devTypeId);

        bool DeviceIsDoorphone(Guid devTypeId);

        bool IsServerStartChannelFromOne(Guid devTypeId);

        bool MotionDetectionIsSupported(Guid devTypeId);

        bool IsStreamSupported(Guid devTypeId, StreamTypes streamType);

        bool IsSoundSupported(Guid devTypeId, StreamTypes streamType, VideoStreamFormats streamFormat);

        bool IoIsSupported(Guid devTypeId);

        bool PanoramicModesAreSupported(Guid devTypeId);

        bool SoundIsSupported(Guid devTypeId);

        bool OutputSoundIsSupported(Guid devTypeId);

        bool WasherIsSupported(Guid devTypeId);

        bool PtzIsSupported(Guid devTypeId);

        bool SdVideoCorrectionIsSupported(Guid devTypeId);

        bool SdVideoStabilizationIsSupported(Guid devTypeId);

        bool ArchiveIsSupported(Guid devTypeId);

        bool StorageConcurrentAccessIsSupported(Guid devTypeId);

        bool OnlyCamerasAreSupported(Guid devTypeId);

        List<VideoStreamFormats> GetVideoStreamFormats(Guid devTypeId, StreamTypes streamType);

        DeviceStorageType GetDeviceStorageType(Guid devTypeId);

        bool IsSecureConnectionSupported(Guid devTypeId);

        CameraBuiltInAnalystDescription[] GetCameraBuiltInAnalystDescriptions(Guid devTypeId);

        string GetDeviceModelName(Guid devTypeId);

        string GetDeviceBrandName(Guid devTypeId);

        string GetMainConnectionTypeDescription(Guid devTypeId, VideoStreamFormats streamFormat);

        List<ExternalNetworkPortDescriptor> GetExternalNetworkPortDescriptors(Guid devTypeId);

        Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>> GetDeviceParametersMap(Guid devTypeId);

        NetworkConnectionTypes? TryFindNetworkConnectionType(Guid devTypeId, VideoStreamFormats streamFormat);

        PanoramicMode[] GetPanoramicModes(Guid devTypeId);

        /// <summary>The channel's value of each of the model's ports: the one the user set, else the port's default.</summary>
        Dictionary<int, ExternalNetworkPortInfo> GetExternalNetworkPorts(Guid devTypeId, IChannelConnectionSettings channelConnectionSettings);

        double[] GetArchivePlaybackSpeeds(Guid devTypeId);
    }
}
