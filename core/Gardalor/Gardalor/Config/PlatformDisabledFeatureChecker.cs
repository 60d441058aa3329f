using System;
using System.Collections.Generic;
using static Gardalor.PlatformDependent.PlatformInfo;

namespace Gardalor.Config
{
    /// <summary>
    /// Tells whether the platform a server runs on leaves a feature or an analytics module out, from
    /// the platform information the server reported.
    /// </summary>
    public static class PlatformDisabledFeatureChecker
    {
        /// <summary>The analytics modules a platform flag stands for, by module id.</summary>
        private static readonly Dictionary<Guid, PlatformDisabledFeatures> AnalyticFeatures = new Dictionary<Guid, PlatformDisabledFeatures>
        {
            { new Guid("B102C212-4E53-3BA0-83A3-E761274BCBA9"), PlatformDisabledFeatures.DisablePlateRecognitionVit },
            { new Guid("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"), PlatformDisabledFeatures.DisableTracker },
            { new Guid("3FD6A594-8795-44F9-B1E1-8D53112E518C"), PlatformDisabledFeatures.DisablePeopleCounting },
            { new Guid("65051ABD-6493-4078-A187-628A1E04FCEF"), PlatformDisabledFeatures.DisableCrowdCounting },
            { new Guid("EDF48EE0-78B0-45C0-93A0-98E739996124"), PlatformDisabledFeatures.DisableHeatMap },
            { new Guid("35FC4843-AE5F-4954-8C38-B899224ED576"), PlatformDisabledFeatures.DisableQueueCounter },
            { new Guid("EDF48EE0-55B0-75C0-93A0-98E739AA6124"), PlatformDisabledFeatures.DisableAbandonedObjects },
            { new Guid("A20F7DEA-F95E-4259-854D-85A2CC3D63D2"), PlatformDisabledFeatures.DisableFishEyeLens },
            { new Guid("5E779E1C-6AC9-4561-A004-1F4B11760B31"), PlatformDisabledFeatures.DisablePlateRecognitionAutoMarshal },
            { new Guid("C1E048A3-362B-4902-B588-51EA50A4B497"), PlatformDisabledFeatures.DisableActivityMonitoring },
            { new Guid("F41B3543-2738-4D8B-9FCE-E2399A7E9220"), PlatformDisabledFeatures.DisableSmokeFireDetector },
            { new Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B"), PlatformDisabledFeatures.DisablePeopleCounter3D },
            { new Guid("AC4507D5-3F91-43B2-BD43-7832E7A984AD"), PlatformDisabledFeatures.DisableHardHatDetection },
            { new Guid("4DB4D1D7-1F67-440F-9ED2-182C78184105"), PlatformDisabledFeatures.DisableShelfFullness },
            { new Guid("74C3C7B3-21CC-440D-9AE4-8A041EADC240"), PlatformDisabledFeatures.DisableLightFaceRecognition },
            { new Guid("F5F3730A-715B-402D-A660-EAAE2832A613"), PlatformDisabledFeatures.DisableCompleteFaceRecognition },
            { new Guid("BB3B38A2-22D4-41B1-A577-32F2CF109F2B"), PlatformDisabledFeatures.DisableVisitorStatisticsFaceRecognition },
            { new Guid("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C"), PlatformDisabledFeatures.DisablePosTerminal },
        };

        /// <summary>A server that reported no platform information leaves nothing out.</summary>
        public static bool IsFeatureDisabled(PlatformDisabledFeatures feature, SecServer server)
        {
            var platformInformation = server?.PlatformInformation;
            return platformInformation != null && (platformInformation.PlatformDisabledFeatures & feature) != 0;
        }

        /// <summary>An analytics module no platform flag stands for is never left out.</summary>
        /// <summary>The outside-system plug-in (an event processor, by its id) can't run on the server's platform.</summary>
        public static bool IsExternalPluginDisabled(Guid eventProcessorId, SecServer server)
        {
            return IsAnalyticDisabled(eventProcessorId, server);
        }

        public static bool IsAnalyticDisabled(Guid analyticId, SecServer server)
        {
            return AnalyticFeatures.TryGetValue(analyticId, out PlatformDisabledFeatures feature) && IsFeatureDisabled(feature, server);
        }
    }
}
