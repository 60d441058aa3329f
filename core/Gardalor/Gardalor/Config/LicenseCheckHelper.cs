using System;
using System.Collections.Generic;
using System.Linq;
using Localization;
using ChannelBalancerStrings = Localization.Strings.Configurator.ChannelBalancer;

namespace Gardalor.Config
{
    /// <summary>Reads what a licence allows and what a config uses of it.</summary>
    public static class LicenseCheckHelper
    {
        /// <summary>
        /// The licensed functions a channel can use: whether the channel uses it, the count of it in
        /// a LicParams (read and added to), and the text telling that the count is exceeded
        /// ({0} allowed, {1} used).
        /// </summary>
        private static readonly List<Tuple<Func<SecChannel, bool>, Func<LicParams, int>, Action<LicParams>, Func<string>>> Functions =
            new List<Tuple<Func<SecChannel, bool>, Func<LicParams, int>, Action<LicParams>, Func<string>>>
            {
                Function(ch => ch.IsSoundOn || ch.IsTransmitSoundOn, lic => lic.MaxSoundChannels, lic => lic.MaxSoundChannels++, () => ChannelBalancerStrings.SoundModuleLicenceExceeded),
                Function(ch => ch.IsPTZ, lic => lic.MaxPTZChannels, lic => lic.MaxPTZChannels++, () => ChannelBalancerStrings.PtzModuleLicenceExceeded),
                Function(ch => ch.IsFaceDetectorEnabled, lic => lic.MaxFaceDetectorChannels, lic => lic.MaxFaceDetectorChannels++, () => ChannelBalancerStrings.FaceDetectionModuleLicenceExceeded),
                Function(ch => ch.IsInteractiveSearchEnabled, lic => lic.MaxInteractiveSearchChannels, lic => lic.MaxInteractiveSearchChannels++, () => ChannelBalancerStrings.InteractiveSearchModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("B102C212-4E53-3BA0-83A3-E761274BCBA9"), lic => lic.MaxPlateRecognChannels, lic => lic.MaxPlateRecognChannels++, () => ChannelBalancerStrings.PlateRecognitionVitModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"), lic => lic.MaxTrackingChannels, lic => lic.MaxTrackingChannels++, () => ChannelBalancerStrings.TrackingModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("3FD6A594-8795-44F9-B1E1-8D53112E518C"), lic => lic.MaxPeopleCntChannels, lic => lic.MaxPeopleCntChannels++, () => ChannelBalancerStrings.PeopleCounterModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("65051ABD-6493-4078-A187-628A1E04FCEF"), lic => lic.MaxCrowdCountingChannels, lic => lic.MaxCrowdCountingChannels++, () => ChannelBalancerStrings.CrowdCounterModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("EDF48EE0-78B0-45C0-93A0-98E739996124"), lic => lic.MaxHeatMapChannels, lic => lic.MaxHeatMapChannels++, () => ChannelBalancerStrings.HeatMapModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("35FC4843-AE5F-4954-8C38-B899224ED576"), lic => lic.MaxQueueCounterChannels, lic => lic.MaxQueueCounterChannels++, () => ChannelBalancerStrings.QueueCounterModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("EDF48EE0-55B0-75C0-93A0-98E739AA6124"), lic => lic.MaxAbandonedObjectChannels, lic => lic.MaxAbandonedObjectChannels++, () => ChannelBalancerStrings.AbandonedObjectModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("A20F7DEA-F95E-4259-854D-85A2CC3D63D2"), lic => lic.MaxFishEyeChannels, lic => lic.MaxFishEyeChannels++, () => ChannelBalancerStrings.FishEyeModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("5E779E1C-6AC9-4561-A004-1F4B11760B31"), lic => lic.MaxAutoMarshalChannels, lic => lic.MaxAutoMarshalChannels++, () => ChannelBalancerStrings.PlateRecognitionAutoMarshalModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("C1E048A3-362B-4902-B588-51EA50A4B497"), lic => lic.MaxPersonalControlChannels, lic => lic.MaxPersonalControlChannels++, () => ChannelBalancerStrings.ActivityMonitoringModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("F41B3543-2738-4D8B-9FCE-E2399A7E9220"), lic => lic.MaxFireAndSmokeChannels, lic => lic.MaxFireAndSmokeChannels++, () => ChannelBalancerStrings.SmokeFireDetectionModuleLicenceExceeded),
                Function(ch => ch.SoundDetectorEnable, lic => lic.MaxLoudSoundChannels, lic => lic.MaxLoudSoundChannels++, () => ChannelBalancerStrings.SoundDetectionModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("19E81851-F745-4F71-AE70-1D4B7BC3900B"), lic => lic.MaxPeopleCnt3DChannels, lic => lic.MaxPeopleCnt3DChannels++, () => ChannelBalancerStrings.PeopleCounter3DModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("AC4507D5-3F91-43B2-BD43-7832E7A984AD"), lic => lic.MaxHardHatDetectionChannels, lic => lic.MaxHardHatDetectionChannels++, () => ChannelBalancerStrings.HardHatDetectionModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("4DB4D1D7-1F67-440F-9ED2-182C78184105"), lic => lic.MaxShelfFullnessDetectors, lic => lic.MaxShelfFullnessDetectors++, () => ChannelBalancerStrings.ShelfFullnessModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("74C3C7B3-21CC-440D-9AE4-8A041EADC240"), lic => lic.MaxLightFaceRecognitionChannels, lic => lic.MaxLightFaceRecognitionChannels++, () => ChannelBalancerStrings.LightFaceRecognitionModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("F5F3730A-715B-402D-A660-EAAE2832A613"), lic => lic.MaxCompleteFaceRecognitionChannels, lic => lic.MaxCompleteFaceRecognitionChannels++, () => ChannelBalancerStrings.CompleteFaceRecognitionModuleLicenceExceeded),
                Function(ch => ch.IsAttachedAnalyst("BB3B38A2-22D4-41B1-A577-32F2CF109F2B"), lic => lic.MaxVisitorStatisticsFaceRecognitionChannels, lic => lic.MaxVisitorStatisticsFaceRecognitionChannels++, () => ChannelBalancerStrings.VisitorStatisticsFaceRecognitionModuleLicenceExceeded),
                Function(ch => ch.GetChannelCameraAnalystSettings().CameraBuiltInAnalystsSettings.Any(analyst => analyst.IsAnalystEnabled), lic => lic.MaxCameraBuiltInAnalystChannels, lic => lic.MaxCameraBuiltInAnalystChannels++, () => ChannelBalancerStrings.CameraBuiltInAnalystModuleLicenceExceeded),
                Function(ch => ch.IsEventProcessorAttached("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C"), lic => lic.MaxPosTerminalChannels, lic => lic.MaxPosTerminalChannels++, () => ChannelBalancerStrings.PosTerminalModuleLicenceExceeded),
            };

        private static Tuple<Func<SecChannel, bool>, Func<LicParams, int>, Action<LicParams>, Func<string>> Function(
            Func<SecChannel, bool> isUsed, Func<LicParams, int> count, Action<LicParams> increment, Func<string> exceededText)
        {
            return Tuple.Create(isUsed, count, increment, exceededText);
        }

        /// <summary>The edition the licence is issued for.</summary>
        /// <summary>The video analytics the counted module licenses; Guid.Empty for a module that is no analytics.</summary>
        public static Guid GetLicElementAnalyticId(CountedLicElements element)
        {
            switch (element)
            {
                case CountedLicElements.FaceDetector:
                    return new Guid("57EA4B56-559B-4AB7-B8A7-80EB116BF56D");
                case CountedLicElements.InteractiveSearch:
                    return new Guid("11EA4B56-559B-4AB7-B8A7-80EB116BF56D");
                case CountedLicElements.PlateRecognition:
                    return new Guid("B102C212-4E53-3BA0-83A3-E761274BCBA9");
                case CountedLicElements.PeopleCounter:
                    return new Guid("3FD6A594-8795-44F9-B1E1-8D53112E518C");
                case CountedLicElements.Tracking:
                    return new Guid("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0");
                case CountedLicElements.CrowdCounting:
                    return new Guid("65051ABD-6493-4078-A187-628A1E04FCEF");
                case CountedLicElements.HeatMap:
                    return new Guid("EDF48EE0-78B0-45C0-93A0-98E739996124");
                case CountedLicElements.QueueCounter:
                    return new Guid("35FC4843-AE5F-4954-8C38-B899224ED576");
                case CountedLicElements.AbandonedObject:
                    return new Guid("EDF48EE0-55B0-75C0-93A0-98E739AA6124");
                case CountedLicElements.FishEye:
                    return new Guid("A20F7DEA-F95E-4259-854D-85A2CC3D63D2");
                case CountedLicElements.AutoMarshal:
                    return new Guid("5E779E1C-6AC9-4561-A004-1F4B11760B31");
                case CountedLicElements.PersonalControl:
                    return new Guid("C1E048A3-362B-4902-B588-51EA50A4B497");
                case CountedLicElements.FireAndSmoke:
                    return new Guid("F41B3543-2738-4D8B-9FCE-E2399A7E9220");
                case CountedLicElements.LoudSound:
                    return new Guid("07EA4B56-559B-4AB7-B8A7-80EB116BF56D");
                case CountedLicElements.PeopleCounter3D:
                    return new Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B");
                case CountedLicElements.HardHatDetection:
                    return new Guid("AC4507D5-3F91-43B2-BD43-7832E7A984AD");
                case CountedLicElements.ShelfFullness:
                    return new Guid("4DB4D1D7-1F67-440F-9ED2-182C78184105");
                case CountedLicElements.LightFaceRecognition:
                    return new Guid("74C3C7B3-21CC-440D-9AE4-8A041EADC240");
                case CountedLicElements.CompleteFaceRecognition:
                    return new Guid("F5F3730A-715B-402D-A660-EAAE2832A613");
                case CountedLicElements.VisitorStatisticsFaceRecognition:
                    return new Guid("BB3B38A2-22D4-41B1-A577-32F2CF109F2B");
                default:
                    return Guid.Empty;
            }
        }

        public static SystemEditions DetermineSystemEdition(LicParams licParams)
        {
            return licParams == null ? SystemEditions.Undefined : licParams.SystemEdition;
        }

        /// <summary>
        /// A licence is in force while the server's licence parameters name the edition it is for: without a
        /// key they hold nothing (no edition, no features, no channels).
        /// </summary>
        public static bool IsLicenseInForce(ILicenseParametersReader reader)
        {
            return reader != null && DetermineSystemEdition(reader.LicenseParameters) != SystemEditions.Undefined;
        }

        /// <summary>
        /// What the enabled channels bound to the server use of a licence: MaxCameras is their
        /// count, each function's count the number of them that use it.
        /// </summary>
        public static LicParams GetUsedLicParams(CommonConfig config, Guid serverId)
        {
            var used = new LicParams();
            foreach (var binding in config.ChannelsBindings.Where(binding => binding.Value.ServerId == serverId))
            {
                var channel = config.ChannelsConfig.GetChannel(binding.Key);
                if (channel == null || channel.IsDisabled)
                {
                    continue;
                }
                used.MaxCameras++;
                foreach (var function in Functions.Where(function => function.Item1(channel)))
                {
                    function.Item3(used);
                }
            }
            return used;
        }

        /// <summary>One text for each count of the server's licence that its channels exceed.</summary>
        public static List<string> GetLicErrorsForServer(LicParams licParams, CommonConfig config, Guid serverId)
        {
            var used = GetUsedLicParams(config, serverId);
            var errors = new List<string>();
            if (used.MaxCameras > licParams.MaxCameras)
            {
                errors.Add(string.Format(Strings.Configurator.GeneralEditor.ChannelsCountLimit, licParams.MaxCameras, used.MaxCameras));
            }
            foreach (var function in Functions.Where(function => function.Item2(used) > function.Item2(licParams)))
            {
                errors.Add(string.Format(function.Item4(), function.Item2(licParams), function.Item2(used)));
            }
            return errors;
        }

        public static string GetSystemEditionString(SystemEditions systemEdition)
        {
            return systemEdition.GetLocalizedDescription();
        }

        public static string GetProductEditionString(ProductEditions productEdition)
        {
            return productEdition.GetLocalizedDescription();
        }
    }
}
