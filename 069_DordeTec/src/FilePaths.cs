using System.IO;
using Gardalor;

/// <summary>The programs the shell starts and the files it keeps.</summary>
public static class FilePaths
{
    public const string ClientExecutableName = "Client.exe";

    public const string ConfiguratorExecutableName = "Configurator.exe";

    public const string GuardianExecutableName = "Guardian.exe";

    private static int _serverInstanceNumber = -1;

    /// <summary>Left in the data folder while the shell runs in NVR mode.</summary>
    public static string NvrModeMarkerFile => Path.Combine(AppDataPaths.DataFolder, "NvrMode" + InstanceSuffix);

    /// <summary>The server instance (of a multiserver machine) the shell's files belong to.</summary>
    public static void SetServerInstanceNumber(int serverInstanceNumber)
    {
        _serverInstanceNumber = serverInstanceNumber;
    }

    private static string InstanceSuffix => _serverInstanceNumber >= 0 ? "_" + _serverInstanceNumber : string.Empty;
}
