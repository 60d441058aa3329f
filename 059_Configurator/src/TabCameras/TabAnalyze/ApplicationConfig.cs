using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;

namespace Configurator.TabCameras.TabAnalyze
{
    /// <summary>The analytics plug-ins the configurator runs with: their definitions by id.</summary>
    internal class ApplicationConfig
    {
        private readonly IAnalystMapProvider _analystMapProvider;

        public ApplicationConfig(IAnalystMapProvider analystMapProvider)
        {
            _analystMapProvider = analystMapProvider;
        }

        /// <summary>The definition of each analytics plug-in, by its id.</summary>
        public Dictionary<Guid, IPluginDefinition> AnalyticVersions => _analystMapProvider.GetIdPluginDefinitionDictionary();

        public PluginsInfo GetPluginsInfo()
        {
            return new PluginsInfo(AnalyticVersions.Keys.ToList());
        }
    }
}
