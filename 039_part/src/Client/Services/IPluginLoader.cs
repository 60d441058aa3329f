using Gardalor;

/// <summary>Loads the client's plug-ins into the client's plug-in host.</summary>
internal interface IPluginLoader
{
    PluginHost PluginHost { get; }

    void LoadPlugins();
}
