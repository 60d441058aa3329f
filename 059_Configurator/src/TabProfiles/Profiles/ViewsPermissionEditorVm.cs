/*
 * Dialog model that lists user groups with a check state saying whether a given profile is
 * available to each group, and on OK writes that availability back through ProfilesProvider.
 */
using System;
using Configurator.TabPermissions;
using GUISDK;
using GUISDK.GuiEngine;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.Config;

namespace Configurator.TabProfiles.Profiles
{
    [View(typeof(SystemPermissionsEditor))]
    internal class ViewsPermissionEditorVm : ViewModelWithOkCancelOptions
    {
        private readonly ProfilesProvider _profilesProvider;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;
        private readonly Guid _profileId;

        public ViewsPermissionEditorVm(
            ProfilesProvider profilesProvider,
            Guid profileId,
            string title,
            DisabledFeaturesInfo disabledFeaturesInfo)
            : base(title, string.Empty)
        {
            _profilesProvider = profilesProvider;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _profileId = profileId;

            GroupsList = new ObservableCollection<SystemPermissionsItemVm>();
            // The list is filled once here; later provider changes are not reflected.
            FillGroupsList();
        }

        public ObservableCollection<SystemPermissionsItemVm> GroupsList { get; }

        public bool NeedCreateView { get; private set; }

        protected override Task<bool> TryProcessOkAsync()
        {
            // Only items explicitly checked count, so a null IsChecked is treated as unavailable.
            var checkedPermissionGroupIds = GetCheckedForPermissionGroupIds();
            var userGroups = _profilesProvider.GetUserGroups();
            // Every group the provider returns is written, so unchecked groups are set to
            // unavailable rather than left as they were.
            foreach (var userGroup in userGroups)
            {
                var shouldBeAvailable = checkedPermissionGroupIds.Contains(userGroup.Id);
                _profilesProvider.SetProfileAvailabilityForUserGroup(_profileId, userGroup.Id, shouldBeAvailable);
            }

            // Set only after the OK step has written all groups.
            NeedCreateView = true;
            return Task.FromResult(true);
        }
        
        private void FillGroupsList()
        {
            GroupsList.Clear();
            var userGroups = _profilesProvider.GetUserGroups()
                .OrderBy(g => g.Name)
                .ToList();

            foreach (var userGroup in userGroups)
            {
                var isForGroupActive = _profilesProvider.IsProfileForUserGroupActive(_profileId, userGroup.Id);

                // The second argument is true for non-admin groups, and for every group when
                // CanNotBeDisabled() returns true.
                var groupViewModel = new SystemPermissionsItemVm(
                    userGroup.Name,
                    _disabledFeaturesInfo.CanNotBeDisabled() || !userGroup.IsAdmin,
                    userGroup.Id,
                    isForGroupActive);
                GroupsList.Add(groupViewModel);

                groupViewModel.IsChecked = isForGroupActive;
            }

            var headerVm = new HeaderSystemPermissionsItemVm(GroupsList);
            // The header is inserted at index 0 after the groups are added, and it is built over
            // the same list; GetCheckedForPermissionGroupIds skips it through IsHeader.
            GroupsList.Insert(0, headerVm);
        }

        private List<Guid> GetCheckedForPermissionGroupIds()
        {
            return GroupsList
                .Where(group => !group.IsHeader && (group.IsChecked.HasValue && group.IsChecked.Value))
                .Select(group => group.GroupId)
                .ToList();
        }
    }
}
