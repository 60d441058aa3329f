using System;
using System.Collections.Generic;
using System.Linq;

namespace Configurator.TabCameras.TabAnalyze
{
    internal static class AnalyticsInfoProvider
    {
        /// <summary>The name of each analytic of the configuration, by its id.</summary>
        public static Dictionary<Guid, string> GetViewModelPairs(ApplicationConfig applicationConfig)
        {
            return applicationConfig.AnalyticVersions.ToDictionary(analytic => analytic.Key, analytic => analytic.Value.Name);
        }
    }
}
