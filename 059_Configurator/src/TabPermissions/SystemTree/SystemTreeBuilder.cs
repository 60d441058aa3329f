/*
 * Builds the rights tree for one user group: four header rights, each filled with child rights
 * that SystemRight factories make from a localized caption and a string key. Every key used here
 * is also the name of a SystemTreeConfigEditor property that reads and writes the matching
 * UserGroup field, so a key and that property must be renamed together. Flags from
 * IDisabledFeaturesInfo decide which optional rights are added, and the configuration section also
 * reads the group itself. Headers go into the list before they are filled, so the list order is
 * camera access, configuration, client access, external access, whatever the fill order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.SystemTree
{
    static class SystemTreeBuilder
    {
        /// <summary>
        /// Returns a new list on every call. currentGroup is read only when the config right is not
        /// disabled, so it must be non-null in that case.
        /// </summary>
        public static List<SystemRight> CreateSystemTree(IDisabledFeaturesInfo disabledFeaturesInfo, UserGroup currentGroup)
        {
            var headerRightConfigure = SystemRight.CreateHeaderRight(PermissionsEditor.ConfigureHeader);
            var headerRightCamaeraAccess = SystemRight.CreateHeaderRight(PermissionsEditor.CameraAccessHeader);
            var clientAccess = SystemRight.CreateHeaderRight(PermissionsEditor.ClientAccess);
            var externalAccess = SystemRight.CreateHeaderRight(PermissionsEditor.ExternalAccess);
            var rightsTree = new List<SystemRight>();

            // The headers are references, so filling them after adding them to the list still
            // shows up in the returned tree.
            rightsTree.Add(headerRightCamaeraAccess);
            rightsTree.Add(headerRightConfigure);
            rightsTree.Add(clientAccess);
            rightsTree.Add(externalAccess);

            FillClientRights(clientAccess, disabledFeaturesInfo);
            FillExternalComponentsAccessRights(externalAccess);
            FillCameraAccessRights(headerRightCamaeraAccess, disabledFeaturesInfo);
            FillConfigureSystemRights(headerRightConfigure, disabledFeaturesInfo, currentGroup);

            return rightsTree;
        }

        private static void FillCameraAccessRights(SystemRight cameraAccessRight, IDisabledFeaturesInfo disabledFeaturesInfo)
        {
            // Children appear in the order added: receive sound, transmit sound, channel mode,
            // PTZ, record mode.
            var receiveSound = SystemRight.CreateRight(PermissionsEditor.CanReceiveSound, "ReceiveSoundRight");
            cameraAccessRight.Children.Add(receiveSound);

            var transmitSound = SystemRight.CreateRight(PermissionsEditor.CanTransmitSound, "TransmitSoundRight");
            cameraAccessRight.Children.Add(transmitSound);

            var changeChannelsMode = SystemRight.CreateRight(PermissionsEditor.CanChangeChannelsModeRight, "ChangeGuardModeRight");
            cameraAccessRight.Children.Add(changeChannelsMode);

            var controlPtz = SystemRight.CreateRight(PermissionsEditor.CanPTZRight, "ControlPtzRight");
            cameraAccessRight.Children.Add(controlPtz);

            // PTZ priority choices hang under the PTZ right only when priority levels are enabled;
            // otherwise the PTZ right has no children.
            if (!disabledFeaturesInfo.IsPtzPriorityLevelDisabled)
            {
                var ptzPriorities = new List<SystemRight>();
                // Every enum value except Default becomes a combobox child. All the children share
                // the key ControlPtzPriority and differ only by enum value, so an enum of four
                // values gives three children.
                foreach (var item in Enum.GetValues(typeof(PtzPriorityLevel)).OfType<PtzPriorityLevel>().ToList())
                {
                    //None Ptz Priority config param is Default
                    if (item != PtzPriorityLevel.Default)
                    {
                        var ptzPriority = SystemRight.CreateComboboxRightFromEnum(item, "ControlPtzPriority");
                        ptzPriorities.Add(ptzPriority);
                    }
                }
                controlPtz.Children.AddRange(ptzPriorities);
            }

            var manageRecordMode = SystemRight.CreateRight(PermissionsEditor.CanManageRec, "ChangeRecordModeRight");
            cameraAccessRight.Children.Add(manageRecordMode);
        }

        /// <summary>
        /// Adds the change-password, workplace and plugin-data rights unconditionally, plus the
        /// configure and new-camera rights depending on the disabled-feature flags and the group.
        /// </summary>
        private static void FillConfigureSystemRights(SystemRight configureRight, IDisabledFeaturesInfo disabledFeaturesInfo,
            UserGroup currentGroup)
        {
            var changePassRight = SystemRight.CreateRight(PermissionsEditor.ChangePassRight, "ChangePassRight");
            configureRight.Children.Add(changePassRight);

            // The plain configure right is listed only when the config right is disabled.
            // Otherwise CanConfigure is set from the category in GroupPropertiesVm.SaveChanges.
            if (disabledFeaturesInfo.IsConfigRightDisabled)
            {
                var configRight = SystemRight.CreateRight(PermissionsEditor.CanConfigRight, "ConfigRight");
                configureRight.Children.Add(configRight);
            }

            var configureWorkplaceRight = SystemRight.CreateRight(PermissionsEditor.CanConfigureWorkplace, "ConfigureWorkplaceRight");
            configureRight.Children.Add(configureWorkplaceRight);

            // The new-camera right is hidden for a junior admin group unless the config right is
            // disabled. This matches GroupPropertiesVm.SaveChanges, which sets CanAccessNewCamera
            // to false for that category. The || short-circuit leaves currentGroup unread when the
            // config right is disabled.
            if (disabledFeaturesInfo.IsConfigRightDisabled || !currentGroup.IsJuniorAdmin)
            {
                var accessToNewCameraRight = SystemRight.CreateRight(PermissionsEditor.CanAccessNewCamera, "AccessNewCameraRight");
                configureRight.Children.Add(accessToNewCameraRight);
            }

            // The third argument passes a hint text along with the caption and key.
            var changeDataFromIntellectualPlugins = SystemRight.CreateRight(PermissionsEditor.CanChangDataFromIntellectualPlugins, "ChangDataFromIntellectualPluginsRight", PermissionsEditor.CanChangeDataFromIntellectualPluginsHint);
            configureRight.Children.Add(changeDataFromIntellectualPlugins);
        }

        private static void FillExternalComponentsAccessRights(SystemRight externalComponentsAccess)
        {
            // External access holds only the mobile push and mobile server rights, and neither is
            // conditional.
            var mobilePushRight = SystemRight.CreateRight(PermissionsEditor.CanReceiveMobilePush, "MobilePushRight");
            externalComponentsAccess.Children.Add(mobilePushRight);

            var mobileServerAccessRight = SystemRight.CreateRight(PermissionsEditor.CanConnectToMobileServer, "MobileServerAccessRight");
            externalComponentsAccess.Children.Add(mobileServerAccessRight);
        }

        private static void FillClientRights(SystemRight clientFeaturesRight, IDisabledFeaturesInfo disabledFeaturesInfo)
        {
            // The two combobox children pick the unified log scope: the current user only
            // (UnifiedLogRight) or all users (AllUsersInUnifiedLogRight). The header key
            // UnifiedLogHeaderRight sits above them.
            var unifiedLogChildrenRights = new List<SystemRight>
            {
                SystemRight.CreateComboboxRight(PermissionsEditor.OnlyCurrentUserInUnifiedLog, "UnifiedLogRight"),
                SystemRight.CreateComboboxRight(PermissionsEditor.AllUsersInUnifiedLog, "AllUsersInUnifiedLogRight")
            };

            var unifiedLogRight = SystemRight.CreateRight(PermissionsEditor.UnifiedLogAccessRight, "UnifiedLogHeaderRight");
            clientFeaturesRight.Children.Add(unifiedLogRight);
            // The children are attached after the parent joins the header; since both are
            // references, the order does not matter.
            unifiedLogRight.Children.AddRange(unifiedLogChildrenRights);

            // Videowall and chat follow the same shape as the unified log: a header right plus a
            // basic and an elevated combobox child, added only when the feature is enabled.
            if (!disabledFeaturesInfo.IsVideowallDisabled)
            {
                var videowallChildrenRights = new List<SystemRight>
                {
                    SystemRight.CreateComboboxRight(PermissionsEditor.OnlyWatch,"VideowallBrowsingRight"),
                    SystemRight.CreateComboboxRight(PermissionsEditor.WatchAndConfigure,"VideowallConfigureRight")
                };

                var videowallRight = SystemRight.CreateRight(PermissionsEditor.UnifiedLogAccess, "VideowallHeaderRight");
                clientFeaturesRight.Children.Add(videowallRight);
                videowallRight.Children.AddRange(videowallChildrenRights);
            }

            if (!disabledFeaturesInfo.IsMessengerDisabled)
            {
                var chatChildrenRights = new List<SystemRight>
                {
                    SystemRight.CreateComboboxRight(PermissionsEditor.OnlyReadingMessages,"ChatBrowsingRight"),
                    SystemRight.CreateComboboxRight(PermissionsEditor.ReadAndWriteAccess,"ChatSendingRight")
                };

                var chatRight = SystemRight.CreateRight(PermissionsEditor.ChatAccess, "ChatHeaderRight");
                clientFeaturesRight.Children.Add(chatRight);
                chatRight.Children.AddRange(chatChildrenRights);
            }

            // Reports and archive marks are always added, between the optional chat and archive
            // episode rights.
            var reportsRight = SystemRight.CreateRight(PermissionsEditor.ReportAccess, "ReportsRight");
            clientFeaturesRight.Children.Add(reportsRight);

            var archMarksRight = SystemRight.CreateRight(PermissionsEditor.ArchMarksAccess, "ArchMarksRight");
            clientFeaturesRight.Children.Add(archMarksRight);

            // Unlike the PTZ levels, every ArchiveEpisodesAccessLevel value becomes a child, with
            // none skipped, all under the key ArchiveEpisodesAccessLevel. The caption comes from
            // the ArchiveEpisodes resources.
            if (!disabledFeaturesInfo.IsArchiveEpisodeAccessLevelDisabled)
            {
                var archiveEpisodesRight = SystemRight.CreateRight(ArchiveEpisodes.ArchiveEpisodesAccess, "ArchiveEpisodesAccessRight");
                clientFeaturesRight.Children.Add(archiveEpisodesRight);

                var archiveEpisodeLevelsChildrenRights = new List<SystemRight>();
                foreach (var item in Enum.GetValues(typeof(ArchiveEpisodesAccessLevel)).OfType<ArchiveEpisodesAccessLevel>())
                {
                    var archiveEpisodeLevelRight = SystemRight.CreateComboboxRightFromEnum(item, "ArchiveEpisodesAccessLevel");
                    archiveEpisodeLevelsChildrenRights.Add(archiveEpisodeLevelRight);
                }
                archiveEpisodesRight.Children.AddRange(archiveEpisodeLevelsChildrenRights);
            }

            var canAccessGis = SystemRight.CreateRight(PermissionsEditor.CanAccessGis, "AccessGisRight");
            clientFeaturesRight.Children.Add(canAccessGis);

            var interSearchRight = SystemRight.CreateRight(PermissionsEditor.SearchAccess, "InterSearchRight");
            clientFeaturesRight.Children.Add(interSearchRight);

            // The plans right is added only when IsPlansDisabled is false.
            if (!disabledFeaturesInfo.IsPlansDisabled)
            {
                var plansRight = SystemRight.CreateRight(PermissionsEditor.PlanAccess, "PlansRight");
                clientFeaturesRight.Children.Add(plansRight);
            }

            // From here on the client rights are unconditional and keep this order.
            var canCloseClientRight = SystemRight.CreateRight(PermissionsEditor.CanCloseRight, "CanCloseClientRight");
            clientFeaturesRight.Children.Add(canCloseClientRight);

            // This right carries two keys: a bool that turns the limit on and an int that holds
            // the limit. They match IsLimitOfClientConnectionsPerUserEnabled and
            // LimitOfClientConnectionsPerUser in SystemTreeConfigEditor.
            var limitOfClientConnectionsPerUserRight = SystemRight.CreateRightWithCountedValue(PermissionsEditor.LimitOfClientConnectionsPerUserRight, "IsLimitOfClientConnectionsPerUserEnabled", "LimitOfClientConnectionsPerUser", PermissionsEditor.LimitOfClientConnectionsPerUserRightHint);
            clientFeaturesRight.Children.Add(limitOfClientConnectionsPerUserRight);

            var delayedClientReloadRight = SystemRight.CreateRight(PermissionsEditor.CanUseDeferredReload, "DelayedClientReloadRight");
            clientFeaturesRight.Children.Add(delayedClientReloadRight);

            var runUserScenariosRight = SystemRight.CreateRight(PermissionsEditor.CanRunUserScenarios, "RunUserScenariosRight");
            clientFeaturesRight.Children.Add(runUserScenariosRight);

            var workWithCellRight = SystemRight.CreateRight(PermissionsEditor.CanWorkWithCell, "WorkWithCellRight");
            clientFeaturesRight.Children.Add(workWithCellRight);

            var useDatabaseRight = SystemRight.CreateRight(PermissionsEditor.CanUseDatabase, "UseDatabaseRight", PermissionsEditor.CanUseDatabaseHint);
            clientFeaturesRight.Children.Add(useDatabaseRight);

            var parkingZoneCountChange = SystemRight.CreateRight(PermissionsEditor.ParkingZoneCountChange, "ParkingZoneCountChangeRight");
            clientFeaturesRight.Children.Add(parkingZoneCountChange);

            // Like the plugin-data and database rights, this one passes a hint as the third
            // argument.
            var alarmAcceptConfirmationRight = SystemRight.CreateRight(PermissionsEditor.CanAcceptAlarmWithoutConfirmation, "AlarmAcceptConfirmationRight", PermissionsEditor.CanAcceptAlarmWithoutConfirmationHint);
            clientFeaturesRight.Children.Add(alarmAcceptConfirmationRight);

            var archiveExportRight = SystemRight.CreateRight(PermissionsEditor.CanUseArchiveExport, "ArchExportRight");
            clientFeaturesRight.Children.Add(archiveExportRight);

            var canAccessExpertMode = SystemRight.CreateRight(PermissionsEditor.CanAccessExpertMode, "ArchExpertModeRight");
            clientFeaturesRight.Children.Add(canAccessExpertMode);

            var canCreateViews = SystemRight.CreateRight(PermissionsEditor.CanChangeViews, "CreateViewsRight");
            clientFeaturesRight.Children.Add(canCreateViews);


            // Added last, so it ends the client access children.
            var canRemoveBlurring = SystemRight.CreateRight(PermissionsEditor.CanRemoveBlurring, "RemoveBlurringRight");
            clientFeaturesRight.Children.Add(canRemoveBlurring);
        }
    }
}
