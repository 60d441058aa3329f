using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using Gardalor.FileSystem;
using Gardalor.Server;

namespace Configurator.ServerUpdate
{
    /// <summary>
    /// Unpacks a common installer (a self-extracting zip archive) into the installer files folder
    /// and checks it: it must carry its description file (the server edition it installs) and an
    /// installer script (.iss, with the version), and its edition must fit the edition installed
    /// here. The outcome is raised as UpdateUnpackSuccess or UpdateUnpackError.
    /// </summary>
    internal class UpdateUnpacker
    {
        public const string DescriptionFileName = "CommonInstallerDescription.xml";

        private readonly DirectoryWrapper _installerFilesDirectory;
        private readonly ServerEditions _currentServerEdition;
        private volatile bool _cancelRequested;

        public UpdateUnpacker(string installerFilesDir, ServerEditions currentServerEdition)
        {
            _installerFilesDirectory = new DirectoryWrapper(installerFilesDir);
            _currentServerEdition = currentServerEdition;
        }

        public event Action<UpdateUnpackedEventArgs> UpdateUnpackSuccess;

        public event Action<UpdateUnpackException> UpdateUnpackError;

        /// <summary>The percentage of the archive's entries unpacked.</summary>
        public event Action<int> UpdateUnpackProgressChanged;

        public UnpackUpdatingState CurrentUpdatingState { get; private set; } = UnpackUpdatingState.Idle;

        public void Unpack(string commonInstallerFilePath)
        {
            _cancelRequested = false;
            CurrentUpdatingState = UnpackUpdatingState.Updating;
            try
            {
                _installerFilesDirectory.TryDelete();
                _installerFilesDirectory.Create();
                ExtractAll(commonInstallerFilePath);

                var description = new CommonInstallerDescriptionFileReader(_installerFilesDirectory.GetFile(DescriptionFileName));
                var issFile = _installerFilesDirectory.GetFiles("*.iss").Select(file => new IssFile(file)).FirstOrDefault();
                if (!description.IsDescriptionFileExist || issFile == null)
                {
                    throw new UpdateUnpackException(UnpackUpdatingError.IncorrectCommonInstaller);
                }

                var updateServerEdition = description.GetServerEdition();
                try
                {
                    AvailableServerTypes.GetServerTypesByServerEdition(updateServerEdition, _currentServerEdition);
                }
                catch (ArgumentOutOfRangeException exception)
                {
                    throw new UpdateUnpackException(UnpackUpdatingError.IncorrectProductType, exception);
                }

                CurrentUpdatingState = UnpackUpdatingState.Idle;
                UpdateUnpackSuccess?.Invoke(new UpdateUnpackedEventArgs(issFile.UpdatePackageVersion, updateServerEdition, _currentServerEdition));
            }
            catch (OperationCanceledException)
            {
                CurrentUpdatingState = UnpackUpdatingState.Idle;
                TryClearCommonInstallerFolder();
                UpdateUnpackError?.Invoke(new UpdateUnpackException(UnpackUpdatingError.Cancelled));
            }
            catch (UpdateUnpackException exception)
            {
                CurrentUpdatingState = UnpackUpdatingState.Idle;
                TryClearCommonInstallerFolder();
                UpdateUnpackError?.Invoke(exception);
            }
            catch (InvalidDataException exception)
            {
                CurrentUpdatingState = UnpackUpdatingState.Idle;
                TryClearCommonInstallerFolder();
                UpdateUnpackError?.Invoke(new UpdateUnpackException(UnpackUpdatingError.IncorrectCommonInstaller, exception));
            }
            catch (Exception exception)
            {
                CurrentUpdatingState = UnpackUpdatingState.Idle;
                TryClearCommonInstallerFolder();
                UpdateUnpackError?.Invoke(new UpdateUnpackException(UnpackUpdatingError.UnknownError, exception));
            }
        }

        /// <summary>Stops an unpack that is running; it ends as cancelled, its files removed.</summary>
        public void CancelUnpack()
        {
            if (CurrentUpdatingState != UnpackUpdatingState.Updating)
            {
                return;
            }
            CurrentUpdatingState = UnpackUpdatingState.Cancelling;
            _cancelRequested = true;
            while (CurrentUpdatingState == UnpackUpdatingState.Cancelling)
            {
                Thread.Sleep(50);
            }
        }

        public bool TryClearCommonInstallerFolder()
        {
            return _installerFilesDirectory.TryClear();
        }

        private void ExtractAll(string archivePath)
        {
            using (var archive = ZipFile.OpenRead(archivePath))
            {
                var entries = archive.Entries.Where(entry => !string.IsNullOrEmpty(entry.Name)).ToList();
                for (var index = 0; index < entries.Count; index++)
                {
                    if (_cancelRequested)
                    {
                        throw new OperationCanceledException();
                    }
                    var target = Path.Combine(_installerFilesDirectory.FullPath, entries[index].FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entries[index].ExtractToFile(target, true);
                    UpdateUnpackProgressChanged?.Invoke((index + 1) * 100 / entries.Count);
                }
            }
        }
    }
}
