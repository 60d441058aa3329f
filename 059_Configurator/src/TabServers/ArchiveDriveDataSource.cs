/*
 * Holds the editable settings of one archive drive for binding and maps them to a single archive
 * mode. Four flags (EnabledArchive, EmergencyDrive, EnableDatabaseOnDrive, DuplicateDrive) store
 * the state; SelectedArchiveMode derives a mode from them and, when set, rewrites all four, asking
 * the user first for some modes on a network drive. Gigabyte properties convert to and from the
 * stored megabyte fields. PropertyChanged is raised only from the EnableDatabaseOnDrive setter and
 * the SelectedArchiveMode setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Gardalor.Config;
using Gardalor.Util;
using GUISDK.Themes;
using Localization.Strings;

namespace Configurator.TabServers
{
    internal class ArchiveDriveDataSource : INotifyPropertyChanged
    {
        /// <summary>
        /// Read in the constructor to decide whether Duplicate is offered, so it must not be null.
        /// </summary>
        private readonly FeatureDisableInfo _disabledFeaturesInfo;
        /// <summary>
        /// Used only by the SelectedArchiveMode setter to ask for confirmation.
        /// </summary>
        private readonly GUISDK.IUserInteractiveService _userInteractiveService;

        private string name;
        private ArchiveDriveStatus driveStatus;
        private bool isFilled;
        private Guid driveId;
        private bool _enabledArchive;
        private int _totalSizeMb;
        private int _freeSpaceMb;
        private bool isPathChangeable;
        private int _minDriveFreeSpaceMb;
        private bool isMaxArchiveSizeInDaysChangeable;
        private int maxArchiveSizeInDays;
        private int _maxArchiveSizeMb;
        private int dataFileSize;
        private DriveType driveType;
        private bool _emergencyDrive;
        private bool _enableDatabaseOnDrive;
        private bool _duplicateDrive;
        /// <summary>
        /// Starts as the path from ArchivePathHelper at construction; the ArchivePath setter can
        /// replace it.
        /// </summary>
        private string archivePath = ArchivePathHelper.GetArchivePathStr();

        public ArchiveDriveDataSource(FeatureDisableInfo disabledFeaturesInfo, GUISDK.IUserInteractiveService userInteractiveService)
        {
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _userInteractiveService = userInteractiveService;

            // Display strings for the mode picker; the Duplicate entry is appended last and only
            // when duplicate archives are not disabled, so the list holds six or seven entries.
            DriveArchiveModesS = new List<string>
            {
                Localization.Strings.Configurator.ServerSettingsEditor.ArchiveOptionsExpander.NotUsed,
                Localization.Strings.Configurator.ServerSettingsEditor.ArchiveOptionsExpander.ArchiveAndDb,
                Localization.Strings.Configurator.ServerSettingsEditor.ArchiveOptionsExpander.ArchiveOnly,
                Localization.Strings.Configurator.ServerSettingsEditor.ArchiveOptionsExpander.Emergency,
                Localization.Strings.Configurator.ServerSettingsEditor.ArchiveOptionsExpander.EmergencyAndDb,
                Localization.Strings.Configurator.ServerSettingsEditor.ArchiveOptionsExpander.DbOnly,
            };

            if (!_disabledFeaturesInfo.DuplicateArchivesDisabled)
            {
                DriveArchiveModesS.Add(Localization.Strings.Configurator.ServerSettingsEditor.ArchiveOptionsExpander.Duplicate);
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ArchiveDriveStatus DriveStatus
        {
            get { return driveStatus; }
            set { driveStatus = value; }
        }

        public bool IsFilled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }

        /// <summary>
        /// Null when the archive is off or the status is Ok; orange for any other status of an
        /// enabled archive.
        /// </summary>
        public Brush DriveStatusColor
        {
            get
            {
                if (!EnabledArchive)
                    return null;
                return DriveStatus == ArchiveDriveStatus.Ok ? null : GUISDK.Themes.StyleDictionary.OrangeBrush;
            }
        }

        /// <summary>
        /// Null when the archive is disabled. For Ok, text appears only as the network database
        /// warning; each listed problem status formats its message with the corrected drive name,
        /// and any other status gives null.
        /// </summary>
        public string DriveStatusText
        {
            get
            {
                if (!EnabledArchive) return null;

                switch (driveStatus)
                {
                    case ArchiveDriveStatus.Ok:
                        return CheckDatabaseWarning() ? string.Format(Localization.Strings.Configurator.ServerSettingsEditor.DatabaseOnNetworkDriveWarning, PathUtils.GetCorrectDriveName(Name)) : null;
                    case ArchiveDriveStatus.DriveBlockedOrCorrupted:
                        return string.Format(Localization.Strings.Configurator.ServerSettingsEditor.DriveConfFilesBlockedOrCorrupted, PathUtils.GetCorrectDriveName(Name));
                    case ArchiveDriveStatus.DriveConfFolderMissed:
                        return string.Format(Localization.Strings.Configurator.ServerSettingsEditor.DriveConfFilesNotExists, PathUtils.GetCorrectDriveName(Name));
                    case ArchiveDriveStatus.ArchiveAndCatalogNotMatch:
                        return string.Format(Localization.Strings.Configurator.ServerSettingsEditor.DriveConfFilesNotMatch, PathUtils.GetCorrectDriveName(Name));
                    case ArchiveDriveStatus.DriveNotExists:
                        return string.Format(Localization.Strings.Configurator.ServerSettingsEditor.DriveNotExists, PathUtils.GetCorrectDriveName(Name));
                    case ArchiveDriveStatus.DublicateDriveId:
                        return string.Format(Localization.Strings.Configurator.ServerSettingsEditor.DublicateDriveId, PathUtils.GetCorrectDriveName(Name));
                    case ArchiveDriveStatus.DublicateDriveName:
                        return string.Format(Localization.Strings.Configurator.ServerSettingsEditor.DublicateDriveName, PathUtils.GetCorrectDriveName(Name));
                    default:
                        return null;
                }
            }
        }

        public Guid DriveId
        {
            get { return driveId; }
            set { driveId = value; }
        }

        public bool EnabledArchive
        {
            get { return _enabledArchive; }
            set { _enabledArchive = value; }
        }

        /// <summary>
        /// Writes the flag directly and raises no PropertyChanged.
        /// </summary>
        public void SetEnableWithoutCheck(bool value)
        {
            _enabledArchive = value;
        }

        public int TotalSizeMb
        {
            get { return _totalSizeMb; }
            set { _totalSizeMb = value; }
        }

        public int FreeSpaceMb
        {
            get { return _freeSpaceMb; }
            set { _freeSpaceMb = value; }
        }
        /// <summary>
        /// Integer division rounds down: 1500 MB shows as 1 GB, 1023 MB as 0.
        /// </summary>
        public int FreeSpaceGb => _freeSpaceMb / 1024;

        public int TotalSizeGb => _totalSizeMb / 1024;

        /// <summary>
        /// The getter rounds up, so 1500 MB reads as 2 GB; the setter stores whole gigabytes, so
        /// writing 2 back sets 2048 MB, above the original 1500.
        /// </summary>
        public int MinDriveFreeSpaceGb
        {
            get { return (int)Math.Ceiling(_minDriveFreeSpaceMb / 1024.0); }
            set { _minDriveFreeSpaceMb = value * 1024; }
        }

        /// <summary>
        /// This one rounds down: 1500 MB reads as 1 GB, and writing that back stores 1024 MB.
        /// </summary>
        public int MaxArchiveSizeGb
        {
            get { return _maxArchiveSizeMb / 1024; }
            set { _maxArchiveSizeMb = value * 1024; }
        }

        public string ArchivePath
        {
            get { return archivePath; }
            set { archivePath = value; }
        }

        public bool IsPathChangeable
        {
            get { return isPathChangeable; }
            set { isPathChangeable = value; }
        }

        public int MinDriveFreeSpaceMb
        {
            get { return _minDriveFreeSpaceMb; }
            set { _minDriveFreeSpaceMb = value; }
        }

        public bool IsMaxArchiveSizeInDaysChangeable
        {
            get { return isMaxArchiveSizeInDaysChangeable; }
            set { isMaxArchiveSizeInDaysChangeable = value; }
        }

        public int MaxArchiveSizeInDays
        {
            get { return maxArchiveSizeInDays; }
            set { maxArchiveSizeInDays = value; }
        }

        public int MaxArchiveSizeMb
        {
            get { return _maxArchiveSizeMb; }
            set { _maxArchiveSizeMb = value; }
        }

        public int DataFileSize
        {
            get { return dataFileSize; }
            set { dataFileSize = value; }
        }

        public DriveType DriveType
        {
            get { return driveType; }
            set { driveType = value; }
        }

        /// <summary>
        /// Fixed, Network and Unknown map to localized names; any other DriveType, such as
        /// Removable, shows its enum name.
        /// </summary>
        public string DriveTypeName
        {
            get
            {
                switch (driveType)
                {
                    case DriveType.Fixed:
                        return Localization.Strings.Configurator.ArchiveDriveDataSource.DriveTypeLocal;
                    case DriveType.Network:
                        return Localization.Strings.Configurator.ArchiveDriveDataSource.DriveTypeNetwork;
                    case DriveType.Unknown:
                        return Localization.Strings.Configurator.ArchiveDriveDataSource.DriveTypeUnknown;
                    default:
                        return driveType.ToString();
                }
            }
        }

        /// <summary>
        /// True when the database is placed on a network drive; the same test decides the text for
        /// Ok status.
        /// </summary>
        public bool HasWarning => CheckDatabaseWarning();

        public bool EmergencyDrive
        {
            get { return _emergencyDrive; }
            set { _emergencyDrive = value; }
        }

        public bool EnableDatabaseOnDrive
        {
            get { return _enableDatabaseOnDrive; }
            set
            {
                // After storing, tells bindings to reread the status color, status text, type name
                // and warning flag; status text and HasWarning depend on this flag through
                // CheckDatabaseWarning.
                _enableDatabaseOnDrive = value;
                OnPropertyChanged(nameof(DriveStatusColor));
                OnPropertyChanged(nameof(DriveStatusText));
                OnPropertyChanged(nameof(DriveTypeName));
                OnPropertyChanged(nameof(HasWarning));
            }
        }

        /// <summary>
        /// Sets the flag without the notifications the EnableDatabaseOnDrive setter raises, so
        /// bound status and warning values are not refreshed.
        /// </summary>
        public void SetDatabaseDriveWithoutCheck(bool enable)
        {
            _enableDatabaseOnDrive = enable;
        }

        public bool DuplicateDrive
        {
            get { return _duplicateDrive; }
            set { _duplicateDrive = value; }
        }

        /// <summary>
        /// The order of tests matters: Duplicate is checked before the emergency and database
        /// cases, so an enabled duplicate drive reads as Duplicate whatever its other flags. An
        /// enabled combination not matched falls through to ArchiveAndDb, e.g. archive on, database
        /// on, emergency off, duplicate off.
        /// </summary>
        public DriveArchiveModes SelectedArchiveMode
        {
            get
            {
                if (!EnabledArchive && !EnableDatabaseOnDrive)
                {
                    return Configurator.TabServers.DriveArchiveModes.NotUsed;
                }
                if (EnabledArchive && DuplicateDrive)
                {
                    return Configurator.TabServers.DriveArchiveModes.Duplicate;
                }
                if (EnabledArchive && !EmergencyDrive && !EnableDatabaseOnDrive)
                {
                    return Configurator.TabServers.DriveArchiveModes.ArchiveOnly;
                }
                if (EnabledArchive && EmergencyDrive && EnableDatabaseOnDrive)
                {
                    return Configurator.TabServers.DriveArchiveModes.EmergencyAndDb;
                }
                if (EnabledArchive && EmergencyDrive)
                {
                    return Configurator.TabServers.DriveArchiveModes.Emergency;
                }
                if (!EnabledArchive && EnableDatabaseOnDrive)
                {
                    return Configurator.TabServers.DriveArchiveModes.DbOnly;
                }

                return Configurator.TabServers.DriveArchiveModes.ArchiveAndDb;
            }

            set
            {
                // On a network drive, modes that put the database on the drive, plus Duplicate,
                // need confirmation; if the user declines, no flag changes and no notification is
                // raised.
                if (driveType == DriveType.Network &&
                    (value == Configurator.TabServers.DriveArchiveModes.ArchiveAndDb ||
                    value == Configurator.TabServers.DriveArchiveModes.DbOnly ||
                    value == Configurator.TabServers.DriveArchiveModes.EmergencyAndDb ||
                    value == Configurator.TabServers.DriveArchiveModes.Duplicate))
                {
                    if (!_userInteractiveService.GetUserConfirmation(Localization.Strings.Configurator.ArchiveDriveDataSource.NetworkDriveChosenWarning))
                        return;
                }

                // Each mode writes all four flags through their setters, so the
                // EnableDatabaseOnDrive notifications fire too; a value outside the listed modes
                // changes no flags but still raises the notification.
                switch (value)
                {
                    case Configurator.TabServers.DriveArchiveModes.NotUsed:
                        EnabledArchive = false;
                        EmergencyDrive = false;
                        EnableDatabaseOnDrive = false;
                        DuplicateDrive = false;
                        break;
                    case Configurator.TabServers.DriveArchiveModes.ArchiveAndDb:
                        EnabledArchive = true;
                        EmergencyDrive = false;
                        EnableDatabaseOnDrive = true;
                        DuplicateDrive = false;
                        break;
                    case Configurator.TabServers.DriveArchiveModes.ArchiveOnly:
                        EnabledArchive = true;
                        EmergencyDrive = false;
                        EnableDatabaseOnDrive = false;
                        DuplicateDrive = false;
                        break;
                    case Configurator.TabServers.DriveArchiveModes.DbOnly:
                        EnabledArchive = false;
                        EmergencyDrive = false;
                        EnableDatabaseOnDrive = true;
                        DuplicateDrive = false;
                        break;
                    case Configurator.TabServers.DriveArchiveModes.Emergency:
                        EnabledArchive = true;
                        EmergencyDrive = true;
                        EnableDatabaseOnDrive = false;
                        DuplicateDrive = false;
                        break;
                    case Configurator.TabServers.DriveArchiveModes.EmergencyAndDb:
                        EnabledArchive = true;
                        EmergencyDrive = true;
                        EnableDatabaseOnDrive = true;
                        DuplicateDrive = false;
                        break;
                    case Configurator.TabServers.DriveArchiveModes.Duplicate:
                        EnabledArchive = true;
                        EmergencyDrive = false;
                        EnableDatabaseOnDrive = true;
                        DuplicateDrive = true;
                        break;
                }
                OnPropertyChanged(nameof(SelectedArchiveMode));
            }
        }

        /// <summary>
        /// Returns the list built in the constructor, the same instance each time.
        /// </summary>
        public List<string> DriveArchiveModes => DriveArchiveModesS;

        private readonly List<string> DriveArchiveModesS;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name when none is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A database on a network drive is the only warning condition this class reports.
        /// </summary>
        private bool CheckDatabaseWarning()
        {
            return _enableDatabaseOnDrive && driveType == DriveType.Network;
        }
    }
}
