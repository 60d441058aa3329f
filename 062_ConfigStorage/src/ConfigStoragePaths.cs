/*
 * Builds the folder and file paths for config storage, its backup and the storage info, all under
 * the application data folder. The properties call IAppPaths.GetDataPath() again on each access.
 * The static readonly fields such as PlansPath are fixed once, when the type is first initialized.
 */
using System.IO;

public class ConfigStoragePaths
{
    public static readonly string StorageInfoFileName = "StorageInfo";

    public static string StorageInfoPath => Path.Combine(IAppPaths.GetDataPath(), "ServerConfigs", StorageInfoFileName);

    /// <summary>
    /// BackupPath is read once at type initialization, so a later change of the data path does not
    /// reach this field or the other readonly combined paths.
    /// </summary>
    public static readonly string BackupPlansPath = Path.Combine(BackupPath, "Plans");

    public static readonly string BackupVideowallConfigPath = Path.Combine(BackupPath, "VideowallConfig");

    public static readonly string BackupConfigFileName = "BackupConfig.CmnConf";

    public static readonly string BackupStorageStatusPath = Path.Combine(BackupPath, "StorageStatus");

    public static string BackupPath => Path.Combine(IAppPaths.GetDataPath(), "ConfigStorageBackup");

    public static readonly string ConfigStorageFolderName = "ConfigStorage";

    public static string ConfigStoragePath => Path.Combine(IAppPaths.GetDataPath(), ConfigStorageFolderName);

    public static readonly string PlansPath = Path.Combine(ConfigStoragePath, "Plans");

    public static readonly string VideowallConfigPath = Path.Combine(ConfigStoragePath, "VideowallConfig");

    public static readonly string ConfigFileName = "Config.CmnConf";

    public static readonly string StorageStatusFileName = "StorageStatus";

    public static readonly string StorageStatusPath = Path.Combine(ConfigStoragePath, StorageStatusFileName);
}
