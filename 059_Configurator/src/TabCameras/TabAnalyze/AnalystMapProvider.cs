using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabCameras.TabAnalyze
{
    /// <summary>The video analyst plug-ins the program loaded (registered with its plug-in hosts).</summary>
    internal class AnalystMapProvider : IAnalystMapProvider
    {
        public List<IPluginDefinition> GetAllPluginDefinitions()
        {
            return LocalizedDependencyForAnalyticsNames.GetInstance().AnalystTypes
                .GroupBy(analystType => analystType.GUID)
                .Select(analystTypes => (IPluginDefinition)new AnalystPluginDefinition(analystTypes.First()))
                .ToList();
        }

        public Dictionary<Guid, IPluginDefinition> GetIdPluginDefinitionDictionary()
        {
            return GetAllPluginDefinitions().ToDictionary(definition => definition.Id);
        }
    }
}
