using System;
using System.IO;

namespace Gardalor
{
    /// <summary>Makes the plug-in host of a client-side program: the plug-ins of the Plugins folder beside the program.</summary>
    public class ClientPluginToolSetCreator
    {
        private readonly IMcLogMgr _logManager;
        private readonly IJsonConverter _jsonConverter;

        public ClientPluginToolSetCreator(IMcLogMgr logManager, IJsonConverter jsonConverter)
        {
            _logManager = logManager;
            _jsonConverter = jsonConverter;
        }

        public IPluginHostFactory CreatePluginHost()
        {
            var pluginHost = new PluginHost(_logManager, _jsonConverter);
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
            if (Directory.Exists(folder))
            {
                pluginHost.LoadPlugins(folder);
            }
            return pluginHost;
        }
    }
}
