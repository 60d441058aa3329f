/*
 * Maps a group's four channel-configuration flags to five combobox presets, writes the chosen
 * preset back to the group, and carries a tree of channels alongside. The constructor pairs each
 * preset with a getter that tests one flag combination and a saver that sets it. It checks each
 * item from its getter and selects the first checked one. SaveChanges applies the selected preset
 * to the group and then saves the tree, while Reinitialize only rebuilds the tree.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.TabPermissions.SystemTree;
using Localization.Strings;

// ReSharper disable once CheckNamespace
namespace Configurator.TabPermissions.ObjectAndCamerasTree
{
    internal class ChannelsConfigureStage : GUISDK.Helpers.BaseViewModel, IStage
    {
        public string Name { get; }

        public bool IsStageChecked
        {
            get { return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }

        /// <summary>
        /// Group whose flags decide the initial preset and receive the chosen one when SaveChanges
        /// runs.
        /// </summary>
        readonly UserGroup _userGroup;
        public SimpleTreeVm ChannelsTree { get; }


        public SystemPermissionsComboboxItem SelectedChannelsConfigureRight
        {
            get { return NotifyPropertyGet(() => SelectedChannelsConfigureRight); }
            set { NotifyPropertySet(() => SelectedChannelsConfigureRight, value); }
        }

        public List<SystemPermissionsComboboxItem> ChannelsConfigureRights { get; }

        public ChannelsConfigureStage(UserGroup userGroup, SimpleTreeVm channelsTreeVm, string stageName)
        {
            _userGroup = userGroup;
            Name = stageName;
            ChannelsTree = channelsTreeVm;

            // No access is the inverse of the configure right: it is checked when
            // CanConfigureChannels is false. Saving it with true calls
            // SaveConfigureChannelsRight(false), which clears all four flags.
            var rights = new List<SystemRight>
                {
                    SystemRight.CreateComboboxRight(Strings.Configurator.PermissionsEditor.NoAccess, (value, group) => SaveConfigureChannelsRight(!value, group), group => !GetConfigureChannelsRight(group)),
                    SystemRight.CreateComboboxRight(Strings.Configurator.PermissionsEditor.OnlyAdd,SaveOnlyAddChannelsRight,GetOnlyAddChannelsRight),
                    SystemRight.CreateComboboxRight(Strings.Configurator.PermissionsEditor.OnlyModify,SaveModifyChannelsRight,GetModifyChannelsRight),
                    SystemRight.CreateComboboxRight(Strings.Configurator.PermissionsEditor.AddAndModify,SaveAddAndModifyChannelsRight,GetAddAndModifyChannelsRight),
                    SystemRight.CreateComboboxRight(Strings.Configurator.PermissionsEditor.FullAccess,SaveFullChannelsConfigureRight,GetFullChannelsConfigureRight)
                };

            ChannelsConfigureRights = new List<SystemPermissionsComboboxItem>();
            foreach (var permission in rights)
            {
                var item = new SystemPermissionsComboboxItem(permission.Name, permission, null);
                // An item starts checked only if its getter matches the group's current flags. The
                // item keeps its SystemRight so that SaveChanges can later call the matching
                // saver.
                item.IsChecked = permission.GetRightValue(_userGroup);
                ChannelsConfigureRights.Add(item);
            }

            //выбираем дефолтное значение
            // Flags that no preset matches leave nothing selected, and they are saved unchanged.
            SelectedChannelsConfigureRight = ChannelsConfigureRights.FirstOrDefault(right => right.IsChecked.HasValue && right.IsChecked.Value);
        }

        public void SaveChanges()
        {
            // The saver always receives true, which applies the whole preset. For example, Only
            // add sets configure and add and clears modify and remove. The flags are set before
            // the tree saves, and ChannelsTreeBuilder.SaveChanges reads CanConfigureChannels of
            // the group it saves for.
            SelectedChannelsConfigureRight?.SystemRight.SaveRightAction(true, _userGroup);
            ChannelsTree.SaveChanges();
        }

        /// <summary>
        /// The preset items keep the values read in the constructor; only the tree is rebuilt.
        /// </summary>
        public void Reinitialize()
        {
            ChannelsTree.ReBuildTree();
        }

        bool GetAddAndModifyChannelsRight(UserGroup group)
        {
            // True only when configure, add and modify are set and remove is not, so a group with
            // full access does not also match this preset.
            return group.CanConfigureChannels && 
                group.CanModifyCameras && 
                group.CanAddCameras &&
                !group.CanRemoveChannels;
        }

        void SaveAddAndModifyChannelsRight(bool value, UserGroup group)
        {
            // A false value leaves every flag unchanged.
            if (value == false) return;

            group.CanConfigureChannels = true;
            group.CanAddCameras = true;
            group.CanModifyCameras = true;
            group.CanRemoveChannels = false;
        }

        bool GetOnlyAddChannelsRight(UserGroup userGroup)
        {
            return userGroup.CanConfigureChannels && 
                userGroup.CanAddCameras && 
                !userGroup.CanModifyCameras &&
                !userGroup.CanRemoveChannels;
        }

        void SaveOnlyAddChannelsRight(bool value, UserGroup userGroup)
        {
            // With true, the preset is forced by clearing modify and remove; with false, only the
            // add flag is cleared and the others stay as they were.
            if (value == true)
            {
                userGroup.CanConfigureChannels = true;
                userGroup.CanModifyCameras = false;
                userGroup.CanRemoveChannels = false;
            }

            userGroup.CanAddCameras = value;
        }

        bool GetModifyChannelsRight(UserGroup userGroup)
        {
            return userGroup.CanConfigureChannels && 
                !userGroup.CanAddCameras && 
                userGroup.CanModifyCameras &&
                !userGroup.CanRemoveChannels;
        }

        void SaveModifyChannelsRight(bool value, UserGroup userGroup)
        {
            // Mirror of the only-add saver: true clears add and remove, while false just clears
            // modify.
            if (value == true)
            {
                userGroup.CanConfigureChannels = true;
                userGroup.CanAddCameras = false;
                userGroup.CanRemoveChannels = false;
            }

            userGroup.CanModifyCameras = value;
        }

        bool GetFullChannelsConfigureRight(UserGroup userGroup)
        {
            // All four flags must be set, and this is the only preset that allows removing
            // channels.
            return userGroup.CanConfigureChannels 
                && userGroup.CanModifyCameras 
                && userGroup.CanAddCameras 
                && userGroup.CanRemoveChannels;
        }

        void SaveFullChannelsConfigureRight(bool value, UserGroup userGroup)
        {
            // False leaves the group unchanged.
            if (value == true)
            {
                userGroup.CanAddCameras = true;
                userGroup.CanModifyCameras = true;
                userGroup.CanConfigureChannels = true;
                userGroup.CanRemoveChannels = true;
            }
        }

        bool GetConfigureChannelsRight(UserGroup userGroup)
        {
            return userGroup.CanConfigureChannels;
        }

        void SaveConfigureChannelsRight(bool value, UserGroup userGroup)
        {
            // Turning configure off also clears add, modify and remove, so afterwards only the
            // no-access preset can match. Turning it on sets CanConfigureChannels alone.
            if (value == false)
            {
                userGroup.CanModifyCameras = false;
                userGroup.CanAddCameras = false;
                userGroup.CanRemoveChannels = false;
            }

            userGroup.CanConfigureChannels = value;
        }
    }
}
