using System;
using System.IO;
using Gardalor;
using Gardalor.Config;
using Newtonsoft.Json;

/// <summary>
/// The common config of the server program on this machine, read from the file it keeps in its data
/// folder (ConfigStorage/Config.CmnConf under the DataFolder app setting, "Data" beside the program by
/// default); there is none (CommonConfigNotFoundException) until the server stored one.
/// </summary>
public class LocalServerConfigReader : ICommonConfigReader, ISingleServerConfigReader
{
    private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

    public event Action ConfigOnServerChanged;

    public static string ConfigPath => Path.Combine(AppDataPaths.DataFolder, "ConfigStorage", "Config.CmnConf");

    public CommonConfig GetCommonConfig()
    {
        if (!File.Exists(ConfigPath))
            throw new CommonConfigNotFoundException();
        return JsonConvert.DeserializeObject<CommonConfig>(File.ReadAllText(ConfigPath), JsonSettings);
    }

    public Guid TryGetServerId()
    {
        string serverIdFile = Path.Combine(AppDataPaths.DataFolder, "ServerId");
        return File.Exists(serverIdFile) && Guid.TryParse(File.ReadAllText(serverIdFile).Trim(), out Guid id) ? id : Guid.Empty;
    }

    public SingleServerConfig TryGetSingleServerConfig()
    {
        try
        {
            return new SingleServerConfig { Config = GetCommonConfig() };
        }
        catch (CommonConfigNotFoundException)
        {
            return null;
        }
    }
}
