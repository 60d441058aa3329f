using System;
using System.Collections.Generic;

namespace Configurator
{
    /// <summary>How the registry got its plug-ins: which come from outside the program (plug-in assemblies).</summary>
    internal class PluginRegistrySettings
    {
        private readonly HashSet<Guid> _externalPluginIds;

        public PluginRegistrySettings(IEnumerable<Guid> externalPluginIds)
        {
            _externalPluginIds = new HashSet<Guid>(externalPluginIds);
        }

        public HashSet<Guid> GetExternalPluginIds()
        {
            return _externalPluginIds;
        }
    }
}
