using System;

namespace Configurator
{
    /// <summary>A plug-in of the registry: its class, whose Guid is the plug-in's id.</summary>
    internal class PluginDefinition
    {
        public PluginDefinition(Type descriptor)
        {
            Descriptor = descriptor;
        }

        public Type Descriptor { get; }
    }
}
