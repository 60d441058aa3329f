using System.IO;
using Gardalor;

/// <summary>
/// Loads the server's plug-ins once, at start: the plug-in host loads the plug-in assemblies of the
/// plug-ins folder, and the video analysts and event processors they register become the server's
/// (PluginManager).
/// </summary>
public class ServerPlugins : IService, IStartable
{
    private readonly PluginHost _pluginHost;
    private readonly ServerStartSettings _settings;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("PluginHost");
    private bool _loaded;

    public ServerPlugins(PluginHost pluginHost, ServerStartSettings settings)
    {
        _pluginHost = pluginHost;
        _settings = settings;
    }

    public void Start()
    {
        lock (this)
        {
            if (_loaded)
            {
                return;
            }
            _loaded = true;
            if (!Directory.Exists(_settings.PluginsFolder))
            {
                _logger.LogInfo("No plug-ins folder " + _settings.PluginsFolder);
                return;
            }
            _pluginHost.LoadPlugins(_settings.PluginsFolder);
            PluginManager.GetInstance().Register(_pluginHost);
        }
    }

    public void Stop()
    {
    }
}
