using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace Configurator.TabAutomation.ExternalSystems
{
    internal class EventProcessorsProvider : IEventProcessorsProvider
    {
        /// <summary>
        /// Builds the list shown for a camera: every entry of the new configurator map first, then
        /// legacy plug-ins in their own order.
        /// </summary>
        public List<EventProcessorConfiguratorPlugin> GetEventProcessorConfigurators()
        {
            var pluginDefinitions = new List<EventProcessorConfiguratorPlugin>();

            foreach (var item in TalrilorEnterpriseControllerRepository.MEntControllRepInstance.EventProcessorConfiguratorMap.Values)
            {
                pluginDefinitions.Add(item);
            }

            AddOldEventProcessors(pluginDefinitions);

            return pluginDefinitions;
        }

        /// <summary>
        /// A legacy plug-in is added only when its type GUID is not a key of the new map, so a
        /// plug-in present in both appears once, as the new configurator.
        /// </summary>
        private static void AddOldEventProcessors(List<EventProcessorConfiguratorPlugin> pluginDefinitions)
        {
            var oldPluginDefinitions = TalrilorEnterpriseControllerRepository.MEntControllRepInstance.ConfigPluginTypeDefinitions.Values;
            var newPluginDefinitions = TalrilorEnterpriseControllerRepository.MEntControllRepInstance.EventProcessorConfiguratorMap.Keys;
            foreach (var oldPluginDefinition in oldPluginDefinitions)
            {
                if (!newPluginDefinitions.Contains(oldPluginDefinition.SecCoreConfigPluginType.GUID))
                {
                    pluginDefinitions.Add(oldPluginDefinition);
                }
            }
        }
    }
}
