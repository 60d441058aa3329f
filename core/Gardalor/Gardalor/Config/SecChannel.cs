using System;
using System.Collections.Generic;
using Gardalor.Scenario;
using Gardalor.Schedule;

namespace Gardalor.Config
{
    /// <summary>A camera channel of the config, with the analytics modules attached to it.</summary>
    public class SecChannel : IChannelDescription
    {
        public Guid Id { get; set; }

        public SecChannel ConstructSecChannel() => this;

        public string Name { get; set; }

        /// <summary>The device model (driver) of the channel's camera; Guid.Empty when none is chosen.</summary>
        public Guid DevTypeId { get; set; }

        /// <summary>The model name of the channel's device type (from the device registry); empty for an unknown type.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DevModelName
        {
            get
            {
                Gardalor.IpDevices.Registration.DevType_RegInfo devType;
                return Gardalor.IPDevice.DevTypesManager.GetInstance().DevTypes.TryGetValue(DevTypeId, out devType) ? devType.DevTypeModelName : string.Empty;
            }
        }

        /// <summary>The settings of each stream of the camera.</summary>
        public Dictionary<StreamTypes, CameraStreamSettings> StreamsSettings { get; set; } = new Dictionary<StreamTypes, CameraStreamSettings>();

        public bool IsDisabled { get; set; }

        public string IpAndPort { get; set; }

        public string Password { get; set; }

        public List<Guid> AttachedAnalysts { get; set; } = new List<Guid>();

        /// <summary>The serialized settings of each attached analyst (see SettingsSerializer.DeserializeAnalystSettings).</summary>
        public Dictionary<Guid, byte[]> AnalystsSettings { get; set; } = new Dictionary<Guid, byte[]>();

        /// <summary>The scenario actions run on each event of the channel, by event id.</summary>
        public Dictionary<Guid, List<ScenarioAction>> EventHandlers { get; set; } = new Dictionary<Guid, List<ScenarioAction>>();

        public List<ScheduledTask> SheduledTasksList { get; set; } = new List<ScheduledTask>();

        /// <summary>The scenarios a user of the channel runs by hand.</summary>
        public List<UserScenario> UserScenarios { get; set; } = new List<UserScenario>();

        public List<Guid> AttachedEventProcessors { get; set; } = new List<Guid>();

        /// <summary>The serialized settings of each attached event processor.</summary>
        public Dictionary<Guid, byte[]> EventProcessorsSettings { get; set; } = new Dictionary<Guid, byte[]>();

        public bool MulticastEnabled { get; set; }

        /// <summary>A hash of the channel's settings, as UpdateHashString last computed it.</summary>
        public string HashString { get; set; }

        /// <summary>Computes HashString from the channel's settings (HashString itself left out).</summary>
        public void UpdateHashString()
        {
            HashString = null;
            HashString = MD5Helper.MD5Hash(Newtonsoft.Json.JsonConvert.SerializeObject(this));
        }

        public bool IsSoundOn { get; set; }

        /// <summary>Sound is sent from the client to the camera.</summary>
        public bool IsTransmitSoundOn { get; set; }

        public bool IsPTZ { get; set; }

        public bool IsFaceDetectorEnabled { get; set; }

        public bool IsInteractiveSearchEnabled { get; set; }

        /// <summary>The loud sound detector runs on the channel.</summary>
        public bool SoundDetectorEnable { get; set; }

        /// <summary>The settings of the analytics built into the camera itself.</summary>
        public Gardalor.CameraAnalytics.Settings.ChannelCameraAnalystSettings ChannelCameraAnalystSettings { get; set; } = new Gardalor.CameraAnalytics.Settings.ChannelCameraAnalystSettings();

        public Gardalor.CameraAnalytics.Settings.ChannelCameraAnalystSettings GetChannelCameraAnalystSettings()
        {
            return ChannelCameraAnalystSettings;
        }

        /// <summary>True when the analytics module with this id (a Guid string) is attached to the channel.</summary>
        public bool IsAttachedAnalyst(string analystId)
        {
            return AttachedAnalysts.Contains(new Guid(analystId));
        }

        /// <summary>True when the analytics module with this id is attached to the channel.</summary>
        public bool IsAttachedAnalyst(Guid analystId)
        {
            return AttachedAnalysts.Contains(analystId);
        }

