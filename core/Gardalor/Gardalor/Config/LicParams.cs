using System;

namespace Gardalor.Config
{
    /// <summary>
    /// The parameters of a server's licence: its edition, counts and the features it leaves out.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class LicParams
    {
        /// <summary>How many channels the licence allows the module.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public int this[CountedLicElements element]
        {
            get
            {
                switch (element)
                {
                    case CountedLicElements.Sound:
                        return MaxSoundChannels;
                    case CountedLicElements.Ptz:
                        return MaxPTZChannels;
                    case CountedLicElements.FaceDetector:
                        return MaxFaceDetectorChannels;
                    case CountedLicElements.InteractiveSearch:
                        return MaxInteractiveSearchChannels;
                    case CountedLicElements.PlateRecognition:
                        return MaxPlateRecognChannels;
                    case CountedLicElements.PeopleCounter:
                        return MaxPeopleCntChannels;
                    case CountedLicElements.Tracking:
                        return MaxTrackingChannels;
                    case CountedLicElements.CrowdCounting:
                        return MaxCrowdCountingChannels;
                    case CountedLicElements.HeatMap:
                        return MaxHeatMapChannels;
                    case CountedLicElements.QueueCounter:
                        return MaxQueueCounterChannels;
                    case CountedLicElements.AbandonedObject:
                        return MaxAbandonedObjectChannels;
                    case CountedLicElements.FishEye:
                        return MaxFishEyeChannels;
                    case CountedLicElements.AutoMarshal:
                        return MaxAutoMarshalChannels;
                    case CountedLicElements.PersonalControl:
                        return MaxPersonalControlChannels;
                    case CountedLicElements.FireAndSmoke:
                        return MaxFireAndSmokeChannels;
                    case CountedLicElements.LoudSound:
                        return MaxLoudSoundChannels;
                    case CountedLicElements.PeopleCounter3D:
                        return MaxPeopleCnt3DChannels;
                    case CountedLicElements.HardHatDetection:
                        return MaxHardHatDetectionChannels;
                    case CountedLicElements.ShelfFullness:
                        return MaxShelfFullnessDetectors;
                    case CountedLicElements.LightFaceRecognition:
                        return MaxLightFaceRecognitionChannels;
                    case CountedLicElements.CompleteFaceRecognition:
                        return MaxCompleteFaceRecognitionChannels;
                    case CountedLicElements.VisitorStatisticsFaceRecognition:
                        return MaxVisitorStatisticsFaceRecognitionChannels;
                    case CountedLicElements.CameraBuiltInAnalyst:
                        return MaxCameraBuiltInAnalystChannels;
                    case CountedLicElements.PosTerminal:
                        return MaxPosTerminalChannels;
                    default:
                        return 0;
                }
            }
        }

        public SystemEditions SystemEdition { get; set; }

        public ProductEditions ProductEdition { get; set; }

        public int MaxServers { get; set; }

        /// <summary>The licence runs out (TimeLimitStringValue says when).</summary>
        public bool IsTimeLimited { get; set; }

        public string TimeLimitStringValue { get; set; }

        /// <summary>The culture name of the language the licence is for.</summary>
        public string Language { get; set; }

        public bool IsMaxClientsLimited { get; set; }

        public int MaxClients { get; set; }

        public int MaxReservedChannels { get; set; }

        public bool IsFaceRecognDatabaseLimited { get; set; }

        public int MaxFaceRecognDatabaseSize { get; set; }

        /// <summary>The server takes its licence from a network licence server.</summary>
        public bool NetworkLicense { get; set; }

        /// <summary>The server may run as a video analytics server for others.</summary>
        public bool VideoAnalystServerLicense { get; set; }

        public bool DortevikIntegration { get; set; }

        public int MaxCameras { get; set; }

        // How many channels each licensed function may run on.
        public int MaxSoundChannels { get; set; }

        public int MaxPTZChannels { get; set; }

        public int MaxFaceDetectorChannels { get; set; }

        public int MaxInteractiveSearchChannels { get; set; }

        public int MaxPlateRecognChannels { get; set; }

        public int MaxPeopleCntChannels { get; set; }

        public int MaxTrackingChannels { get; set; }

        public int MaxCrowdCountingChannels { get; set; }

        public int MaxHeatMapChannels { get; set; }

        public int MaxQueueCounterChannels { get; set; }

        public int MaxAbandonedObjectChannels { get; set; }

        public int MaxFishEyeChannels { get; set; }

        public int MaxAutoMarshalChannels { get; set; }

        public int MaxPersonalControlChannels { get; set; }

        public int MaxFireAndSmokeChannels { get; set; }

        public int MaxLoudSoundChannels { get; set; }

        public int MaxPeopleCnt3DChannels { get; set; }

        public int MaxHardHatDetectionChannels { get; set; }

        public int MaxShelfFullnessDetectors { get; set; }

        public int MaxLightFaceRecognitionChannels { get; set; }

        public int MaxCompleteFaceRecognitionChannels { get; set; }

        public int MaxVisitorStatisticsFaceRecognitionChannels { get; set; }

        public int MaxCameraBuiltInAnalystChannels { get; set; }

        public int MaxPosTerminalChannels { get; set; }

        /// <summary>How many channels of video recorders the licence allows.</summary>
        public int RegistratorChannels { get; set; }

        public bool IsVideoWallDisabled { get; set; }

        public bool IsMessengerDisabled { get; set; }

        public bool IsDuplicateArchiveDisabled { get; set; }

        public bool IsArchiveThinningDisabled { get; set; }

        public bool IsMonitoringDisabled { get; set; }

        public bool IsActiveDirectoryAuthDisabled { get; set; }

        public bool IsPriorityPtzDisabled { get; set; }

        public bool IsAlarmOnPlansDisabled { get; set; }

        public bool IsRestConfigurationDisabled { get; set; }

        public bool IsArchiveEpisodesFeatureDisabled { get; set; }

        /// <summary>The junior administrator's features (advanced PTZ, events and episodes, alarm details) are off.</summary>
        public bool IsJuniorAdminDisabled { get; set; }

        /// <summary>The features this licence leaves out.</summary>
        public DisabledFeaturesInfo GetDisabledFeaturesInfo()
        {
            return new DisabledFeaturesInfo
            {
                VideowallDisabled = IsVideoWallDisabled,
                ActionsDispatcherEnabled = !IsMessengerDisabled,
                DuplicateArchiveDisabled = IsDuplicateArchiveDisabled,
                ArchiveThinningHddDays = IsArchiveThinningDisabled,
                MonitoringDisabled = IsMonitoringDisabled,
                ActiveDirectoryDisabled = IsActiveDirectoryAuthDisabled,
                PriorityPtzDisabled = IsPriorityPtzDisabled,
                IgnoreAlarmDuringPlanDisabled = IsAlarmOnPlansDisabled,
                IsRestConfigurationDisabled = IsRestConfigurationDisabled,
                IsArchiveEpisodesDisabled = IsArchiveEpisodesFeatureDisabled,
                IsAdvancedPtzDisabled = IsJuniorAdminDisabled,
                IsEventsAndEpisodesTabDisabled = IsJuniorAdminDisabled,
                IsSignalizationDeetailsEnabled = IsJuniorAdminDisabled
            };
        }

        /// <summary>
        /// Two licences fit one system when they are of the same product and leave out the same features.
        /// </summary>
        public bool AreLicParamsCompatible(LicParams other)
        {
            return other != null && ProductEdition == other.ProductEdition
                && GetDisabledFeaturesInfo().Equals(other.GetDisabledFeaturesInfo());
        }
    }
}
