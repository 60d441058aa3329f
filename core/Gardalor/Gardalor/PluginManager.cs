using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor
{
    /// <summary>
    /// The server's plug-ins: the video analyst and event processor classes the plug-in host collected
    /// from the loaded plug-ins, by the Guid of their class (the id a channel lists them under).
    /// </summary>
    public class PluginManager
    {
        private static readonly PluginManager Instance = new PluginManager();

        public static PluginManager GetInstance()
        {
            return Instance;
        }

        public Dictionary<Guid, RegisteredPlugin> RegisteredPlugins { get; } = new Dictionary<Guid, RegisteredPlugin>();

        /// <summary>The settings dialogs of event processors (IEventProcessorConfigurator classes), by the processor's id.</summary>
        public Dictionary<Guid, Type> EventProcessorConfigurators { get; } = new Dictionary<Guid, Type>();

        public void Register(PluginHost pluginHost)
        {
            lock (RegisteredPlugins)
            {
                foreach (Type pluginType in pluginHost.Analysts.Concat(pluginHost.EventProcessors))
                {
                    RegisteredPlugins[pluginType.GUID] = new RegisteredPlugin(pluginType);
                }

                foreach (KeyValuePair<Guid, Type> configurator in pluginHost.EventProcessorConfigurators)
                {
                    EventProcessorConfigurators[configurator.Key] = configurator.Value;
                }

                foreach (KeyValuePair<Type, Type> realization in pluginHost.InterfaceRealizations)
                {
                    InterfaceRealizations[realization.Key] = realization.Value;
                }
            }
        }

        /// <summary>The classes the loaded modules registered for interfaces (IInternalPluginHost.RegisterInterfaceRealization).</summary>
        public Dictionary<Type, Type> InterfaceRealizations { get; } = new Dictionary<Type, Type>();

        /// <summary>A new object of the class registered for the interface, or null when none is.</summary>
        public T CreateRealization<T>() where T : class
        {
            Type realizationType;
            lock (RegisteredPlugins)
            {
                if (!InterfaceRealizations.TryGetValue(typeof(T), out realizationType))
                {
                    return null;
                }
            }

            return (T)Activator.CreateInstance(realizationType);
        }

        /// <summary>The loaded class of that id, or null.</summary>
        public Type FindPluginType(Guid pluginId)
        {
            lock (RegisteredPlugins)
            {
                RegisteredPlugin plugin;
                return RegisteredPlugins.TryGetValue(pluginId, out plugin) ? plugin.PluginType : null;
            }
        }
    }
}
