using System;
using System.Collections.Generic;
using Configurator.TabCameras.TabAnalyze;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabCameras
{
    /// <summary>
    /// Knows the loaded video analysts and event processors by id: gives the name an id shows under.
    /// </summary>
    internal class AnalystConstructor
    {
        private readonly Dictionary<Guid, IPluginDefinition> _analysts = new AnalystMapProvider().GetIdPluginDefinitionDictionary();

        /// <param name="commonConfigReader">The configuration the analysts would be made for; names don't need it.</param>
        public AnalystConstructor(ICommonConfigReader commonConfigReader)
        {
        }

        public bool TryConvertToAnalystName(Guid analystId, out string analystName)
        {
            IPluginDefinition definition;
            analystName = _analysts.TryGetValue(analystId, out definition) ? definition.Name : null;
            return analystName != null;
        }

        public bool TryConvertToEventProcessorName(Guid eventProcessorId, out string eventProcessorName)
        {
            Type pluginType = PluginManager.GetInstance().FindPluginType(eventProcessorId);
            eventProcessorName = pluginType == null || _analysts.ContainsKey(eventProcessorId) ? null : new AnalystPluginDefinition(pluginType).Name;
            return eventProcessorName != null;
        }
    }
}
