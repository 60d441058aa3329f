using System;
using System.IO;
using Gardalor;

/// <summary>
/// The client's plug-in host loads the plug-in assemblies of the Plugins folder beside the program
/// (or the folder GARDALOR_PLUGINS_DIR names), once.
/// </summary>
internal class PluginLoader : IPluginLoader
{
    private bool _loaded;

    public PluginLoader()
    {
        PluginHost = new PluginHost(AppLog.Manager, new NewtonsoftJsonConverter());
    }

    public PluginHost PluginHost { get; }

    public void LoadPlugins()
    {
        if (_loaded)
        {
            return;
        }
        _loaded = true;
        string folder = Environment.GetEnvironmentVariable("GARDALOR_PLUGINS_DIR")
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
        if (Directory.Exists(folder))
        {
            PluginHost.LoadPlugins(folder);
        }
        AppLog.Info(PluginHost.Plugins.Count + " plug-ins loaded from " + folder);
    }
}
