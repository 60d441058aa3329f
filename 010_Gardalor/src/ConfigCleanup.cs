/*
 * Wipes stored configuration at startup, but only in the cloud version and only when the general
 * config sets ShouldHardRemoveConfigOnStart. It removes three config directories under the
 * application directory, then every top-level file there except those whose path contains
 * "licence.lic".
 */
using Gardalor;

/// <summary>
/// Удаляет папки и файлы конфигов при старте, если это требуется настройками.
/// </summary>
public static class ConfigCleanup
{
    public static void RemoveConfigOnStart(CHelpers commonHelpers)
    {
        var generalConfig = commonHelpers.GetGeneralConfig();
        bool shouldHardRemove = generalConfig.ShouldHardRemoveConfigOnStart;

        if (!ApplicationMode.IsCloudVersion() || !shouldHardRemove)
        {
            return;
        }

        try
        {
            Gardalor.Util.DirectoryHelper.TryDeleteDirectoryWithFiles(
                System.IO.Path.Combine(AppDataPaths.AppDirectory(), "ConfigStorageBackup"));

            Gardalor.Util.DirectoryHelper.TryDeleteDirectoryWithFiles(
                System.IO.Path.Combine(AppDataPaths.AppDirectory(), "ConfigStorage"));
            // Удаляем серверные конфиги
            Gardalor.Util.DirectoryHelper.TryDeleteDirectoryWithFiles(
                System.IO.Path.Combine(AppDataPaths.AppDirectory(), "ServerConfigs"));

            // Удаляем каждый файл. 
            string[] allFiles = System.IO.Directory.GetFiles(AppDataPaths.AppDirectory());

            foreach (var file in allFiles)
            {
                // The check is a substring match on the full path, so any file whose path contains
                // that text is kept.
                if (file.Contains("licence.lic"))
                    // Ничего не делать, если это лицензия 
                    continue;
                System.IO.File.Delete(file);
            }
        }
        catch (System.Exception e)
        {

            // Any exception stops the remaining deletions; it is only written to the console and
            // not rethrown, so startup goes on.
            System.Console.WriteLine("Error deleting config files. " + e.Message);
        }
    }

}