        /// <summary>True when the event processor with this id (a Guid string) is attached to the channel.</summary>
        public bool IsEventProcessorAttached(string eventProcessorId)
        {
            return AttachedEventProcessors.Contains(new Guid(eventProcessorId));
        }

        /// <summary>The multicast group address the channel is sent to.</summary>
        public string MulticastGroup { get; set; }
    

        /// <summary>A channel has settings for each of its streams from the start.</summary>
        public SecChannel()
        {
            foreach (StreamTypes streamType in Enum.GetValues(typeof(StreamTypes)))
            {
                StreamsSettings[streamType] = new CameraStreamSettings();
            }
        }

        public string Description { get; set; }

        /// <summary>The camera's address: host, or host:port.</summary>
        public string AddressPoint { get; set; }

        public string Ip { get; set; }

        public string Login { get; set; }

        public bool IsIpv6Enabled { get; set; }

        /// <summary>The camera is reached over HTTPS/RTSPS.</summary>
        public bool IsSecureConnectionEnabled { get; set; }

        /// <summary>How the channel's device is reached.</summary>
        public Gardalor.IpDevices.ConnectionParameters ExtractConnectionParameters()
        {
            return new Gardalor.IpDevices.ConnectionParameters
            {
                Address = AddressPoint,
                Login = Login,
                Password = Password,
                IsSecureConnection = IsSecureConnectionEnabled,
                IsIpv6 = IsIpv6Enabled
            };
        }

        /// <summary>The camera is reached through the server rather than directly.</summary>
        public bool IsProxyEnabled { get; set; }

        public bool IsDoorphone { get; set; }

        public bool IsSoundRecOn { get; set; }

        public int SoundVolume { get; set; }

        public bool IsIOProcessingOn { get; set; }

        /// <summary>The camera's own motion detector is used.</summary>
        public bool IsCamMDEnabled { get; set; }

        public bool IsMotionDetectorEnabled { get; set; }

        /// <summary>The channel takes a recorder-only licence.</summary>
        public bool IsOnlyRegistratorChannel { get; set; }

        public bool IsNarrow { get; set; }

        public bool IsIndexatorEnabled { get; set; }

        /// <summary>The interactive search of versions before its plug-in: on, and its object sizes in frame fractions.</summary>
        public bool IsLegacyInteractiveSearchEnabled { get; set; }

        public float MinIxObjWidth { get; set; }

        public float MaxIxObjWidth { get; set; }

        public float MinIxObjHeight { get; set; }

        public float MaxIxObjHeight { get; set; }

        public bool IsUseDXVA { get; set; }

        public bool IsUseAlternativeDecoder { get; set; }

        public bool IsConstantReceivingStreamsEnabled { get; set; }

        public bool UseAlternativeStreams { get; set; }

        public StreamTypes AnalyseStreamType { get; set; }

        public StreamTypes ArchiveStreamType { get; set; }

        public SubStreamParameters MainStreamSettings => StreamsSettings[StreamTypes.MainStream].Parameters;

        /// <summary>How the main stream's picture is turned.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public RotationModes MainStreamRotationMode
        {
            get => StreamsSettings[StreamTypes.MainStream].RotationMode;
            set => StreamsSettings[StreamTypes.MainStream].RotationMode = value;
        }

        public SubStreamParameters AlternativeStreamSettings => StreamsSettings[StreamTypes.AlternativeStream].Parameters;

        public bool ArchiveEnabled { get; set; }

        public ChannelArchiveModes ArchiveMode { get; set; }

        public bool ArcRecTempEnabled { get; set; }

        /// <summary>Frames a second recorded to the archive while ArcRecTempEnabled.</summary>
        public int ArcRecTemp { get; set; }

        /// <summary>Seconds recorded before and after motion.</summary>
        public int ArcPreMDRecTime { get; set; }

        public int ArcPostMDRecTime { get; set; }

        public bool AllowChangeArchiveStream { get; set; }

        public WeekIntervals ArchiveSheduleWeekIntervals { get; set; }

        public List<double> ArchivePlaybackSpeeds { get; set; } = new List<double>();

        public double ArchiveMinDeepnessInDays { get; set; }

