using System;
using System.IO;
using Gardalor.ServerUpdate;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The clients' auto-update: the client setup packages the server offers are in
    /// {data folder}/ClientUpdate (ClientUpdateInstaller.exe, ClientUpdateInstaller_x64.exe), and the
    /// client version they install is the server's own. Updates are offered while the server settings
    /// enable the clients' auto-update.
    /// </summary>
    public static class VersionProvider
    {
        public static string SetupPackagesFolder
        {
            get { return Path.Combine(AppDataPaths.DataFolder, "ClientUpdate"); }
        }

        public static Version GetClientUpdateVersion()
        {
            return new Version(About.GetInformation().AssemblyFileVersion);
        }

        /// <summary>A client of a readable version that is not older than the one the server offers.</summary>
        public static bool IsValidClient(string clientVersion)
        {
            Version version;
            return Version.TryParse(clientVersion, out version) && version >= GetClientUpdateVersion();
        }

        /// <summary>The named setup package, or any when no name is given, is in the packages folder.</summary>
        public static bool HasSetupPackage(string packageFileName)
        {
            if (packageFileName != null)
            {
                return File.Exists(Path.Combine(SetupPackagesFolder, packageFileName));
            }
            return HasSetupPackage(UpdaterFileNames.ClientUpdateInstallerFileName) || HasSetupPackage(UpdaterFileNames.ClientUpdateX64InstallerFileName);
        }

        public static bool InstallerServerStatus()
        {
            return GlobalSettings.ServerSettings != null && GlobalSettings.ServerSettings.IsClientAutoUpdateEnabled;
        }

        public static bool IsAutoUpdateAvailable(UpdateType updateType)
        {
            return updateType.UpdateTargetType == AutoUpdateType.Client
                   && HasSetupPackage(updateType.Is64Bit ? UpdaterFileNames.ClientUpdateX64InstallerFileName : UpdaterFileNames.ClientUpdateInstallerFileName);
        }
    }
}
