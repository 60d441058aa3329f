using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;

namespace Configurator
{
    /// <summary>
    /// The plug-ins the configurator knows, by id: the analysts and event processors of the loaded
    /// plug-in assemblies (PluginManager). All of them come from plug-in assemblies, so all are external.
    /// </summary>
    internal class PluginRegistry
    {
        private readonly PluginManager _pluginManager;

        public PluginRegistry(PluginManager pluginManager)
        {
            _pluginManager = pluginManager;
        }

        public Dictionary<Guid, PluginDefinition> Plugins
        {
            get { return _pluginManager.RegisteredPlugins.ToDictionary(plugin => plugin.Key, plugin => new PluginDefinition(plugin.Value.PluginType)); }
        }

        /// <summary>Plug-ins registered besides those of the plug-in assemblies, whose entries win over the same id in Plugins.</summary>
        public Dictionary<Guid, PluginDefinition> ExtraPlugins { get; } = new Dictionary<Guid, PluginDefinition>();

        public PluginRegistrySettings GetSettings()
        {
            return new PluginRegistrySettings(Plugins.Keys);
        }
    }
}
