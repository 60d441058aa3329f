/*
 * Presents a UserGroup's permissions as properties named after the keys SystemTreeBuilder gives
 * its rights, and each property reads and writes the group passed to the constructor directly.
 * Most properties map one flag to one group field, sometimes under a different name. The
 * videowall, unified log and chat families each have a header, a basic and an elevated property
 * whose setters keep the group's flags consistent. Turning the elevated flag on also turns the
 * basic one on, clearing the header clears both, and turning the header on with both off turns the
 * basic one on. Each header getter reads the same field as its basic child, so the two always
 * agree.
 */
using Configurator.TabPermissions;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.SystemTree
{
    class SystemTreeConfigEditor
    {
        /// <summary>
        /// The group every property reads and writes; edits land in it immediately, with no staging
        /// or undo.
        /// </summary>
        private readonly Gardalor.Config.UserGroup _userGroup;

        /// <summary>
        /// There is no null check, and every property dereferences the group, so a null group fails
        /// on first access.
        /// </summary>
        public SystemTreeConfigEditor(Gardalor.Config.UserGroup userGroup)
        {
            _userGroup = userGroup;
        }

        public bool ChangePassRight
        {
            get
            {
                return _userGroup.CanChangePassword;
            }
            set
            {
                _userGroup.CanChangePassword = value;
            }
        }

        public bool DelayedClientReloadRight
        {
            get
            {
                return _userGroup.CanDelayedClientReload;
            }
            set
            {
                _userGroup.CanDelayedClientReload = value;
            }
        }

        public bool RemoveBlurringRight
        {
            get
            {
                return _userGroup.CanRemoveBlurring;
            }
            set
            {
                _userGroup.CanRemoveBlurring = value;
            }
        }

        public bool RunUserScenariosRight
        {
            get
            {
                return _userGroup.CanRunUserScenarios;
            }
            set
            {
                _userGroup.CanRunUserScenarios = value;
            }
        }

        public bool WorkWithCellRight
        {
            get
            {
                return _userGroup.CanWorkWithCell;
            }
            set
            {
                _userGroup.CanWorkWithCell = value;
            }
        }

        public bool UseDatabaseRight
        {
            get
            {
                return _userGroup.CanUseDatabase;
            }
            set
            {
                _userGroup.CanUseDatabase = value;
            }
        }

        /// <summary>
        /// The key ParkingZoneCountChangeRight edits the field CanEditParkingZoneCount.
        /// </summary>
        public bool ParkingZoneCountChangeRight
        {
            get
            {
                return _userGroup.CanEditParkingZoneCount;
            }
            set
            {
                _userGroup.CanEditParkingZoneCount = value;
            }
        }

        public bool AlarmAcceptConfirmationRight
        {
            get
            {
                return _userGroup.CanAcceptAlarmWithoutConfirmation;
            }
            set
            {
                _userGroup.CanAcceptAlarmWithoutConfirmation = value;
            }
        }

        /// <summary>
        /// This is the same CanConfigure flag that GroupPropertiesVm.SaveChanges sets from the
        /// category. The builder lists this right only when the config right is disabled, which is
        /// exactly when SaveChanges leaves CanConfigure alone.
        /// </summary>
        public bool ConfigRight
        {
            get
            {
                return _userGroup.CanConfigure;
            }
            set
            {
                _userGroup.CanConfigure = value;
            }
        }

        public bool ConfigureWorkplaceRight
        {
            get
            {
                return _userGroup.CanConfigureWorkplace;
            }
            set
            {
                _userGroup.CanConfigureWorkplace = value;
            }
        }

        /// <summary>
        /// GroupPropertiesVm.SaveChanges forces this field to false for junior administrator
        /// groups. The builder hides this right for junior admin groups unless the config right is
        /// disabled.
        /// </summary>
        public bool AccessNewCameraRight
        {
            get
            {
                return _userGroup.CanAccessNewCamera;
            }
            set
            {
                _userGroup.CanAccessNewCamera = value;
            }
        }

        /// <summary>
        /// The property name must stay identical to the key passed in SystemTreeBuilder, including
        /// its spelling.
        /// </summary>
        public bool ChangDataFromIntellectualPluginsRight
        {
            get
            {
                return _userGroup.CanAccessEditingAnalystPluginsInClient;
            }
            set
            {
                _userGroup.CanAccessEditingAnalystPluginsInClient = value;
            }
        }

        public bool ReceiveSoundRight
        {
            get
            {
                return _userGroup.CanReceiveSound;
            }
            set
            {
                _userGroup.CanReceiveSound = value;
            }
        }

        public bool TransmitSoundRight
        {
            get
            {
                return _userGroup.CanTransmitSound;
            }
            set
            {
                _userGroup.CanTransmitSound = value;
            }
        }

        /// <summary>
        /// The key ChangeGuardModeRight edits CanChangeChannelMode, the field behind the channel
        /// mode right.
        /// </summary>
        public bool ChangeGuardModeRight
        {
            get
            {
                return _userGroup.CanChangeChannelMode;
            }
            set
            {
                _userGroup.CanChangeChannelMode = value;
            }
        }

        /// <summary>
        /// Turns PTZ control on or off; the priority level is the separate property
        /// ControlPtzPriority.
        /// </summary>
        public bool ControlPtzRight
        {
            get
            {
                return _userGroup.CanPTZ;
            }
            set
            {
                _userGroup.CanPTZ = value;
            }
        }

        public bool ChangeRecordModeRight
        {
            get
            {
                return _userGroup.CanManageRec;
            }
            set
            {
                _userGroup.CanManageRec = value;
            }
        }

        public bool MobilePushRight
        {
            get
            {
                return _userGroup.CanReceiveMobilePush;
            }
            set
            {
                _userGroup.CanReceiveMobilePush = value;
            }
        }

        /// <summary>
        /// The mobile server right maps to CanGetTranscodedVideoFromMobileServer.
        /// </summary>
        public bool MobileServerAccessRight
        {
            get
            {
                return _userGroup.CanGetTranscodedVideoFromMobileServer;
            }
            set
            {
                _userGroup.CanGetTranscodedVideoFromMobileServer = value;
            }
        }

        public bool ReportsRight
        {
            get
            {
                return _userGroup.CanAccessReports;
            }
            set
            {
                _userGroup.CanAccessReports = value;
            }
        }

        public bool ArchMarksRight
        {
            get
            {
                return _userGroup.CanAccessArchiveMarks;
            }
            set
            {
                _userGroup.CanAccessArchiveMarks = value;
            }
        }

        /// <summary>
        /// The close-client right maps to CanShutdown.
        /// </summary>
        public bool CanCloseClientRight
        {
            get
            {
                return _userGroup.CanShutdown;
            }
            set
            {
                _userGroup.CanShutdown = value;
            }
        }

        /// <summary>
        /// Pairs with LimitOfClientConnectionsPerUser below: this flag enables the limit and the
        /// int holds its value. The two are set independently.
        /// </summary>
        public bool IsLimitOfClientConnectionsPerUserEnabled
        {
            get
            {
                return _userGroup.IsLimitOfClientConnectionsPerUserEnabled;
            }
            set
            {
                _userGroup.IsLimitOfClientConnectionsPerUserEnabled = value;
            }
        }

        /// <summary>
        /// Stored as given with no range check, so zero or negative values pass through unchanged.
        /// </summary>
        public int LimitOfClientConnectionsPerUser
        {
            get
            {
                return _userGroup.LimitOfClientConnectionsPerUser;
            }
            set
            {
                _userGroup.LimitOfClientConnectionsPerUser = value;
            }
        }

        public bool ArchiveEpisodesAccessRight
        {
            get
            {
                return _userGroup.CanAccessArchiveEpisodes;
            }
            set
            {
                _userGroup.CanAccessArchiveEpisodes = value;
            }
        }

        public bool InterSearchRight
        {
            get
            {
                return _userGroup.CanAccessSearch;
            }
            set
            {
                _userGroup.CanAccessSearch = value;
            }
        }

        /// <summary>
        /// The builder adds the plans right only when plans are enabled, but this property reads
        /// and writes either way.
        /// </summary>
        public bool PlansRight
        {
            get
            {
                return _userGroup.CanAccessPlans;
            }
            set
            {
                _userGroup.CanAccessPlans = value;
            }
        }

        public bool ArchExportRight
        {
            get
            {
                return _userGroup.CanUseArchiveExport;
            }
            set
            {
                _userGroup.CanUseArchiveExport = value;
            }
        }

        public bool ArchExpertModeRight
        {
            get
            {
                return _userGroup.CanAccessExpertMode;
            }
            set
            {
                _userGroup.CanAccessExpertMode = value;
            }
        }

        public bool CreateViewsRight
        {
            get
            {
                return _userGroup.CanCreateViews;
            }
            set
            {
                _userGroup.CanCreateViews = value;
            }
        }


        public bool VideowallConfigureRight
        {
            get
            {
                return _userGroup.CanConfigureVideowall;
            }
            set
            {

                // Configuring implies browsing, so setting true also sets browsing, while setting
                // false leaves browsing on.
                if (value)
                {
                    _userGroup.CanBrowsingVideowall = true;
                }
                _userGroup.CanConfigureVideowall = value;
            }
        }

        /// <summary>
        /// Clearing browsing here does not clear CanConfigureVideowall; only the header setter
        /// clears both. For example, with both on, setting this false leaves configure true.
        /// </summary>
        public bool VideowallBrowsingRight
        {
            get
            {
                return _userGroup.CanBrowsingVideowall;
            }
            set
            {
                _userGroup.CanBrowsingVideowall = value;
            }
        }
        
        /// <summary>
        /// The header getter reads the browsing flag, so the header shows as set whenever browsing
        /// is on.
        /// </summary>
        public bool VideowallHeaderRight
        {
            get
            {
                return _userGroup.CanBrowsingVideowall;
            }
            set
            {
                if (!value)
                {
                    _userGroup.CanBrowsingVideowall = false;
                    _userGroup.CanConfigureVideowall = false;
                }
                // Turning the header on with both children off defaults to browsing. If either
                // child is already set, the existing choice is kept.
                if (value && !VideowallBrowsingRight && !VideowallConfigureRight)
                {
                    VideowallBrowsingRight = true;
                }
            }
        }

        public bool AccessGisRight
        {
            get
            {
                return _userGroup.CanAccessGis;
            }
            set
            {
                _userGroup.CanAccessGis = value;
            }
        }

        
        /// <summary>
        /// Same shape as the videowall header; the getter shares CanAccessUnifiedLog with
        /// UnifiedLogRight.
        /// </summary>
        public bool UnifiedLogHeaderRight
        {
            get
            {
                return _userGroup.CanAccessUnifiedLog;
            }
            set
            {
                if (!value)
                {
                    _userGroup.CanAccessUnifiedLog = false;
                    _userGroup.CanAccessToAllUsersInUnifiedLog = false;
                }
                // For example, with both flags false, setting the header true gives
                // CanAccessUnifiedLog true and all-users false.
                if (value && !UnifiedLogRight && !AllUsersInUnifiedLogRight)
                {
                    UnifiedLogRight = true;
                }
            }
        }

        public bool UnifiedLogRight
        {
            get
            {
                return _userGroup.CanAccessUnifiedLog;
            }
            set
            {
                _userGroup.CanAccessUnifiedLog = value;
            }
        }

        public bool AllUsersInUnifiedLogRight
        {
            get
            {
                return _userGroup.CanAccessToAllUsersInUnifiedLog;
            }
            set
            {
                // Seeing all users implies seeing the log, so true also sets CanAccessUnifiedLog,
                // and false leaves it on.
                if (value)
                {
                    _userGroup.CanAccessUnifiedLog = true;
                }
                _userGroup.CanAccessToAllUsersInUnifiedLog = value;
            }
        }


        /// <summary>
        /// Chat follows the same rules: receiving is the basic right and sending is the elevated
        /// one.
        /// </summary>
        public bool ChatHeaderRight 
        {
            get
            {
                return _userGroup.MessengerCanReceiveMessages;
            }
            set
            {
                if (!value)
                {
                    _userGroup.MessengerCanReceiveMessages = false;
                    _userGroup.MessengerCanSendMessages = false;
                }
                // Turning the header on with neither right set defaults to receive-only through
                // ChatBrowsingRight.
                if (value && !ChatBrowsingRight && !ChatSendingRight)
                {
                    ChatBrowsingRight = true;
                }
            }
        }

        public bool ChatBrowsingRight 
        {
            get
            {
                return _userGroup.MessengerCanReceiveMessages;
            }
            set
            {
                _userGroup.MessengerCanReceiveMessages = value;
            }
        }


        public bool ChatSendingRight
        {
            get
            {
                return _userGroup.MessengerCanSendMessages;
            }
            set
            {
                // Sending implies receiving, so true also turns receiving on, and false clears
                // only sending.
                if (value)
                {
                    _userGroup.MessengerCanReceiveMessages = true;
                }
                _userGroup.MessengerCanSendMessages = value;
            }
        }

        /// <summary>
        /// Backs the ControlPtzPriority combobox children. A group whose PtzPriority is Default
        /// reads back Default, which the builder does not list as a choice.
        /// </summary>
        public Gardalor.Config.PtzPriorityLevel ControlPtzPriority
        {
            get
            {
                return _userGroup.PtzPriority;
            }
            set
            {
                _userGroup.PtzPriority = value;
            }
        }

        /// <summary>
        /// Backs the archive episodes combobox, for which the builder lists every enum value.
        /// </summary>
        public Gardalor.Config.ArchiveEpisodesAccessLevel ArchiveEpisodesAccessLevel
        {
            get
            {
                return _userGroup.ArchiveEpisodesAccessLevel;
            }
            set
            {
                _userGroup.ArchiveEpisodesAccessLevel = value;
            }
        }
    }
}
