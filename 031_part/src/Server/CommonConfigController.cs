using System;
using System.IO;
using Gardalor;
using Gardalor.Config;
using Newtonsoft.Json;

/// <summary>
/// The server's common config, kept in its data folder (ConfigStorage/Config.CmnConf, JSON) and read
/// on first use; there is none (CommonConfigNotFoundException) until a config is stored there.
/// </summary>
public class CommonConfigController : ICommonConfigController
{
    private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

    private readonly object _sync = new object();
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("CommonConfig");
    private CommonConfig _config;
    private bool _restartRequired;

    public event Action<CommonConfigChangingEventArgs> CommonConfigChanging;

    public event Action ConfigOnServerChanged;

    public static string ConfigPath
    {
        get { return Path.Combine(AppDataPaths.DataFolder, "ConfigStorage", "Config.CmnConf"); }
    }

    /// <summary>A change of the config the server takes only after a restart is waiting.</summary>
    public bool RestartRequired
    {
        get { return _restartRequired; }
    }

    public CommonConfig GetCommonConfig()
    {
        lock (_sync)
        {
            return _config ?? (_config = ReadConfig());
        }
    }

    /// <summary>Stores the config unless a CommonConfigChanging handler cancels the change.</summary>
    public void SetCommonConfig(CommonConfig commonConfig)
    {
        lock (_sync)
        {
            var arguments = new CommonConfigChangingEventArgs(_config, commonConfig);
            CommonConfigChanging?.Invoke(arguments);
            if (arguments.CancelChange)
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            File.WriteAllText(ConfigPath, JsonConvert.SerializeObject(commonConfig, Formatting.Indented, JsonSettings));
            _config = commonConfig;
        }
        ConfigOnServerChanged?.Invoke();
    }

    /// <summary>The stored config changed: it is read again.</summary>
    public void OnConfigChanged()
    {
        lock (_sync)
        {
            _config = ReadConfig();
        }
        ConfigOnServerChanged?.Invoke();
    }

    public void OnConfigChangedCritical()
    {
        _restartRequired = true;
        _logger.LogInfo("The common config changed so that the server has to restart to take it");
    }

    public void ResetChangedConfigState()
    {
        _restartRequired = false;
    }

    public void SynchronizedBlock(Action action)
    {
        lock (_sync)
        {
            action();
        }
    }

    private static CommonConfig ReadConfig()
    {
        if (!File.Exists(ConfigPath))
        {
            throw new CommonConfigNotFoundException();
        }
        return JsonConvert.DeserializeObject<CommonConfig>(File.ReadAllText(ConfigPath), JsonSettings);
    }
}
