using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.Config;
using Configurator.TabPermissions.SystemTree;
using GUISDK.GuiEngine;

namespace Configurator.TabPermissions
{
    /// <summary>
    /// One system right across all user groups: an "all groups" row and a row per group, checked when
    /// the group has the right. OK gives the right to the checked groups and takes it from the others;
    /// administrators' groups can't be changed.
    /// </summary>
    [View(typeof(SystemPermissionsEditor))]
    internal class SystemPermissionsEditorVm : ViewModelWithOkCancelOptions
    {
        private readonly CommonConfig _config;
        private readonly SystemRight _systemRight;

        public SystemPermissionsEditorVm(CommonConfig config, SystemRight systemRight, Guid selectedGroupId, IDisabledFeaturesInfo disabledFeaturesInfo, string title)
            : base(title)
        {
            _config = config;
            _systemRight = systemRight;
            GroupsList = new ObservableCollection<SystemPermissionsItemVm>();
            foreach (UserGroup group in config.UserGroups.OrderBy(group => group, new UserGroupComparer(disabledFeaturesInfo)))
            {
                GroupsList.Add(new SystemPermissionsItemVm(group.Name, !group.IsAdmin, group.Id, group.Id == selectedGroupId)
                {
                    IsChecked = systemRight.GetRightValue(group)
                });
            }
            GroupsList.Insert(0, new HeaderSystemPermissionsItemVm(new ObservableCollection<SystemPermissionsItemVm>(GroupsList)));
        }

        public ObservableCollection<SystemPermissionsItemVm> GroupsList { get; }

        protected override Task<bool> TryProcessOkAsync()
        {
            foreach (SystemPermissionsItemVm item in GroupsList.Where(item => !item.IsHeader && item.AllowedToChangePermissions))
            {
                _systemRight.SaveRightAction(item.IsChecked == true, _config.GetGroupById(item.GroupId));
            }
            return Task.FromResult(true);
        }
    }
}
