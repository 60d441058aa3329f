using System.IO;
using Gardalor;

/// <summary>Where an older version of the server kept its config and the plan images of its config storage.</summary>
internal static class MinimalisticConst
{
    public static readonly string ConfigStorageConfigFileFullName = IAppPaths.CommonConfigFilePath();

    public static string GetBlanksConfigStorageCache()
    {
        return Path.Combine(IAppPaths.GetConfigPath(), "Plans");
    }
}
