/*
 * Finds the nbackup executable of a Firebird installation whose folder is read from the
 * DefaultInstance value under a given HKLM key. The registry view matching the process's bitness
 * is read first, and a 64-bit process falls back to the 32-bit view when the key is missing.
 * bin\nbackup.exe is tried before nbackup.exe in the folder itself, and a FileNotFoundException
 * naming both paths is thrown when neither exists.
 */
using System;
using System.IO;
using Microsoft.Win32;

class NBackupLocator
{
    public static string FindNBackupPath(string firebirdLockUtilRegPath)
    {
        var defaultInstance = Environment.Is64BitProcess
            ? RegistryView.Registry64
            : RegistryView.Registry32;

        var dbDefaultInstance = string.Empty;

        // If the key exists in neither view, dbDefaultInstance keeps the registry path string
        // passed as the default, and both candidate paths are built from it.
        if (!InstallPathFromRegisterRetriever(
            firebirdLockUtilRegPath, defaultInstance,
            firebirdLockUtilRegPath, out dbDefaultInstance) &&
            defaultInstance == RegistryView.Registry64)
            InstallPathFromRegisterRetriever(
                firebirdLockUtilRegPath, RegistryView.Registry32,
                firebirdLockUtilRegPath, out dbDefaultInstance);

        var nBackUtl = PathToNBackUBin(dbDefaultInstance);
        var nBackUtl30 = PathToNBackUSystem30(dbDefaultInstance);

        if (File.Exists(nBackUtl))
            return nBackUtl;

        if (File.Exists(nBackUtl30))
            return nBackUtl30;

        throw new FileNotFoundException(
            "NBackup utility is not found." +
            "Search location: " + nBackUtl + "; " + nBackUtl30);
    }

    private static bool InstallPathFromRegisterRetriever(
        string firebirdLockUtilRegPath,
        RegistryView registryView,
        string defaultInstrance,
        out string installPath)
    {
        installPath = defaultInstrance;

        var views = RegistryKey.OpenBaseKey(
        RegistryHive.LocalMachine,
            registryView);

            var lockUtilRegPath = views.OpenSubKey(
            firebirdLockUtilRegPath, false);

            if (lockUtilRegPath != null)
            {
                // A true result means only that the key exists; a missing DefaultInstance value
                // still yields the default.
                installPath = ((string)lockUtilRegPath
                    .GetValue("DefaultInstance", defaultInstrance));

                return true;
            }
            return false;
    }

    private static string PathToNBackUBin(string nbakDir)
    {
        return Path.Combine(nbakDir, "bin\\nbackup.exe");
    }

    private static string PathToNBackUSystem30(string nbakDir)
    {
        return Path.Combine(nbakDir, "nbackup.exe");
    }
}
