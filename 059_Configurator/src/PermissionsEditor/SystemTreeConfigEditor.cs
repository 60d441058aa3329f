/*
 * Static bridge between the permissions tree and a UserGroup: each Get reads one property of the
 * group, and each matching Save writes it back. Most pairs touch a single property, but the
 * videowall, unified-log and chat pairs keep dependencies between flags. Granting the dependent
 * right also grants the base one, and a header Save with false clears both, while a header Save
 * with true changes nothing. Header getters return the base flag, so a header reads true whenever
 * the base right is held.
 */
using Gardalor.Config;

namespace Configurator.PermissionsEditor
{
    public class SystemTreeConfigEditor
    {
        #region CanChangePassword
        /// <summary>
        /// Reads and writes CanChangePassword directly; every pair from here down to the videowall
        /// section sets only its own property and alters no other flag.
        /// </summary>
        internal static bool GetChangePassRight(UserGroup userGroup)
        {
            return userGroup.CanChangePassword;
        }
        internal static void SaveChangePassRight(bool value, UserGroup userGroup)
        {
            userGroup.CanChangePassword = value;
        }
        #endregion
        #region CanConfigure
        internal static bool GetConfigRight(UserGroup userGroup)
        {
            return userGroup.CanConfigure;
        }
        internal static void SaveConfigRight(bool value, UserGroup userGroup)
        {
            userGroup.CanConfigure = value;
        }
        #endregion
        #region CanConfigureWorkplace
        internal static bool GetConfigureWorkplaceRight(UserGroup userGroup)
        {
            return userGroup.CanConfigureWorkplace;
        }
        internal static void SaveConfigureWorkplaceRight(bool value, UserGroup userGroup)
        {
            userGroup.CanConfigureWorkplace = value;
        }
        #endregion
        #region CanAccessNewCamera
        internal static bool GetAccessNewCameraRight(UserGroup userGroup)
        {
            return userGroup.CanAccessNewCamera;
        }
        internal static void SaveAccessNewCameraRight(bool value, UserGroup userGroup)
        {
            userGroup.CanAccessNewCamera = value;
        }
        #endregion
      
