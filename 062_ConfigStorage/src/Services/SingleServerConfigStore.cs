using System;
using System.IO;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Util;

/// <summary>
/// The server's own files in its data folder: its id (ServerId, made at the first start) and its
/// single-server config (ServerConfigs/SingleServerConfig.CmnConf), the config the server runs
/// with, which the config storage hands it cut to this server. Saved is raised after a save that changed
/// the config; a new revision of the same config (the storage gives each save its own) changes nothing.
/// </summary>
public class SingleServerConfigStore : IService, ISingleServerConfigReader, ISingleServerConfigStore
{
    private readonly CycledFileKeeper<SingleServerConfig> _keeper =
        new CycledFileKeeper<SingleServerConfig>(SingleServerConfigPath, Loggers.ServerLogger, true, false);

    public static string SingleServerConfigPath
    {
        get { return Path.Combine(IAppPaths.GetDataPath(), "ServerConfigs", "SingleServerConfig.CmnConf"); }
    }

    public event Action<SingleServerConfig> Saved;

    public Guid TryGetServerId()
    {
        return GetOwnSingleServerId();
    }

    /// <summary>This server's id, made at its first start (GlobalSettings.GetServerId).</summary>
    public Guid GetOwnSingleServerId()
    {
        return GlobalSettings.GetServerId();
    }

    public SingleServerConfig TryGetSingleServerConfig()
    {
        SingleServerConfig config;
        return _keeper.TryGetData(out config) ? config : null;
    }

    public void SaveSingleServerConfig(SingleServerConfig singleServerConfig)
    {
        SingleServerConfig previous = TryGetSingleServerConfig();
        _keeper.TrySaveData(singleServerConfig);
        if (previous == null || ContentOf(previous) != ContentOf(singleServerConfig))
        {
            Saved?.Invoke(singleServerConfig);
        }
    }

    /// <summary>The config's stored form without its revision.</summary>
    private static string ContentOf(SingleServerConfig singleServerConfig)
    {
        CommonConfig config = singleServerConfig.Config?.GetDeepCopy();
        if (config != null)
        {
            config.RevId = Guid.Empty;
            config.PrevRevId = Guid.Empty;
            config.RevNum = 0;
            config.TimeStamp = default(DateTime);
        }
        return ConfigDeserializer.Serialize(config);
    }
}
