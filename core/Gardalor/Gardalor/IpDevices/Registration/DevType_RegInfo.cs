using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.RealTimeFrameProviding;
using DeviceStorageType = Gardalor.Persistence.DeviceStorageType;

namespace Gardalor.IpDevices.Registration
{
    /// <summary>
    /// The registration of a device model the program can connect: its brand and model, the streams
    /// and formats it gives, what else it can do and the network ports it uses.
    /// </summary>
    public class DevType_RegInfo
    {
        public Guid Id { get; set; }

        public string DevTypeBrandName { get; set; }

        public string DevTypeModelName { get; set; }

        /// <summary>The video formats of each stream the model gives.</summary>
        public Dictionary<StreamTypes, List<VideoStreamFormats>> StreamFormats { get; set; } = new Dictionary<StreamTypes, List<VideoStreamFormats>>();

        /// <summary>The stream settings the program may set on the model, by stream and format.</summary>
        public Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>> DeviceParametersMap { get; set; } = new Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>>();

        /// <summary>The protocol each format comes over.</summary>
        public Dictionary<VideoStreamFormats, NetworkConnectionTypes> NetworkConnectionTypes { get; set; } = new Dictionary<VideoStreamFormats, NetworkConnectionTypes>();

        /// <summary>The formats (of any stream) that carry sound.</summary>
        public List<VideoStreamFormats> SoundFormats { get; set; } = new List<VideoStreamFormats>();

        public bool IsDvr { get; set; }

        public bool IsVideoServer { get; set; }

        public bool IsDoorphone { get; set; }

        /// <summary>The model numbers its channels from one.</summary>
        public bool ServerStartChannelFromOne { get; set; }

        public bool HasMotionDetection { get; set; }

        public bool HasSound { get; set; }

        public bool HasOutputSound { get; set; }

        /// <summary>The codec the model takes sound in, when it has sound output.</summary>
        public Gardalor.IpDevices.OutputSoundCodecs.OutputSoundCodec SupportedOutputSoundCodec { get; set; }

        public bool HasIo { get; set; }

        public bool HasPtz { get; set; }

        public bool HasWasher { get; set; }

        public bool HasSecureConnection { get; set; }

        /// <summary>The model has an archive of its own (SD card, DVR disk...).</summary>
        public bool HasArchive { get; set; }

        /// <summary>The model's archive can be read while it records.</summary>
        public bool HasStorageConcurrentAccess { get; set; }

        public bool HasSdVideoCorrection { get; set; }

        public bool HasSdVideoStabilization { get; set; }

        /// <summary>Only cameras (no recorders or servers) are of this model.</summary>
        public bool OnlyCameras { get; set; }

        public DeviceStorageType DeviceStorageType { get; set; }

        public double[] ArchivePlaybackSpeeds { get; set; } = new double[0];

        public PanoramicMode[] PanoramicModes { get; set; } = new PanoramicMode[0];

        public CameraBuiltInAnalystDescription[] CameraBuiltInAnalysts { get; set; } = new CameraBuiltInAnalystDescription[0];

        public List<ExternalNetworkPortDescriptor> ExternalNetworkPortDescriptors { get; set; } = new List<ExternalNetworkPortDescriptor>();

        public DevType_Capabilities Capabilities { get; set; }

        /// <summary>The frame sizes the model can send.</summary>
        public List<Resolution> Resolutions { get; set; } = new List<Resolution>();

        /// <summary>Opens the model's camera service; set by the model's driver (with IsSupportOfGetCameraServiceMethod).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public Func<ConnectionParameters, List<SubStreamParameters>, ICameraServiceProvider> CameraServiceFactory { get; set; }

        /// <summary>The model's camera service for a device reached with these parameters; null when the driver has none.</summary>
        public ICameraServiceProvider GetCameraService(ConnectionParameters connectionParameters, List<SubStreamParameters> subStreamParameters)
        {
            return CameraServiceFactory?.Invoke(connectionParameters, subStreamParameters);
        }
    }
}
