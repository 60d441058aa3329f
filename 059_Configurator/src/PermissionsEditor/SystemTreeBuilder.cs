/*
 * Describes the system permissions as a tree of SystemRight nodes and turns that tree into UI
 * items for one user group. CreateSystemTree builds four header rights and fills them with child
 * rights, leaving out those that DisabledFeaturesInfo marks as unavailable; each right is paired
 * with a save and a get delegate from SystemTreeConfigEditor. The two Build methods then walk the
 * rights breadth-first through a queue the caller supplies, creating read-only or editable items.
 * They set each item's check state from GetRightValue for the group and add items to collections
 * through GUIcommon.InvokeIfRequired.
 */
using Configurator.PermissionsEditor.SystemTree;
using GUISDK;
using Strings = Localization.Strings.Configurator;
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.GUI;
using System.Collections.ObjectModel;
using System.Collections;

namespace Configurator.PermissionsEditor
{
    /// <summary>
    /// Stateless: every method works only on the arguments passed to it.
    /// </summary>
    public static class SystemTreeBuilder
    {
        /// <summary>
        /// Breadth-first build of read-only items. rightsToBuild and parentQueue advance together:
        /// each dequeued right is paired with the next parent item, and every non-combobox child is
        /// pushed onto both queues at once so the pairing holds. If permissions already holds an
        /// item, its first item becomes the parent of the first right's children; otherwise those
        /// children go straight into permissions. The call empties rightsToBuild.
        /// </summary>
        public static void BuildReadOnlyTree(Queue<SystemRight> rightsToBuild, 
            UserGroup currentGroup,
            Action onExpandedChanged,            
            ObservableCollection<ReadOnlySystemPermissionsTreeItem> permissions, 
            Action onSelectionChanged,            
            Action<object> search)
        {
            var parentQueue = new Queue<ReadOnlySystemPermissionsTreeItem>();
            if (permissions.Count > 0)
                parentQueue.Enqueue(permissions.First());
            while (rightsToBuild.Count > 0)
            {
                var right = rightsToBuild.Dequeue();
                // When no parent is left, children are added at the top level of permissions.
                var parItem = parentQueue.Count > 0 ? parentQueue.Dequeue() : null;
                foreach (var child in right.Children)
                {
                    if (!child.IsCombobox)
                    {
                        ReadOnlySystemPermissionsTreeItem childTreeItem;

                        // Items start expanded; the search callback and the header flag are passed
                        // through to the item.
                        childTreeItem = new ReadOnlySystemPermissionsTreeItem(child.Name, child, parItem, search, child.IsHeader) { IsExpanded = true };
                        
                        if (parItem != null)
                        {
                            // Only the collection add goes through GUIcommon.InvokeIfRequired; the
                            // check state and event hooks below are set directly on the item.
                            GUIcommon.InvokeIfRequired(() =>
                            {
                                parItem.Items.Add(childTreeItem);
                            });
                        }
                        else
                        {
                            GUIcommon.InvokeIfRequired(() =>
                            {
                                permissions.Add(childTreeItem);
                            });
                        }

                        // Check state comes from the right's value for the given group, and both
                        // change events are forwarded to the caller's callbacks.
                        childTreeItem.IsChecked = child.GetRightValue(currentGroup);
                        childTreeItem.SelectedChanged += onSelectionChanged;
                        childTreeItem.ExpandedChanged += onExpandedChanged;
                        parentQueue.Enqueue(childTreeItem);
                        // The child is queued as a right so its own children are visited in a
                        // later round, under the item just queued as parent.
                        rightsToBuild.Enqueue(child);
                    }
                }

                // Second pass over the same children. Combobox rights get no tree item of their
                // own; the one whose value is true for the group becomes the parent's selected
                // combobox item. If several are true, the last one in Children wins; if none is
                // true, SelectedComboBoxItem is left unchanged.
                foreach (var child in right.Children)
                {
                    if (child.IsCombobox)
                    {
                        if (child.GetRightValue(currentGroup))
                        {
                            // This item has no parent or search callback and is not hooked to the
                            // change events; it serves only as the displayed selection.
                            var childTreeItem = new ReadOnlySystemPermissionsTreeItem(child.Name, child, null, null, false)
                            {
                                IsChecked = true
                            };
                            if (parItem != null)
                                parItem.SelectedComboBoxItem = childTreeItem;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Breadth-first build of editable items. Unlike the read-only version, combobox children
        /// become SystemPermissionsComboboxItem entries in the parent's ChooseOneItems list. Every
        /// child, combobox or not, is queued in rightsToBuild, while only tree items are queued as
        /// parents. No selection or search callbacks are attached here.
        /// </summary>
        public static void BuildEditableTree(Queue<SystemRight> rightsToBuild,
            UserGroup currentGroup,            
            Action onExpandedChanged, 
            ObservableCollection<EditableSystemPermissionsTreeItem> permissions)
        {
            var parentQueue = new Queue<EditableSystemPermissionsTreeItem>();
            if (permissions.Count > 0)
                parentQueue.Enqueue(permissions.First());
            while (rightsToBuild.Count > 0)
            {
                var right = rightsToBuild.Dequeue();
                var parItem = parentQueue.Count > 0 ? parentQueue.Dequeue() : null;
                
                foreach (var child in right.Children)
                {
                    if (child.IsCombobox)
                    {
                        var combobox = new SystemPermissionsComboboxItem(child.Name, child, parItem);
                        // A combobox right met with no parent item is still created and checked,
                        // but it is not attached anywhere.
                        if (parItem != null) 
                            parItem.ChooseOneItems.Add(combobox);
                        combobox.IsChecked = child.GetRightValue(currentGroup);
                    }
                    else
                    {
                        var childTreeItem = new EditableSystemPermissionsTreeItem(child.Name, child, parItem, child.IsHeader) { IsExpanded = true };
                        if (parItem != null)
                        {
                            GUIcommon.InvokeIfRequired(() =>
                            {
                                parItem.Items.Add(childTreeItem);
                            });
                        }
                        else
                        {
                            GUIcommon.InvokeIfRequired(() =>
                            {
                                permissions.Add(childTreeItem);
                            });
                        }

                        childTreeItem.IsChecked = child.GetRightValue(currentGroup);
                        childTreeItem.ExpandedChanged += onExpandedChanged;
                        parentQueue.Enqueue(childTreeItem);
                    }
                    // Runs for each child regardless of kind, after the if/else.
                    rightsToBuild.Enqueue(child);
                }
            }
        }

        /// <summary>
        /// Returns the four header rights in display order: camera access, configuration, client
        /// access, external components. The Fill calls run in a different order, which does not
        /// change the result, since each call only adds children to a header already placed in the
        /// list. currentGroup is used here only to decide whether one configuration right appears.
        /// </summary>
        public static List<SystemRight> CreateSystemTree(DisabledFeaturesInfo disabledFeaturesInfo, UserGroup currentGroup)
        {
            var configureRigth = SystemRight.CreateHeaderRight(Strings.PermissionsEditor.ConfigureHeader);
            var cameraAccessRigth = SystemRight.CreateHeaderRight(Strings.PermissionsEditor.CameraAccessHeader);
            var clientRights = SystemRight.CreateHeaderRight(Strings.PermissionsEditor.ClientAccess);
            var externalComponentsAccess = SystemRight.CreateHeaderRight(Strings.PermissionsEditor.ExternalAccess);

            var systemRights = new List<SystemRight>
            {
                cameraAccessRigth,
                configureRigth,
                clientRights,
                externalComponentsAccess
            };

            FillClientRights(clientRights, disabledFeaturesInfo);
            FillExternalComponentsAccessRights(externalComponentsAccess);
            FillCameraAccessRights(cameraAccessRigth, disabledFeaturesInfo);
            FillConfigureSystemRights(configureRigth, disabledFeaturesInfo, currentGroup);

            return systemRights;
        }

        /// <summary>
        /// Adds sound, guard mode, PTZ and recording rights under the camera header, in that order;
        /// the recording right is added after the PTZ priorities are attached.
        /// </summary>
        static void FillCameraAccessRights(SystemRight cameraAccessRight, DisabledFeaturesInfo disabledFeaturesInfo)
        {
            var receiveSoundRight = SystemRight.CreateRight(Strings.PermissionsEditor.CanReceiveSound,
                SystemTreeConfigEditor.SaveReceiveSoundRight,
                SystemTreeConfigEditor.GetReceiveSoundRight);
            cameraAccessRight.Children.Add(receiveSoundRight);

            var transmitSoundRight = SystemRight.CreateRight(Strings.PermissionsEditor.CanTransmitSound,
                SystemTreeConfigEditor.SaveTransmitSoundRight,
                SystemTreeConfigEditor.GetTransmitSoundRight);
            cameraAccessRight.Children.Add(transmitSoundRight);

            var changeGuardModeRight = SystemRight.CreateRight(Strings.PermissionsEditor.CanChangeChannelsModeRight,
                SystemTreeConfigEditor.SaveChangeGuardModeRight,
                SystemTreeConfigEditor.GetChangeGuardModeRight);
            cameraAccessRight.Children.Add(changeGuardModeRight);

            var controlPtzRight = SystemRight.CreateRight(Strings.PermissionsEditor.CanPTZRight,
                SystemTreeConfigEditor.SaveControlPtzRight,
                SystemTreeConfigEditor.GetControlPtzRight);
            cameraAccessRight.Children.Add(controlPtzRight);

            // When PTZ priority is available, every PtzPriorityLevel value except INVALID becomes
            // a combobox child of the PTZ right. They are added in the order Enum.GetValues
            // returns them, sorted by underlying value, and all share one save delegate and one
            // get delegate.
            if (!disabledFeaturesInfo.IsPtzPriorityDisabled())
            {
                var ptzPriorityLevels = new List<SystemRight>();
                foreach (PtzPriorityLevel level in Enum.GetValues(typeof(PtzPriorityLevel)).OfType<PtzPriorityLevel>().ToList())
                {
                    if (level != PtzPriorityLevel.INVALID)
                    {
                        var creatorRight = SystemRight.CreateComboboxRightFromEnum(level,
                                SystemTreeConfigEditor.SaveControlPtzPriority,
                                SystemTreeConfigEditor.GetControlPtzPriority);
                        ptzPriorityLevels.Add(creatorRight);
                    }
                }
                controlPtzRight.Children.AddRange(ptzPriorityLevels);
            }

            var changeRecordModeRight = SystemRight.CreateRight(Strings.PermissionsEditor.CanManageRec,
                SystemTreeConfigEditor.SaveChangeRecordModeRight,
                SystemTreeConfigEditor.GetChangeRecordModeRight);
            cameraAccessRight.Children.Add(changeRecordModeRight);
        }

        /// <summary>
        /// Password change, workplace and plugin data rights always appear; the general
        /// configuration right appears only when IsConfigRightAvailable is true.
        /// </summary>
        static void FillConfigureSystemRights(SystemRight configureRight, DisabledFeaturesInfo disabledFeaturesInfo, UserGroup currentGroup)
        {
            var changePassRight = SystemRight.CreateRight(Strings.PermissionsEditor.ChangePassRight,
               SystemTreeConfigEditor.SaveChangePassRight,
               SystemTreeConfigEditor.GetChangePassRight);
            configureRight.Children.Add(changePassRight);

            if (disabledFeaturesInfo.IsConfigRightAvailable())
            {
                var configRight = SystemRight.CreateRight(Strings.PermissionsEditor.CanConfigRight,
                                  SystemTreeConfigEditor.SaveConfigRight,
                                  SystemTreeConfigEditor.GetConfigRight);
                configureRight.Children.Add(configRight);
            }

            var configWorkplace = SystemRight.CreateRight(Strings.PermissionsEditor.CanConfigureWorkplace,
                                    SystemTreeConfigEditor.SaveConfigureWorkplaceRight,
                                    SystemTreeConfigEditor.GetConfigureWorkplaceRight);
            configureRight.Children.Add(configWorkplace);

            // New-camera access is left out only when config rights are unavailable and the group
            // is a junior admin at the same time. For example, an unavailable config right with a
            // non-junior group still gets the item.
            if (disabledFeaturesInfo.IsConfigRightAvailable() || !currentGroup.IsJuniorAdmin)
            {
                var accessNewCamera = SystemRight.CreateRight(Strings.PermissionsEditor.CanAccessNewCamera,
                                    SystemTreeConfigEditor.SaveAccessNewCameraRight,
                                    SystemTreeConfigEditor.GetAccessNewCameraRight);
                configureRight.Children.Add(accessNewCamera);
            }

            var changePluginsData = SystemRight.CreateRight(Strings.PermissionsEditor.CanChangDataFromIntellectualPlugins,
                SystemTreeConfigEditor.SaveChangDataFromIntellectualPluginsRight,
                SystemTreeConfigEditor.GetChangDataFromIntellectualPluginsRight);
            configureRight.Children.Add(changePluginsData);
        }

        /// <summary>
        /// Two rights with no children and no conditions, placed under the external components
        /// header.
        /// </summary>
        static void FillExternalComponentsAccessRights(SystemRight externalComponentsAccess)
        {
            var mobilePushComponentAccess = SystemRight.CreateRight(Strings.PermissionsEditor.CanReceiveMobilePush, SystemTreeConfigEditor.SaveMobilePushValue, SystemTreeConfigEditor.GetMobilePushValue);
            externalComponentsAccess.Children.Add(mobilePushComponentAccess);

            var mobileServerAccess = SystemRight.CreateRight(Strings.PermissionsEditor.CanConnectToMobileServer, SystemTreeConfigEditor.SaveMobileServerAccessValue, SystemTreeConfigEditor.GetMobileServerAccessValue);
            externalComponentsAccess.Children.Add(mobileServerAccess);
        }

        /// <summary>
        /// Unified log, and video wall and chat when they are enabled, each become a right whose
        /// children are two combobox choices. These are followed by single rights for reports,
        /// archive marks, search, plans when enabled, closing the client, archive export and expert
        /// mode.
        /// </summary>
        static void FillClientRights(SystemRight clientFeaturesRight, DisabledFeaturesInfo disabledFeaturesInfo)
        {
            #region unified_log_access
            var unifiedLogAccess = new List<SystemRight>()
            {
                SystemRight.CreateComboboxRight(Strings.PermissionsEditor.OnlyCurrentUserInUnifiedLog,
                    SystemTreeConfigEditor.SaveUnifiedLogRight,
                    SystemTreeConfigEditor.GetUnifiedLogRightValue),

                SystemRight.CreateComboboxRight(Strings.PermissionsEditor.AllUsersInUnifiedLog,
                    SystemTreeConfigEditor.SaveAllUsersInUnifiedLogRight,
                    SystemTreeConfigEditor.GetAllUsersInUnifiedLogRightValue)
            };

            // Header right with its own save and get delegates; the two choices above are attached
            // as its children after it is added to the client header.
            var unifiedLog = SystemRight.CreateRight(Strings.PermissionsEditor.UnifiedLogAccessRight,
                SystemTreeConfigEditor.SaveUnifiedLogHeader,
                    SystemTreeConfigEditor.GetUnifiedLogHeaderValue);
            clientFeaturesRight.Children.Add(unifiedLog);
            unifiedLog.Children.AddRange(unifiedLogAccess);
            #endregion

            #region video_wall_access
            // Video wall and chat are built only when their Is...Disabled check returns false.
            if (!disabledFeaturesInfo.IsVideowallDisabled())
            {
                var videoWallAccess = new List<SystemRight>
                {
                    SystemRight.CreateComboboxRight(Strings.PermissionsEditor.OnlyWatch,
                        SystemTreeConfigEditor.SaveVideowallBrowsingValue,
                        SystemTreeConfigEditor.GetVideowallBrowsingValue),

                    SystemRight.CreateComboboxRight(Strings.PermissionsEditor.WatchAndConfigure,
                        SystemTreeConfigEditor.SaveVideowallConfigureValue,
                        SystemTreeConfigEditor.GetVideowallConfigureValue)
                };

                var videoWall = SystemRight.CreateRight(Strings.PermissionsEditor.UnifiedLogAccess,
                            SystemTreeConfigEditor.SaveVideowallHeader,
                            SystemTreeConfigEditor.GetVideowallHeaderValue);
                clientFeaturesRight.Children.Add(videoWall);
                videoWall.Children.AddRange(videoWallAccess);
            }
            #endregion

            #region chat_access
            if (!disabledFeaturesInfo.IsChatDisabled())
            {
                var chatAccess = new List<SystemRight>
                {
                    SystemRight.CreateComboboxRight(Strings.PermissionsEditor.OnlyReadingMessages,
                        SystemTreeConfigEditor.SaveChatBrowsingValue,
                        SystemTreeConfigEditor.GetChatBrowsingValue),

                    SystemRight.CreateComboboxRight(Strings.PermissionsEditor.ReadAndWriteAccess,
                        SystemTreeConfigEditor.SaveChatSendingValue,
                        SystemTreeConfigEditor.GetChatSendingValue)
                };

                var chat = SystemRight.CreateRight(Strings.PermissionsEditor.ChatAccess,
                    SystemTreeConfigEditor.SaveChatHeaderValue,
                    SystemTreeConfigEditor.GetChatHeaderValue);
                clientFeaturesRight.Children.Add(chat);
                chat.Children.AddRange(chatAccess);
            }
            #endregion

            var reportsAccess = SystemRight.CreateRight(Strings.PermissionsEditor.ReportAccess,
                SystemTreeConfigEditor.SaveReportsValue,
                SystemTreeConfigEditor.GetReportsValue);
            clientFeaturesRight.Children.Add(reportsAccess);

            var archMark = SystemRight.CreateRight(Strings.PermissionsEditor.ArchMarksAccess,
                SystemTreeConfigEditor.SaveArchMarksValue,
                SystemTreeConfigEditor.GetArchMarksValue);
            clientFeaturesRight.Children.Add(archMark);

            var interSearch = SystemRight.CreateRight(Strings.PermissionsEditor.SearchAccess,
                SystemTreeConfigEditor.SaveInterSearchValue,
                SystemTreeConfigEditor.GetInterSearchValue);
            clientFeaturesRight.Children.Add(interSearch);            

            // Plans use the opposite style of check and appear only when IsPlansEnabled returns
            // true.
            if (disabledFeaturesInfo.IsPlansEnabled())
            {
                var planAccess = SystemRight.CreateRight(Strings.PermissionsEditor.PlanAccess,
                SystemTreeConfigEditor.SavePlansValue,
                SystemTreeConfigEditor.GetPlansValue);
                clientFeaturesRight.Children.Add(planAccess);
            }

            var close = SystemRight.CreateRight(Strings.PermissionsEditor.CanCloseRight,
                SystemTreeConfigEditor.SaveCanCloseClientValue,
                SystemTreeConfigEditor.GetCanCloseClientValue);
            clientFeaturesRight.Children.Add(close);
            

            var archExportRight = SystemRight.CreateRight(Strings.PermissionsEditor.CanUseArchiveExport,
                SystemTreeConfigEditor.SaveArchExportValue,
                SystemTreeConfigEditor.GetArchExportValue);
            clientFeaturesRight.Children.Add(archExportRight);

            var archExpertMode = SystemRight.CreateRight(Strings.PermissionsEditor.CanAccessExpertMode,
                SystemTreeConfigEditor.SaveArchExpertModeValue,
                SystemTreeConfigEditor.GetArchExpertModeValue);
            clientFeaturesRight.Children.Add(archExpertMode);
        }
    }
}
