using System;
using System.Collections.ObjectModel;
using System.Linq;
using Configurator.TabCameras;
using GUISDK.Helpers;

namespace Configurator.TabPermissions
{
    /// <summary>
    /// The user groups' rights to the channels being edited. Changes are written at once when
    /// applyChangesImmidiate is set, else by ApplyChanges.
    /// </summary>
    internal class GroupsPermissionsToOneChannelEditorVm : BaseViewModel
    {
        private readonly IPermissionsToOneChannelSettings _permissionsToOneChannelSettings;
        private readonly bool _applyChangesImmidiate;

        public GroupsPermissionsToOneChannelEditorVm(Guid channelId, DisabledFeaturesInfo disabledFeaturesInfo,
            IPermissionsToOneChannelSettings permissionsToOneChannelSettings, bool applyChangesImmidiate, string title,
            BasicCameraSettingsVm basicCameraSettingsVm)
        {
            _permissionsToOneChannelSettings = permissionsToOneChannelSettings;
            _applyChangesImmidiate = applyChangesImmidiate;
            Title = title;
            ShowHeader = true;
            Groups = new ObservableCollection<UserGroupItemVm>(permissionsToOneChannelSettings.GetSortedUserGroups()
                .Select(group => new UserGroupItemVm(group,
                    permissionsToOneChannelSettings.IsGrantedRtForGroup(group),
                    permissionsToOneChannelSettings.IsGrantedArchiveForGroup(group),
                    permissionsToOneChannelSettings.IsGrantedConfigureForGroup(group))));
            foreach (var group in Groups)
            {
                group.RightsChanged += OnRightsChanged;
            }
        }

        public string Title { get; }

        public bool ShowHeader { get; set; }

        public ObservableCollection<UserGroupItemVm> Groups { get; }

        public void ApplyChanges()
        {
            _permissionsToOneChannelSettings.SaveChanges(Groups.ToList());
        }

        private void OnRightsChanged(UserGroupItemVm item)
        {
            if (_applyChangesImmidiate)
            {
                _permissionsToOneChannelSettings.SaveChanges(item);
            }
        }
    }
}
