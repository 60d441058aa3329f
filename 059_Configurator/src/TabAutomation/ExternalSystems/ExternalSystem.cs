using System;
using System.Reflection;
using Gardalor;
using Localization;

namespace Configurator.TabAutomation.ExternalSystems
{
    /// <summary>
    /// An outside system a camera can take events from: the class whose settings dialog the configurator
    /// shows (an IEventProcessorConfigurator, or an older EventProcessor with its own dialog) and its name.
    /// </summary>
    internal class ExternalSystem
    {
        public ExternalSystem(Type eventProcessorType)
        {
            EventProcessorType = eventProcessorType;
            var localizedName = eventProcessorType.GetCustomAttribute<PluginGUILocalizedNameAttribute>();
            Description = localizedName == null ? eventProcessorType.Name : LocalizationManager.Instance.Translate(localizedName.LocalizedNameKey);
        }

        public Type EventProcessorType { get; }

        public string Description { get; }
    }
}
