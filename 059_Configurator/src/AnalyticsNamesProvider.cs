using System;
using System.Collections.Generic;
using Configurator.TabCameras.TabAnalyze;

namespace Configurator
{
    internal static class AnalyticsNamesProvider
    {
        /// <summary>The names of the analytics the configurator's plug-ins give, by analytic id.</summary>
        public static Dictionary<Guid, string> GetClientAnalyticsNames(ConfiguratorSession session)
        {
            return AnalyticsInfoProvider.GetViewModelPairs(AppConfig.ApplicationConfig);
        }
    }
}
