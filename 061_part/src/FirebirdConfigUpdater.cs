/*
 * Makes sure the Firebird server configuration enables RemoteFileOpenAbility, restarting the
 * Firebird service around the edit. ApplyRemoteFileOpenSetting runs the work on a background
 * thread: it finds the Firebird install folder in the registry, locates firebird.conf there, and
 * edits it when the setting is not fully enabled or the file begins with a UTF-8 byte order mark.
 * The edit happens between stopping and restarting the service, and new content is written as
 * UTF-8 without a byte order mark. The helpers share the static _dbConfig and _serviceController
 * fields, so they only work after ApplyRemoteFileOpenSetting has set them.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32;

static class FirebirdConfigUpdater
{
    const string DbConfigName = "firebird.conf";

    /// <summary>
    /// Matches an uncommented line whose value starts with 1, allowing whitespace around the name
    /// and the equals sign.
    /// </summary>
    const string RemoteFileOpenAbilityRegExpEnable =
        @"^(\s)*RemoteFileOpenAbility(\s)*=(\s)*1";

    /// <summary>
    /// Matches the setting whether or not it is commented out with a leading #, whatever its value.
    /// </summary>
    const string RemoteFileOpenAbilityRegExpSelector =
        @"^(?:#)?(\s)*RemoteFileOpenAbility(\s)*=";

    const string RemoteFileOpenAbilityToWrite =
        "RemoteFileOpenAbility = 1";

    const string DbServiceName = "FirebirdServerDefaultInstance";

    const string DbDisplayNamePart = "Firebird";

    const string DbUninstallDisplayName = "DisplayName";

    const string DbRegDirField = "Inno Setup: App Path";

    const int RestartTmeoutMs = 30 * 1000;

    private static readonly string DbInstallRegPath32 =
        RegistryKeyHelper.GetKeyLocation(
            CommonTools.RegistryKey.
                RegistryKeyLocation.LocalMachineBase,
            CommonTools.RegistryKey.
                RegistryWowVersion.Basic32);

    private static readonly string DbInstallRegPath64 =
        RegistryKeyHelper.GetKeyLocation(
            CommonTools.RegistryKey.
                RegistryKeyLocation.LocalMachineBase,
            CommonTools.RegistryKey.
                RegistryWowVersion.Wow64Bit);

    private static ServiceController _serviceController;
    private static string _dbConfig;

    public static void ApplyRemoteFileOpenSetting()
    {
        var dbNetworkWork = new Thread(() =>
            {
                // Every failure inside the thread is logged and swallowed, so nothing propagates
                // to the caller.
                try
                {
                    var dbRegPath = GetFirebirdDbRegistryPath();
                    if (string.IsNullOrEmpty(dbRegPath))
                        return;

                    _dbConfig = Path.Combine(dbRegPath, DbConfigName);
                    if (!File.Exists(_dbConfig))
                    {
                        LogManager.GetLogger("ArchiveActions").LogInfo(
                            "DBMS configuration file: " + _dbConfig
                            + " Not Naiden!");
                        return;
                    }

                    // A byte order mark alone triggers the rewrite, because ChanheIniFile writes
                    // UTF-8 without one.
                    if (ConfigRequiresMakeTrue() || BomExistsInFile(_dbConfig))
                        MakeDbNetworkAvailabilityTrue();
                }
                catch (Exception ex)
                {
                    LogManager.Log(ex, "DbNetworkAvailabilityHelper." +
                        "ActivateDbNetworkAvailability");
                }
            });

        // Background, so the thread does not keep the process alive; if the 90-second Join times
        // out, the work keeps running and only a log entry records it.
        dbNetworkWork.IsBackground = true;
        dbNetworkWork.Start();

        if (!dbNetworkWork.Join(90 * 1000))
            LogManager.GetLogger("ArchiveActions").LogInfo("Did not wait for the " +
                                     "completion of the stream!" +
                                     "DbnetworkavaabilityHelper." +
                                     "ActiveBNetworkAvailability");
    }

    private static string[] GetDbConfLines()
    {
        using (var sr = new
                StreamReader(_dbConfig))
        {
            // Lines are split only on Environment.NewLine, so a file using other line endings
            // comes back as fewer, longer elements.
            return sr.ReadToEnd().Split(
                new[] {Environment.NewLine},
                StringSplitOptions.None);
        }
    }

   private static bool BomExistsInFile(string file)
   {
       // Only the first three of up to four bytes read are checked, against the UTF-8 mark EF BB
       // BF; a file shorter than three bytes leaves zeros and yields false.
       var bom = new byte[4];
       using (var fileStream =
           new FileStream(file,
               FileMode.Open,
               FileAccess.Read))
           fileStream.Read(bom, 0, 4);

       if (bom[0] == 0xef &&
           bom[1] == 0xbb &&
           bom[2] == 0xbf)
           return true;

       return false;
   }

   private static void MakeDbNetworkAvailabilityTrue()
    {
        LogManager.GetLogger("ArchiveActions").LogInfo(
            "It is necessary to make changes to the DBMS configuration file.");
        _serviceController =
            ServiceController.GetServices()
                .FirstOrDefault(s => s.ServiceName == DbServiceName);

        if (_serviceController == null)
        {
            LogManager.GetLogger("ArchiveActions").LogInfo(
                "I can not find the DBMS service!: " +
                DbServiceName);
            return;
        }

        // The finally block restarts the service even when stopping times out or the edit throws;
        // a failed stop skips the edit.
        try
        {
            StopBbService(RestartTmeoutMs);
            ChanheIniFile();
        }
        finally
        {
            StartBbService(RestartTmeoutMs);
        }
    }

    private static void ChanheIniFile()
    {
        var dbConfLines = GetDbConfLines();

        // With no setting line at all, commented or not, the enabled line is appended and the rest
        // of the file is left as it is.
        if (!dbConfLines.Any(line => Regex.IsMatch(line,
            RemoteFileOpenAbilityRegExpSelector)))
            {
                File.AppendAllLines(
                    _dbConfig,
                    new[] {RemoteFileOpenAbilityToWrite},
                    new UTF8Encoding(false));
                return;
            }

            // Every matching line is replaced, so "#RemoteFileOpenAbility = 0" becomes
            // "RemoteFileOpenAbility = 1", and the whole file is written back.
            for (int i = 0; i < dbConfLines.Length; i++)
                if (Regex.IsMatch(
                    dbConfLines[i],
                    RemoteFileOpenAbilityRegExpSelector))
                    dbConfLines[i] = RemoteFileOpenAbilityToWrite;

            File.WriteAllLines(
                _dbConfig,
                dbConfLines,
                new UTF8Encoding(false));
    }

    private static bool ConfigRequiresMakeTrue()
    {
        var dbConfLines = GetDbConfLines();
        // Example: a file with "#RemoteFileOpenAbility = 0" and "RemoteFileOpenAbility = 1" counts
        // 1 enabled of 2 matching, so it needs a change; a file with no such line counts 0 and 0
        // and also needs one.
        var countEnabled = dbConfLines.Count(line => Regex.IsMatch(line,
            RemoteFileOpenAbilityRegExpEnable));

        var countAny = dbConfLines.Count(line => Regex.IsMatch(line,
            RemoteFileOpenAbilityRegExpSelector));

        return countEnabled != countAny || countEnabled == 0;
    }

    private static void StartBbService(int timeOutMs)
    {
        // Start is skipped only when the service is already starting; WaitForStatus then waits up
        // to the timeout and throws if the service is not running by then.
        if (_serviceController.Status
            != ServiceControllerStatus.StartPending)
            _serviceController.Start();

        _serviceController.WaitForStatus(
                      ServiceControllerStatus.Running,
                      TimeSpan.FromMilliseconds(timeOutMs));
    }

    private static void StopBbService(int timeOutMs)
    {
        // Stop is only requested when the service is neither stopping nor stopped, and the wait
        // throws if it has not stopped within the timeout.
        if (_serviceController.Status !=
        ServiceControllerStatus.StopPending
            && _serviceController.Status !=
        ServiceControllerStatus.Stopped)
            _serviceController.Stop();

        _serviceController.WaitForStatus(
            ServiceControllerStatus.Stopped,
            TimeSpan.FromMilliseconds(timeOutMs));
    }

    private static string GetFirebirdDbRegistryPath()
    {
        var dbRegPath = GetDbRegistryPathParams(DbInstallRegPath32);

        // The second registry location is only read when the first gives nothing and the OS is
        // 64-bit.
        if (string.IsNullOrEmpty(dbRegPath)
            && Environment.Is64BitOperatingSystem)
            dbRegPath = GetDbRegistryPathParams(DbInstallRegPath64);

        return dbRegPath;
    }

    private static string GetDbRegistryPathParams(string path)
    {
        // Returns the install path of the first subkey whose DisplayName contains "Firebird"
        // (case-sensitive) and whose path value is non-empty; empty when the key is missing or
        // nothing matches.
        using (var uninstallKeyPath =
                Registry.LocalMachine.OpenSubKey(path))
        {
            if (uninstallKeyPath == null)
                return string.Empty;

            foreach (var subKeyName in
                uninstallKeyPath.GetSubKeyNames())
                using (var uninstallKey = uninstallKeyPath
                    .OpenSubKey(subKeyName))
                {
                    if (uninstallKey == null)
                        continue;
                    var displayName =
                        uninstallKey.GetValue(
                            DbUninstallDisplayName)
                        as string;

                    if (string.IsNullOrEmpty(displayName))
                        continue;

                    if (!displayName.Contains(DbDisplayNamePart))
                        continue;

                    var appPath =
                        uninstallKey.GetValue(
                            DbRegDirField)
                        as string;

                    if (string.IsNullOrEmpty(appPath))
                        continue;

                    return appPath;
                }

            return string.Empty;
        }
    }
}
