using System.IO;
using Gardalor;

/// <summary>
/// The folders the config storage keeps its files in: all under the server's data folder. The config
/// folder and its common config file are where an older version of the server kept its config, which
/// the upgrader takes over.
/// </summary>
public static class IAppPaths
{
    public static string GetDataPath()
    {
        return AppDataPaths.DataFolder;
    }

    public static string GetProgramDataDir()
    {
        return AppDataPaths.DataFolder;
    }

    public static string GetConfigPath()
    {
        return Path.Combine(GetDataPath(), "Config");
    }

    public static string CommonConfigFilePath()
    {
        return Path.Combine(GetConfigPath(), "CommonConfig.CmnConf");
    }
}
