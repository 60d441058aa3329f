using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.FileSystem;
using Gardalor.Server;
using Gardalor.ServerUpdate;

namespace Configurator.ServerUpdate
{
    /// <summary>
    /// Makes one update package (a zip archive named "Update_{metadata}.zip") for each server type
    /// an update may go to, from the unpacked installer files, and keeps the packages ready to be
    /// sent. Packages prepared earlier are found again in the destination folder.
    /// </summary>
    internal class UpdatePacketPreparer
    {
        private readonly IDirectoryWrapper _sourceDirectory;
        private readonly IDirectoryWrapper _destinationDirectory;
        private readonly IFilesArchiver _filesArchiver;
        private readonly UpdatePackagesHolder _packagesHolder = new UpdatePackagesHolder();
        private CancellationTokenSource _cancellation;

        public UpdatePacketPreparer(IDirectoryWrapper sourceDirectory, IDirectoryWrapper destinationDirectory, IFilesArchiver filesArchiver)
        {
            _sourceDirectory = sourceDirectory;
            _destinationDirectory = destinationDirectory;
            _filesArchiver = filesArchiver;
        }

        public IMcLogger Logger { get; set; }

        /// <summary>The percentage of the packages made.</summary>
        public event Action<int> PreparingProgressChanged;

        public event Action PreparingCanceled;

        public bool IsPreparingProcessing { get; private set; }

        public bool IsPackagesReady { get; private set; }

        /// <summary>The version of the packages that are ready.</summary>
        public string PreparedPackagesVersion { get; private set; }

        /// <summary>Takes the packages left in the destination folder; true when there are any.</summary>
        public bool SearchReadyPackages()
        {
            _packagesHolder.ClearAllPackages();
            IsPackagesReady = false;
            // The wrapper's IsExist is read once; the folder may have been made since.
            if (!Directory.Exists(_destinationDirectory.FullPath))
            {
                return false;
            }
            foreach (var package in _destinationDirectory.GetFiles("Update_*.zip"))
            {
                var metadata = UpdatePackageMetadataFile.GetPackageMetadataOrNull(package);
                if (metadata == null)
                {
                    continue;
                }
                _packagesHolder.HoldPackage(package, metadata.ServerType);
                PreparedPackagesVersion = metadata.Version;
                IsPackagesReady = true;
            }
            return IsPackagesReady;
        }

        public void ClearDestinationFolder()
        {
            _packagesHolder.ClearAllPackages();
            IsPackagesReady = false;
            PreparedPackagesVersion = null;
            if (Directory.Exists(_destinationDirectory.FullPath))
            {
                _destinationDirectory.TryClear();
            }
        }

        public IFileWrapper GetPreparedPackage(ServerType serverType)
        {
            return _packagesHolder.GetPackage(serverType);
        }

        public void CancelPreparing()
        {
            _cancellation?.Cancel();
        }

        /// <summary>
        /// Makes the packages of every server type the update edition may go to from the edition
        /// installed here. Standalone installations carry the client's update too.
        /// </summary>
        public async Task PrepareAllPackagesAsync(string updateVersion, ServerEditions updateServerEdition, ServerEditions currentServerEdition)
        {
            _cancellation = new CancellationTokenSource();
            var token = _cancellation.Token;
            IsPreparingProcessing = true;
            try
            {
                ClearDestinationFolder();
                _destinationDirectory.TryCreate();
                var serverTypes = AvailableServerTypes.GetServerTypesByServerEdition(updateServerEdition, currentServerEdition);
                for (var index = 0; index < serverTypes.Count; index++)
                {
                    if (token.IsCancellationRequested)
                    {
                        ClearDestinationFolder();
                        PreparingCanceled?.Invoke();
                        return;
                    }
                    var metadata = new UpdatePackageMetadata { ServerType = serverTypes[index], Version = updateVersion };
                    var withClientUpdate = serverTypes[index].InstallationType == InstallationTypes.StandAlone;
                    var files = UpdatePackageComposer.GetFilesForUpdatePackage(_sourceDirectory, withClientUpdate, metadata)
                        .Select(file => file.FullPath).ToList();
                    var packagePath = _destinationDirectory.GetFile("Update_" + metadata + ".zip").FullPath;
                    await _filesArchiver.ZipFilesAsync(files, packagePath);
                    _packagesHolder.HoldPackage(_destinationDirectory.GetFile("Update_" + metadata + ".zip"), serverTypes[index]);
                    Logger?.LogInfo("Update package prepared: " + packagePath);
                    PreparingProgressChanged?.Invoke((index + 1) * 100 / serverTypes.Count);
                }
                PreparedPackagesVersion = updateVersion;
                IsPackagesReady = true;
            }
            finally
            {
                IsPreparingProcessing = false;
            }
        }
    }
}
