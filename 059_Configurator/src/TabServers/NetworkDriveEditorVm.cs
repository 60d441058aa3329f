using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.GuiEngine;
using Localization;

namespace Configurator.TabServers
{
    /// <summary>
    /// Edits the network drives the server mounts (by drive letter); a letter the server already has
    /// as a drive of its own can't be added. OK writes the list into the server settings.
    /// </summary>
    [View(typeof(NetworkDriveEditorWnd))]
    internal class NetworkDriveEditorVm : ViewModelWithOkCancelOptions
    {
        private readonly ServerSettings _serverSettings;
        private readonly List<ArchiveDriveInfo> _archiveDriveInfos;

        public NetworkDriveEditorVm(ServerSettings serverSettings, List<ArchiveDriveInfo> archiveDriveInfos)
            : base(Strings.Configurator.ServerSettingsEditor.NetworkDrives)
        {
            _serverSettings = serverSettings;
            _archiveDriveInfos = archiveDriveInfos;
            DriveLetters = new ObservableCollection<string>(serverSettings.networkDrives.Select(drive => drive.DriveLetter));
            AddDriveCommand = new RelayCommand(parameter => AddDrive());
            RemoveDriveCommand = new RelayCommand(parameter => DriveLetters.Remove(SelectedDriveLetter));
        }

        public ObservableCollection<string> DriveLetters { get; }

        public string SelectedDriveLetter
        {
            get => NotifyPropertyGet(() => SelectedDriveLetter);
            set => NotifyPropertySet(() => SelectedDriveLetter, value);
        }

        public string NewDriveLetter
        {
            get => NotifyPropertyGet(() => NewDriveLetter);
            set => NotifyPropertySet(() => NewDriveLetter, value);
        }

        public ICommand AddDriveCommand { get; }

        public ICommand RemoveDriveCommand { get; }

        /// <summary>Adds the typed letter unless it is empty, already listed or a drive the server has.</summary>
        public bool AddDrive()
        {
            var driveLetter = NewDriveLetter?.Trim();
            if (string.IsNullOrEmpty(driveLetter) || DriveLetters.Contains(driveLetter)
                || _archiveDriveInfos.Any(drive => drive.Name == driveLetter))
            {
                return false;
            }
            DriveLetters.Add(driveLetter);
            NewDriveLetter = string.Empty;
            return true;
        }

        protected override Task<bool> TryProcessOkAsync()
        {
            _serverSettings.networkDrives = DriveLetters.Select(letter => new NetworkDriveSettings { DriveLetter = letter }).ToList();
            return Task.FromResult(true);
        }
    }
}
