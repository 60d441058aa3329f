using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Gardalor;
using Gardalor.GUI.Reports;

namespace Configurator
{
    /// <summary>What the loaded plug-ins offer for the analytics: the reports each one attaches.</summary>
    internal class AnalyticsManager
    {
        private readonly PluginHost _pluginHost;

        public AnalyticsManager(PluginHost pluginHost)
        {
            _pluginHost = pluginHost;
        }

        /// <summary>The analytics a loaded report is attached to.</summary>
        public List<Guid> GetAnalyticIdsWithReports()
        {
            if (_pluginHost == null)
                return new List<Guid>();

            return _pluginHost.Reports
                .Select(report => report.GetCustomAttribute<ReportAttachToPluginAttribute>())
                .Where(attribute => attribute != null)
                .Select(attribute => attribute.PluginId)
                .Distinct()
                .ToList();
        }
    }
}
