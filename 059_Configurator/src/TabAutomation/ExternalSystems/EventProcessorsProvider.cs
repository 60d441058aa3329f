/*
 * Builds the list of event-processor plugins offered for configuration, using the PluginManager
 * singleton. Entries come first from the registered event-processor configurators. Then come
 * registered plugins whose type derives from EventProcessor but whose type GUID is not a
 * configurator key, so a plugin known both ways appears once, in its configurator form.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.RealTimeFrameProviding;

// ReSharper disable once CheckNamespace
namespace Configurator.TabAutomation.ExternalSystems
{
    internal class EventProcessorsProvider : IEventProcessorsProvider
    {
        public List<ExternalSystem> GetEventProcessorConfigurators()
        {
            var pluginDefinitions = new List<ExternalSystem>();

            foreach (var item in PluginManager.GetInstance().EventProcessorConfigurators.Values)
            {
                pluginDefinitions.Add(new ExternalSystem(item));
            }

            AddOldEventProcessors(pluginDefinitions);

            return pluginDefinitions;
        }

        private static void AddOldEventProcessors(List<ExternalSystem> pluginDefinitions)
        {
            // IsSubclassOf is false for EventProcessor itself, so only derived types are taken.
            var oldPluginDefinitions = PluginManager.GetInstance().RegisteredPlugins.Values
                .Where(plugin => plugin.PluginType.IsSubclassOf(typeof(EventProcessor)));
            var newPluginDefinitions = PluginManager.GetInstance().EventProcessorConfigurators.Keys;
            foreach (var oldPluginDefinition in oldPluginDefinitions)
            {
                // For example, if a configurator is keyed by GUID G and a registered plugin type
                // also has GUID G, that plugin is skipped.
                if (!newPluginDefinitions.Contains(oldPluginDefinition.PluginType.GUID))
                {
                    pluginDefinitions.Add(new ExternalSystem(oldPluginDefinition.PluginType));
                }
            }
        }
    }
}
