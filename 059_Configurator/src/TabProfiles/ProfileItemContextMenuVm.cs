/*
 * Builds the item list for a profile item's context menu. Rename and Delete are always added.
 * EditPermission is added as a third entry only when the constructor flag is true and the current
 * user has a group that is not a junior admin. Every menu item's ActionExecuted is routed through
 * one private handler, so a subscriber listens to a single ContextMenuActionExecuted event and
 * tells the actions apart by their ContextMenuAction value.
 */
using Localization;
using GUISDK;
using GUISDK.Helpers;
using System;

namespace Configurator.TabProfiles
{
    internal class ProfileItemContextMenuVm : BaseViewModel
    {
        public ProfileItemContextMenuVm(bool areSettingsPermissionAvailable = false)
        {
            ContextMenuItems = new System.Collections.ObjectModel.ObservableCollection<ContextMenuItem>();

            var renameViewContextMenuItem = ContextMenuItem.CreateContextMenuItem(
                Strings.GUI.Tracker.BindingUtils.Rename,
                ContextMenuAction.Rename,
                true);
            renameViewContextMenuItem.ActionExecuted += OnContextMenuActionExecuted;
            ContextMenuItems.Add(renameViewContextMenuItem);

            var deleteViewContextMenuItem = ContextMenuItem.CreateContextMenuItem(
                Strings.Configurator.MapsConfigEditor.Delete,
                ContextMenuAction.Delete,
                true);
            deleteViewContextMenuItem.ActionExecuted += OnContextMenuActionExecuted;
            ContextMenuItems.Add(deleteViewContextMenuItem);

            // With the default false, the menu stops at the two items.
            if (!areSettingsPermissionAvailable)
            {
                return;
            }

            var userGroup = Gardalor.Config.UserSession.CurrentUser?.Group;
            // Example: flag true but no logged-in user, so CurrentUser?.Group yields null and the
            // permission entry is left out.
            if (userGroup == null || userGroup.IsJuniorAdmin)
            {
                return;
            }

            var setPermissionMenuItem = ContextMenuItem.CreateContextMenuItem(
                Strings.Configurator.MapsConfigEditor.EditPermission,
                ContextMenuAction.EditPermission,
                true);
            setPermissionMenuItem.ActionExecuted += OnContextMenuActionExecuted;
            ContextMenuItems.Add(setPermissionMenuItem);
        }

        public event Action<ContextMenuAction> ContextMenuActionExecuted;

        public System.Collections.ObjectModel.ObservableCollection<ContextMenuItem> ContextMenuItems { get; }

        /// <summary>
        /// Re-raises the action from any of the items; does nothing if nobody has subscribed.
        /// </summary>
        private void OnContextMenuActionExecuted(ContextMenuAction contextMenuAction)
        {
            ContextMenuActionExecuted?.Invoke(contextMenuAction);
        }
    }
}