        #region CanAccessEditingAnalystPluginsInClient
        /// <summary>
        /// These method names differ from the property they map to: both read and write
        /// CanAccessEditingAnalystPluginsInClient.
        /// </summary>
        internal static bool GetChangDataFromIntellectualPluginsRight(UserGroup userGroup)
        {
            return userGroup.CanAccessEditingAnalystPluginsInClient;
        }
        internal static void SaveChangDataFromIntellectualPluginsRight(bool value, UserGroup userGroup)
        {
            userGroup.CanAccessEditingAnalystPluginsInClient = value;
        }
        #endregion
        #region CanReceiveSound
        internal static bool GetReceiveSoundRight(UserGroup userGroup)
        {
            return userGroup.CanReceiveSound;
        }
        internal static void SaveReceiveSoundRight(bool value, UserGroup userGroup)
        {
            userGroup.CanReceiveSound = value;
        }
        #endregion
        #region CanTransmitSound
        internal static bool GetTransmitSoundRight(UserGroup userGroup)
        {
            return userGroup.CanTransmitSound;
        }
        internal static void SaveTransmitSoundRight(bool value, UserGroup userGroup)
        {
            userGroup.CanTransmitSound = value;
        }
        #endregion
        #region CanChangeChannelMode
        /// <summary>
        /// Whatever the method names say, this pair reads and writes CanChangeChannelMode.
        /// </summary>
        internal static bool GetChangeGuardModeRight(UserGroup userGroup)
        {
            return userGroup.CanChangeChannelMode;
        }
        internal static void SaveChangeGuardModeRight(bool value, UserGroup userGroup)
        {
            userGroup.CanChangeChannelMode = value;
        }
        #endregion
        #region CanPTZ
        /// <summary>
        /// Maps to CanPTZ, the on/off right; the priority level is held separately and handled by
        /// the PtzPriority pair at the end.
        /// </summary>
        internal static bool GetControlPtzRight(UserGroup userGroup)
        {
            return userGroup.CanPTZ;
        }
        internal static void SaveControlPtzRight(bool value, UserGroup userGroup)
        {
            userGroup.CanPTZ = value;
        }
        #endregion
        #region CanManageRec
        /// <summary>
        /// This pair reads and writes CanManageRec.
        /// </summary>
        internal static bool GetChangeRecordModeRight(UserGroup userGroup)
        {
            return userGroup.CanManageRec;
        }
        internal static void SaveChangeRecordModeRight(bool value, UserGroup userGroup)
        {
            userGroup.CanManageRec = value;
        }
        #endregion
        #region CanReceiveMobilePush
        /// <summary>
        /// The pairs from here on use Value rather than Right in their names but work the same way,
        /// one property each; this one maps to CanReceiveMobilePush.
        /// </summary>
        internal static bool GetMobilePushValue(UserGroup userGroup)
        {
            return userGroup.CanReceiveMobilePush;
        }
        internal static void SaveMobilePushValue(bool value, UserGroup userGroup)
        {
            userGroup.CanReceiveMobilePush = value;
        }
        #endregion
        #region CanGetTranscodedVideoFromMobileServer
        /// <summary>
        /// Maps to CanGetTranscodedVideoFromMobileServer.
        /// </summary>
        internal static bool GetMobileServerAccessValue(UserGroup userGroup)
        {
            return userGroup.CanGetTranscodedVideoFromMobileServer;
        }
        internal static void SaveMobileServerAccessValue(bool value, UserGroup userGroup)
        {
            userGroup.CanGetTranscodedVideoFromMobileServer = value;
        }
        #endregion
        #region CanAccessReports
        internal static bool GetReportsValue(UserGroup userGroup)
        {
            return userGroup.CanAccessReports;
        }
        internal static void SaveReportsValue(bool value, UserGroup userGroup)
        {
            userGroup.CanAccessReports = value;
        }
        #endregion
        #region CanAccessArchiveMarks
        internal static bool GetArchMarksValue(UserGroup userGroup)
        {
            return userGroup.CanAccessArchiveMarks;
        }
        internal static void SaveArchMarksValue(bool value, UserGroup userGroup)
        {
            userGroup.CanAccessArchiveMarks = value;
        }
        #endregion
        #region CanShutdown
        /// <summary>
        /// This pair reads and writes CanShutdown.
        /// </summary>
        internal static bool GetCanCloseClientValue(UserGroup userGroup)
        {
            return userGroup.CanShutdown;
        }
        internal static void SaveCanCloseClientValue(bool value, UserGroup userGroup)
        {
            userGroup.CanShutdown = value;
        }
        #endregion
        #region CanAccessSearch
        /// <summary>
        /// This pair reads and writes CanAccessSearch.
        /// </summary>
        internal static bool GetInterSearchValue(UserGroup userGroup)
        {
            return userGroup.CanAccessSearch;
        }
        internal static void SaveInterSearchValue(bool value, UserGroup userGroup)
        {
            userGroup.CanAccessSearch = value;
        }
        #endregion
        #region CanAccessPlans
        internal static bool GetPlansValue(UserGroup userGroup)
        {
            return userGroup.CanAccessPlans;
        }
        internal static void SavePlansValue(bool value, UserGroup userGroup)
        {
            userGroup.CanAccessPlans = value;
        }
        #endregion
        #region CanUseArchiveExport
        internal static bool GetArchExportValue(UserGroup userGroup)
        {
            return userGroup.CanUseArchiveExport;
        }
        internal static void SaveArchExportValue(bool value, UserGroup userGroup)
        {
            userGroup.CanUseArchiveExport = value;
        }
        #endregion
        #region CanAccessExpertMode
        /// <summary>
        /// Whatever the Arch prefix in the names, this pair maps to CanAccessExpertMode.
        /// </summary>
        internal static bool GetArchExpertModeValue(UserGroup userGroup)
        {
            return userGroup.CanAccessExpertMode;
        }
        internal static void SaveArchExpertModeValue(bool value, UserGroup userGroup)
        {
            userGroup.CanAccessExpertMode = value;
        }
        #endregion
        #region CanConfigureVideowall
        /// <summary>
        /// Configure implies browsing: saving true also sets CanBrowsingVideowall, while saving
        /// false clears only CanConfigureVideowall and leaves browsing as it was. Example: a group
        /// with browse false and configure false, saved with true, ends with both true.
        /// </summary>
        internal static bool GetVideowallConfigureValue(UserGroup userGroup)
        {
            return userGroup.CanConfigureVideowall;
        }
        internal static void SaveVideowallConfigureValue(bool value, UserGroup userGroup)
        {
            if (value)
                userGroup.CanBrowsingVideowall = true;
            userGroup.CanConfigureVideowall = value;

        }
        #endregion
        #region CanBrowsingVideowall
        /// <summary>
        /// Plain setter: clearing browsing here leaves CanConfigureVideowall as it was, so this
        /// path alone can leave configure true with browse false. The header Save below is the one
        /// that clears both together.
        /// </summary>
        internal static bool GetVideowallBrowsingValue(UserGroup userGroup)
        {
            return userGroup.CanBrowsingVideowall;
        }
        internal static void SaveVideowallBrowsingValue(bool value, UserGroup userGroup)
        {
            userGroup.CanBrowsingVideowall = value;
        }
        #endregion
        #region Видеостена старый заголовок
        /// <summary>
        /// This header getter mirrors CanBrowsingVideowall, the base flag, so the header reads true
        /// as soon as browsing is allowed, whatever configure holds.
        /// </summary>
        internal static bool GetVideowallHeaderValue(UserGroup userGroup)
        {
            return userGroup.CanBrowsingVideowall;
        }
        /// <summary>
        /// Only false has an effect, clearing both videowall flags; true leaves both flags
        /// unchanged.
        /// </summary>
        internal static void SaveVideowallHeader(bool value, UserGroup userGroup)
        {
            if (!value)
            {
                userGroup.CanBrowsingVideowall = false;
                userGroup.CanConfigureVideowall = false;
            }
        }
        #endregion
        #region CanAccessUnifiedLog
        /// <summary>
        /// Header getter for the unified log: returns CanAccessUnifiedLog, the base flag, not the
        /// all-users flag.
        /// </summary>
        internal static bool GetUnifiedLogHeaderValue(UserGroup userGroup)
        {
            return userGroup.CanAccessUnifiedLog;
        }
        /// <summary>
        /// Saving false clears both unified-log flags; saving true changes nothing.
        /// </summary>
        internal static void SaveUnifiedLogHeader(bool value, UserGroup userGroup)
        {
            if (!value)
            {
                userGroup.CanAccessUnifiedLog = false;
                userGroup.CanAccessToAllUsersInUnifiedLog = false;
            }

        }
        #endregion
        #region CanAccessUnifiedLog
        /// <summary>
        /// Item-level pair over the same CanAccessUnifiedLog flag the header reads; clearing it
        /// here leaves CanAccessToAllUsersInUnifiedLog untouched.
        /// </summary>
        internal static bool GetUnifiedLogRightValue(UserGroup userGroup)
        {
            return userGroup.CanAccessUnifiedLog;
        }
        internal static void SaveUnifiedLogRight(bool value, UserGroup userGroup)
        {
            userGroup.CanAccessUnifiedLog = value;
        }
        #endregion
        #region CanAccessToAllUsersInUnifiedLog
        internal static bool GetAllUsersInUnifiedLogRightValue(UserGroup userGroup)
        {
            return userGroup.CanAccessToAllUsersInUnifiedLog;
        }
        /// <summary>
        /// All-users access implies basic access: saving true also sets CanAccessUnifiedLog, while
        /// saving false clears only the all-users flag.
        /// </summary>
        internal static void SaveAllUsersInUnifiedLogRight(bool value, UserGroup userGroup)
        {
            if (value)
            {
                userGroup.CanAccessUnifiedLog = true;
            }
            userGroup.CanAccessToAllUsersInUnifiedLog = value;
        }
        #endregion    
        #region MessengerCanReceiveMessages
        /// <summary>
        /// The chat header reads MessengerCanReceiveMessages, the base flag. Its Save clears
        /// receive and send together on false and ignores true.
        /// </summary>
        internal static bool GetChatHeaderValue(UserGroup userGroup)
        {
            return userGroup.MessengerCanReceiveMessages;
        }
        internal static void SaveChatHeaderValue(bool value, UserGroup userGroup)
        {
            if (!value)
            {
                userGroup.MessengerCanReceiveMessages = false;
                userGroup.MessengerCanSendMessages = false;
            }
        }
        #endregion
        #region MessengerCanReceiveMessages
        /// <summary>
        /// Item-level pair over the same receive flag; clearing it leaves MessengerCanSendMessages
        /// as it was.
        /// </summary>
        internal static bool GetChatBrowsingValue(UserGroup userGroup)
        {
            return userGroup.MessengerCanReceiveMessages;
        }
        internal static void SaveChatBrowsingValue(bool value, UserGroup userGroup)
        {
            userGroup.MessengerCanReceiveMessages = value;
        }
        #endregion
        #region MessengerCanSendMessages
        internal static bool GetChatSendingValue(UserGroup userGroup)
        {
            return userGroup.MessengerCanSendMessages;
        }
        /// <summary>
        /// Sending implies receiving: saving true also sets MessengerCanReceiveMessages, while
        /// saving false clears only sending.
        /// </summary>
        internal static void SaveChatSendingValue(bool value, UserGroup userGroup)
        {
            if (value)
            {
                userGroup.MessengerCanReceiveMessages = true;
            }
            userGroup.MessengerCanSendMessages = value;
        }
        #endregion
        #region PtzPriority
        /// <summary>
        /// The one non-boolean pair: it copies a PtzPriorityLevel value and is independent of the
        /// CanPTZ flag.
        /// </summary>
        internal static PtzPriorityLevel GetControlPtzPriority(UserGroup userGroup)
        {
            return userGroup.PtzPriority;
        }
        internal static void SaveControlPtzPriority(PtzPriorityLevel value, UserGroup userGroup)
        {
            userGroup.PtzPriority = value;
        }
        #endregion
    }
}
