/*
 * Builds the archive-location view model by merging the server's reported archive drives with the
 * saved per-drive settings into one list of drive view models, sorted by name. Drives are paired
 * with settings by drive name. Drives without settings, settings without drives, and matched pairs
 * each get their own view model. The constructor also reads two platform flags and wires a command
 * that opens the network drive editor over the same settings and drive list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Gardalor.GUI;

namespace Configurator.TabServers
{
    public class ArchiveLocationSettingsVm : BaseViewModel
    {
        [InjectableField]
        private readonly IWindowPresenter _windowPresenter;
        private readonly ServerSettings _serverSettings;
        private readonly List<ArchiveDriveInfo> _archiveDriveInfos;

        public ArchiveLocationSettingsVm(ServerCredentials credentials, SecServer secServer,
            ServerSettings serverSettings, List<ArchiveDriveInfo> archiveDriveInfos, DisabledFeaturesInfo disabledFeaturesInfo)
        {
            _serverSettings = serverSettings;
            _archiveDriveInfos = archiveDriveInfos;

            var authInfo = credentials.AuthInfo;
            var serverUrls = secServer.GetServerUrls(credentials.NetworkProtocol);

            // Drives that have no saved settings entry, matched by name.
            var nonExistsSettingsForDrives = archiveDriveInfos.Where(archiveDriveInfo =>
                _serverSettings.archiveDrivesList.All(archiveDriveSettings => archiveDriveSettings.DriveName != archiveDriveInfo.Name))
                .Select(archiveDriveInfo =>
                    new ArchiveDriveSettingsVm(archiveDriveInfo, serverUrls, serverSettings, authInfo, disabledFeaturesInfo));

            // Saved settings whose drive is not in the reported list; each still gets a view model
            // built from the settings alone.
            var nonExistsDrivesForSettings = _serverSettings.archiveDrivesList.Where(
                    archiveDriveSettings => archiveDriveInfos.All(archiveDriveInfo => archiveDriveSettings.DriveName != archiveDriveInfo.Name))
                .Select(archiveDriveSettings => new ArchiveDriveSettingsVm(archiveDriveSettings, serverUrls,
                    serverSettings, authInfo, disabledFeaturesInfo));

            // Matched pairs: for drives C, D and settings D, E, only D lands here, while C comes
            // from the first query and E from the second.
            var exsistingSettingsForDrives = _serverSettings.archiveDrivesList.Join(archiveDriveInfos,
                archiveDriveSettings => archiveDriveSettings.DriveName,
                archiveDriveInfo => archiveDriveInfo.Name,
                (archiveDriveSettings, archiveDriveInfo) =>
                    new ArchiveDriveSettingsVm(archiveDriveInfo, archiveDriveSettings,
                        serverUrls, serverSettings, authInfo, disabledFeaturesInfo));

            // The queries are deferred and only run here, when the collection copies them. The
            // result is ordered by Name, so the example gives C, D, E.
            ArchiveDriveDataSources = new ObservableCollection<ArchiveDriveSettingsVm>(
                nonExistsSettingsForDrives.Union(nonExistsDrivesForSettings).Union(exsistingSettingsForDrives)
                    .OrderBy(source => source.Name));

            IsNetworkDisksDisabled =
                PlatformDisabledFeatureChecker.IsFeatureDisabled(
                    Gardalor.PlatformDependent.PlatformInfo.PlatformDisabledFeatures.NetworkDrivesEditor, secServer);

            IsVideoAnalyticsServer = secServer.IsVideoAnalyticsServer();

            EditNetworkDriveSettingsCommand = new RelayCommand(o=>EditNetworkDriveSettings());
        }

        public ObservableCollection<ArchiveDriveSettingsVm> ArchiveDriveDataSources { get; }

        public ICommand EditNetworkDriveSettingsCommand { get; }

        public bool IsNetworkDisksDisabled { get; }

        public bool IsVideoAnalyticsServer { get; }

        public bool TryCheckLogicDrives()
        {
            // All stops at the first false, so drives after a failing one are not checked.
            return ArchiveDriveDataSources.All(archiveDriveDataSource => archiveDriveDataSource.TryCheckLogicDrive());
        }

        private void EditNetworkDriveSettings()
        {
            // Without settings or the drive list, the editor is not opened.
            if (_serverSettings == null || _archiveDriveInfos == null)
                return;
            NetworkDriveEditorVm layoutSettings = new NetworkDriveEditorVm(_serverSettings, _archiveDriveInfos);
            WindowPresenterOptions options = new WindowPresenterOptions();
            _windowPresenter.ShowOkCancel(layoutSettings, options);
        }
    }
}
