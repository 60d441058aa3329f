using System;
using System.IO;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Util;

/// <summary>
/// The server's own files in its data folder: its id (ServerConfigs/ServerId, made at the first start)
/// and its single-server config (ServerConfigs/SingleServerConfig.CmnConf), the config the server runs
/// with, which the config storage hands it cut to this server. Saved is raised after a save that changed
/// the config; a new revision of the same config (the storage gives each save its own) changes nothing.
/// </summary>
public class SingleServerConfigStore : IService, ISingleServerConfigReader, ISingleServerConfigStore
{
    private static readonly object IdSync = new object();
    private readonly CycledFileKeeper<SingleServerConfig> _keeper =
        new CycledFileKeeper<SingleServerConfig>(SingleServerConfigPath, Loggers.ServerLogger, true, false);

    public static string SingleServerConfigPath
    {
        get { return Path.Combine(IAppPaths.GetDataPath(), "ServerConfigs", "SingleServerConfig.CmnConf"); }
    }

    private static string ServerIdPath
    {
        get { return Path.Combine(IAppPaths.GetDataPath(), "ServerConfigs", "ServerId"); }
    }

    public event Action<SingleServerConfig> Saved;

    public Guid TryGetServerId()
    {
        return GetOwnSingleServerId();
    }

    public Guid GetOwnSingleServerId()
    {
        lock (IdSync)
        {
            Guid id;
            if (File.Exists(ServerIdPath) && Guid.TryParse(File.ReadAllText(ServerIdPath).Trim(), out id))
            {
                return id;
            }
            id = Guid.NewGuid();
            Directory.CreateDirectory(Path.GetDirectoryName(ServerIdPath));
            File.WriteAllText(ServerIdPath, id.ToString());
            return id;
        }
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
