using System;
using System.Collections.Generic;

namespace Configurator.TabCameras.TabAnalyze
{
    /// <summary>The configurator as the analytics page sees it: what its edition does with the analytics.</summary>
    internal class Application
    {
        private static readonly Application _instance = new Application();

        private readonly ApplicationFeatures _features = new ApplicationFeatures();

        public static Application Instance()
        {
            return _instance;
        }

        public ApplicationFeatures Features()
        {
            return _features;
        }
    }

    /// <summary>
    /// The edition's analytics rules: the order analytics are listed in (by lower-case plug-in id,
    /// lowest first), those it doesn't offer and those that work on every frame as it comes.
    /// </summary>
    internal class ApplicationFeatures
    {
        public Dictionary<string, int> AnalyticsPriorities { get; } = new Dictionary<string, int>();

        public HashSet<Guid> UnavailableAnalytics { get; } = new HashSet<Guid>();

        public HashSet<Guid> SynchronouslyProcessedAnalytics { get; } = new HashSet<Guid>();

        public Dictionary<string, int> GetAnalyticsPriorities()
        {
            return AnalyticsPriorities;
        }

        public HashSet<Guid> GetUnavailableAnalytics()
        {
            return UnavailableAnalytics;
        }

        public HashSet<Guid> GetSynchronouslyProcessedAnalytics()
        {
            return SynchronouslyProcessedAnalytics;
        }
    }
}
