/*
 * Collects the files that make up a server update package from a directory holding the full set of
 * update files. It reads CommonInstallerMetadata.xml through CommonInstallerMetadataFileReader to
 * find the installers for the package's server type, then checks that each required file exists
 * and throws ServerUpdateException for the first one that is missing. Optional client and runtime
 * installers are added only when found.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor.FileSystem;
using Gardalor.Server;
using Gardalor.ServerUpdate;
using Gardalor.ServerUpdate.Exceptions;

namespace Configurator.ServerUpdate
{
    internal static class UpdatePackageComposer
    {
        /// <summary>
        /// The constants name the fixed files of the package; the two patterns are wildcard
        /// searches for runtime installers.
        /// </summary>
        public static readonly string UpdaterExeFileName = UpdaterNames.UpdaterName + ".exe";
        public const string NetFrameworkInstallerPattern = "ndp*.exe";
        public const string Net6DesktopRuntimeInstallerPattern = "windowsdesktop-runtime-*.exe";
        public const string CommonInstallerMetadataFileName = "CommonInstallerMetadata.xml";
        public const string UpdaterCommonFileName = "UpdaterCommon.dll";
        public static readonly string ClientUpdateInstallerFileName = $@"{UpdaterFileNames.ClientUpdateInstallerFileName}";
        public static readonly string ClientUpdateX64InstallerFileName = $@"{UpdaterFileNames.ClientUpdateX64InstallerFileName}";

        /// <summary>
        /// Result order is the installers from the metadata file, the updater, UpdaterCommon.dll,
        /// the package metadata file, then the client installer, the .NET Framework installer and
        /// the desktop runtime installer when present.
        /// </summary>
        public static IEnumerable<IFileWrapper> GetFilesForUpdatePackage(IDirectoryWrapper directoryWithFiles, bool withClientUpdate, UpdatePackageMetadata updatePackageMetadata)
        {
            var updatePackageType = updatePackageMetadata.ServerType;

            // A missing CommonInstallerMetadata.xml surfaces here as FileNotFoundException from
            // the reader, before any other check.
            var installersPaths = GetInstallerPathByServerType(directoryWithFiles, updatePackageType);

            foreach (var installerPath in installersPaths)
            {
                // Installer paths are checked through File.Exists directly rather than through the
                // directory wrapper.
                if (!File.Exists(installerPath))
                    throw new ServerUpdateException($"The required installer was not found in the folder with the full package of servers updates.'{installerPath}'.");
            }

            var updaterFile = directoryWithFiles.GetFile(UpdaterExeFileName);
            if (!updaterFile.IsExist)
                throw new ServerUpdateException($"In a folder with a full service update package, the update program was not found.'{updaterFile.FullPath}'.");

            var updaterCommonFile = directoryWithFiles.GetFile(UpdaterCommonFileName);
            if (!updaterCommonFile.IsExist)
                throw new ServerUpdateException($"The UpdaterCommon.dll file was not found in the folder with the full package of servers updates .dll.'{updaterCommonFile.FullPath}'.");

            // The metadata file is built from updatePackageMetadata and then checked like the
            // other required files.
            var packageMetadataFile = UpdatePackageMetadataFile.CreatePackageMetadataFile(directoryWithFiles, updatePackageMetadata);
            if (!packageMetadataFile.IsExist)
                throw new ServerUpdateException($"The metadata file was not found in the folder with a full package of server updates.'{packageMetadataFile.FullPath}'.");

            IFileWrapper clientUpdateInstaller = null;
            // The x64 client installer is preferred; the other installer is used only when the x64
            // one is absent, and missing both throws.
            if (withClientUpdate)
            {
                clientUpdateInstaller = directoryWithFiles.GetFile(ClientUpdateX64InstallerFileName);
                if (clientUpdateInstaller.IsExist == false)
                {
                    clientUpdateInstaller = directoryWithFiles.GetFile(ClientUpdateInstallerFileName);
                    if (clientUpdateInstaller.IsExist == false)
                        throw new ServerUpdateException(
                            $"The ClientUpdate Installer.exe was not found in the folder with the full package of servers updates.'{clientUpdateInstaller}'.");
                }
            }
            var resultPaths = new List<string>();
            resultPaths.AddRange(installersPaths);
            resultPaths.AddRange(new[]
            {
                updaterFile.FullPath,
                updaterCommonFile.FullPath,
                packageMetadataFile.FullPath
            });
            if (clientUpdateInstaller != null)
                resultPaths.Add(clientUpdateInstaller.FullPath);

            // Only the first file matching each pattern is taken, and a missing runtime installer
            // is not an error.
            var netFramework46Installer = directoryWithFiles.GetFiles(NetFrameworkInstallerPattern).FirstOrDefault();
            if (netFramework46Installer != null)
                resultPaths.Add(netFramework46Installer.FullPath);

            var net6DesktopRuntimeInstaller = directoryWithFiles.GetFiles(Net6DesktopRuntimeInstallerPattern).FirstOrDefault();
            if (net6DesktopRuntimeInstaller != null)
                resultPaths.Add(net6DesktopRuntimeInstaller.FullPath);

            // Select is lazy, so every enumeration of the result creates new FileWrapper objects.
            return resultPaths.Select(s => new FileWrapper(s));
        }

        /// <summary>
        /// Maps the relative installer names from the metadata file to full paths inside the given
        /// directory.
        /// </summary>
        private static List<string> GetInstallerPathByServerType(IDirectoryWrapper unpackedCommonInstallerFilesDir, ServerType serverType)
        {
            var metadataFile = new CommonInstallerMetadataFileReader(unpackedCommonInstallerFilesDir.GetFile(CommonInstallerMetadataFileName));
            var result = metadataFile.GetInstallerNamesForServerType(serverType)
                .Select(s => unpackedCommonInstallerFilesDir.GetFile(s).FullPath).ToList();
            return result;
        }
    }
}
