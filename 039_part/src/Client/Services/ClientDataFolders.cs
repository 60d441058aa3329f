using Gardalor;

internal class ClientDataFolders : IClientDataFolders
{
    private readonly IPluginLoader _pluginLoader;

    public ClientDataFolders(IPluginLoader pluginLoader)
    {
        _pluginLoader = pluginLoader;
    }

    public IPluginHostFactory GetImgProvFactory()
    {
        return _pluginLoader.PluginHost;
    }
}
