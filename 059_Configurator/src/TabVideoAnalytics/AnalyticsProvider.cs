using System;
using System.Collections.Generic;
using System.Linq;
using Configurator.TabCameras.TabAnalyze;
using Configurator.TabCameras.TabConnection;
using Configurator.TabVideoAnalytics;

namespace Configurator.TabVideoAnalytics
{
    static class AnalyticsProvider
    {
        public static Dictionary<Guid, string> GetVideoAnalyticsNames()
        {
            var names = AnalyticsInfoProvider.GetViewModelPairs(AppConfig.ApplicationConfig);
            // These two analytics are left out of the returned names, and Remove does nothing when
            // an id is absent.
            names.Remove(new Guid("87206A47-7423-4060-B4EC-A9EFC518EA78".ToUpperInvariant()));
            names.Remove(new Guid("A20F7DEA-F95E-4259-854D-85A2CC3D63D2".ToUpperInvariant()));
            return names;
        }

        /// <summary>The analytics' places in the tree, by id: the order the program loaded them in.</summary>
        public static Dictionary<string, int> AnalyticsOrder =>
            GetVideoAnalyticsNames().Keys.Select((id, index) => new { id, index }).ToDictionary(analytic => analytic.id.ToString(), analytic => analytic.index);

        /// <summary>The analytics the program runs (loaded as plug-ins).</summary>
        public static List<Guid> GetLaunchedAnalytics()
        {
            return AppConfig.ApplicationConfig.GetPluginsInfo().GetNewPluginIds();
        }
    }
}
