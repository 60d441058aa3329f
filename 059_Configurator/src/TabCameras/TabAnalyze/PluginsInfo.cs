using System;
using System.Collections.Generic;

namespace Configurator.TabCameras.TabAnalyze
{
    /// <summary>The analytics loaded as plug-ins (the others are built into the program).</summary>
    internal class PluginsInfo
    {
        private readonly List<Guid> _newPluginIds;

        public PluginsInfo(List<Guid> newPluginIds)
        {
            _newPluginIds = newPluginIds;
        }

        public List<Guid> GetNewPluginIds()
        {
            return _newPluginIds;
        }
    }
}
