using System;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Config;

/// <summary>
/// The shell's plug-ins: Run loads the plug-in assemblies of the Plugins folder beside the program
/// through the product's plug-in host (Gardalor.PluginHost); the channels are those of the local
/// server's config, by index.
/// </summary>
public class PluginHost : IChannelIdSource
{
    private IChannelsConfigReader _channelsConfigReader;
    private Gardalor.PluginHost _host;

    public void Construct(IServiceLocator serviceLocator)
    {
        _channelsConfigReader = serviceLocator.Resolve<IChannelsConfigReader>();
        _host = new Gardalor.PluginHost(AppLog.Manager, new NewtonsoftJsonConverter());
    }

    public void Run(AppTerminator appTerminator)
    {
        string folder = Path.Combine(AppEnvironment.GetBaseDirectory(), "Plugins");
        if (Directory.Exists(folder))
            _host.LoadPlugins(folder);
    }

    public void Release()
    {
        _host?.Plugins.Clear();
    }

    public int[] GetChannelIds()
    {
        return _channelsConfigReader.ConfigExists ? Enumerable.Range(0, _channelsConfigReader.SecChannels.Count()).ToArray() : new int[0];
    }

    public int[] GetExtraChannelIds()
    {
        return new int[0];
    }
}
