/*
 * Builds the state of a dialog that resolves a conflict found when checking an archive drive. The
 * constructor formats every caption with the corrected drive name, picks a description from the
 * check result and decides which actions are offered. Each of the three commands stores a decision
 * in UserArchiveDriveConflictUserDecision and then sets DialogResult to true, so a caller can read
 * the decision once DialogResult becomes true. Only deletion asks the user to confirm first.
 */
using System.Windows.Input;
using Gardalor;
using static Gardalor.ClientServer.CheckLogicDriveRequest;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Util;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabServers {
    class ArchiveDriveConflictResolverVm : BaseViewModel {
        /// <summary>
        /// Used only by DeleteArchive, so it must be set before the delete command runs.
        /// </summary>
        [InjectableField]
        readonly IUserInteractiveService _userInteractiveService;
        /// <summary>
        /// Formatted once in the constructor, so the delete confirmation names the same drive as
        /// the captions.
        /// </summary>
        readonly string _deleteWarningText;

        public ArchiveDriveConflictResolverVm (ArchiveDriveSettings archiveDriveSettings, CheckLogicDriveAnswerResult checkLogicDriveAnswerResult) {
            string driveName = PathUtils.GetCorrectDriveName(archiveDriveSettings.DriveName);
            TitleText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveConflictResolverSubTitle, driveName);
            AppendArchiveText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveAppendToArchiveAction, driveName);
            DeleteArchiveText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveDeleteArchiveAction, driveName);
            DisableArchiveText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveCancelAction, driveName);
            _deleteWarningText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveDeleteWarningQuestion, driveName);
            // Both actions start disabled and each case enables only what fits the result. A
            // missing volume or a duplicate drive name leaves only Disable, a foreign drive id or
            // invalid archive files allow Delete, and a foreign archive allows both Append and
            // Delete.
            bool canDeleteArchive = false;
            bool canAppendArchive = false;
            switch (checkLogicDriveAnswerResult) {
                case CheckLogicDriveAnswerResult.VolumeNotFound:
                    DescriptionText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveDriveNotFound, driveName);
                    break;
                case CheckLogicDriveAnswerResult.ForeignArchiveDriveId:
                    DescriptionText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveDublicateDriveIdFound, driveName);
                    canDeleteArchive = true;
                    break;
                case CheckLogicDriveAnswerResult.DuplicateDriveName:
                    DescriptionText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveDublicateDriveLetterFound, driveName);
                    break;
                case CheckLogicDriveAnswerResult.ArchiveFilesExistAndInvalid:
                    DescriptionText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveWithStrangeArchiveFiles, driveName);
                    canDeleteArchive = true;
                    break;
                case CheckLogicDriveAnswerResult.ArchiveFilesExistAndForeign:
                    DescriptionText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveFoundForeignArchive, driveName);
                    canAppendArchive = true;
                    canDeleteArchive = true;
                    break;
                default:
                    DescriptionText = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveUnexpectedError, driveName);
                    canAppendArchive = false;
                    canDeleteArchive = false;
                    break;
            }
            // The predicates capture locals fixed in the constructor, so which commands are
            // available never changes afterwards; DisableArchiveCommand is given no predicate.
            AppendArchiveCommand = new RelayCommand(_ => AppendArchive(), _ => canAppendArchive);
            DeleteArchiveCommand = new RelayCommand(_ => DeleteArchive(), _ => canDeleteArchive);
            DisableArchiveCommand = new RelayCommand(_ => DisableArchive());
        }

        public string TitleText { get; }
        public string DescriptionText { get; }
        public string AppendArchiveText { get; }
        public string DeleteArchiveText { get; }
        public string DisableArchiveText { get; }
        public ICommand AppendArchiveCommand { get; }
        public ICommand DeleteArchiveCommand { get; }
        public ICommand DisableArchiveCommand { get; }
        /// <summary>
        /// Holds the enum's default value until one of the three actions runs.
        /// </summary>
        public ArchiveDriveConflictUserDecision UserArchiveDriveConflictUserDecision { get; set; }
        public bool? DialogResult { get { return NotifyPropertyGet(() => DialogResult); } set { NotifyPropertySet(() => DialogResult, value); } }

        void DisableArchive () {
            UserArchiveDriveConflictUserDecision = ArchiveDriveConflictUserDecision.Disable;
            // The decision is set before DialogResult, so anything reacting to the DialogResult
            // change notification already sees it.
            DialogResult = true;
        }
        void DeleteArchive () {
            // If the user declines, no decision is recorded and DialogResult stays unchanged.
            if (!_userInteractiveService.GetUserConfirmation(_deleteWarningText, null))
                return;
            UserArchiveDriveConflictUserDecision = ArchiveDriveConflictUserDecision.Delete;
            DialogResult = true;
        }
        void AppendArchive () {
            UserArchiveDriveConflictUserDecision = ArchiveDriveConflictUserDecision.Append;
            DialogResult = true;
        }
    }
}