        public double ArchiveMaxDeepnessInDays { get; set; }

        public ArchiveThinningSettings ArchiveThinningSettings { get; set; } = new ArchiveThinningSettings();

        /// <summary>The camera records its own archive (SD card, DVR...).</summary>
        public bool IsUseDeviceArchive { get; set; }

        public bool DeviceArchiveSynchronization { get; set; }

        public Gardalor.Persistence.DeviceStorageType DeviceStorageType { get; set; }

        public bool SDVideoCorrectionEnabled { get; set; }

        public bool SDVideoStabilizationEnabled { get; set; }

        public MdConfigModes MdConfigMode { get; set; }

        public List<MDZoneDef> Zones { get; set; } = new List<MDZoneDef>();

        public float MinObjWidth { get; set; }

        public float MinObjHeight { get; set; }

        /// <summary>Frames a second the motion detector analyses while IsUseAnalyzeTemp.</summary>
        public int AnalyzeTemp { get; set; }

        public bool IsUseAnalyzeTemp { get; set; }

        public bool IsUseOprimizedAnalyzeTemp { get; set; }

        public bool UseOnlyIFrame { get; set; }

        public bool MotionStartEndEventEnabled { get; set; }

        public bool UseAnalysts { get; set; }

        public bool PerspectiveEnable { get; set; }

        public bool UseCustomTimeZone { get; set; }

        public string CustomTimeZoneId { get; set; }

        /// <summary>The analysts attached to the channel, as the settings editors change them.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<Guid> AttachedAnalystsForEditing => AttachedAnalysts;

        /// <summary>The camera's ports the program reaches it on, when not the device's defaults, by port key.</summary>
        public Dictionary<int, Gardalor.RealTimeFrameProviding.ExternalNetworkPortInfo> ExternalNetworkPorts { get; set; } = new Dictionary<int, Gardalor.RealTimeFrameProviding.ExternalNetworkPortInfo>();

        public void AddZone(MDZoneDef zone)
        {
            Zones.Add(zone);
        }

        public void RemoveZone(MDZoneDef zone)
        {
            Zones.Remove(zone);
        }

        public void ClearZones()
        {
            Zones.Clear();
        }

        public bool IsAttachedAnyAnalyst()
        {
            return AttachedAnalysts.Count > 0;
        }

        /// <summary>The analytics module runs on the channel.</summary>
        public bool IsAnalyticEnabled(Guid analyticId)
        {
            return AttachedAnalysts.Contains(analyticId);
        }

        public bool IsArchivingStreamMjpeg()
        {
            return StreamsSettings[ArchiveStreamType].Parameters.StreamFormat == VideoStreamFormats.MJPEG;
        }
    

        public Gardalor.Analysis.SoundAnalysis.SoundDetectorParameters SoundDetectorSettings { get; set; }

        public Gardalor.Analysis.PerspectiveInitialiseSettings PerspectiveSettings { get; set; }

        /// <summary>What a decoder of the channel's frames needs: a copy of the analysts' settings.</summary>
        public Gardalor.DecodingProviding.AdditionalDecodingInfo GetAdditionalDecodingInfo()
        {
            return new Gardalor.DecodingProviding.AdditionalDecodingInfo { AnalystsSettings = new Dictionary<Guid, byte[]>(AnalystsSettings) };
        }
    

        /// <summary>What the channel's ONVIF camera offers and the resolutions its streams use; null for other cameras.</summary>
        public Gardalor.RealTimeFrameProviding.OnvifSettings OnvifSettings { get; set; }

        public List<Gardalor.Tour.PtzTour> PTZTours { get; set; } = new List<Gardalor.Tour.PtzTour>();

        public Gardalor.RealTimeFrameProviding.PanoramicMode PanoramicMode { get; set; }

        /// <summary>The camera is one channel (ChannelNum) of a multi-channel video server.</summary>
        public bool IsMultiChannelServer { get; set; }

        public int ChannelNum { get; set; }

        /// <summary>What an outside system tells of the channel's device; the server keeps it, clients don't get it.</summary>
        public object ExternalDeviceInformation { get; set; }

        public Gardalor.RealTimeFrameProviding.WasherParameters WasherParameters { get; set; }
    }
}
