/// <summary>Where the server keeps its own config files: its data folder.</summary>
internal static class ClusterCoreConfig
{
    public static string ConfigDirPath
    {
        get { return Gardalor.AppDataPaths.DataFolder; }
    }
}
