/*
 * Lists every security map in the config as a checkbox row for one user group, and writes the
 * checked set back as that group's allowed maps. FillSecMapsList picks the group and builds the
 * rows, Reinitialize rebuilds them for the same group, and SaveChanges commits. Reinitialize and
 * SaveChanges both need a group to have been set first. In editable mode, a header row placed
 * first checks or unchecks all rows at once.
 */
using System.Collections.ObjectModel;
using Gardalor;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.SecMaps
{
    class SecMapsStageVm : BaseViewModel, IStage
    {
        private readonly CommonConfig _config;
        private UserGroup _selectedGroup;

        public SecMapsStageVm(bool isReadOnly, CommonConfig config)
        {
            _config = config;
            IsReadOnly = isReadOnly;
            SecMapItems = new ObservableCollection<SecMapItemVm>();
        }

        public ObservableCollection<SecMapItemVm> SecMapItems
        {
            get { return NotifyPropertyGet(() => SecMapItems); }
            private set { NotifyPropertySet(() => SecMapItems, value); }
        }

        public bool IsReadOnly
        {
            get { return NotifyPropertyGet(() => IsReadOnly); }
            private set { NotifyPropertySet(() => IsReadOnly, value); }
        }

        public bool AnyItemsExist
        {
            get { return NotifyPropertyGet(() => AnyItemsExist); }
            private set { NotifyPropertySet(() => AnyItemsExist, value); }
        }

        public string Name => Localization.Strings.Configurator.PermissionsEditor.Profiles;

        public bool IsStageChecked
        {
            get { return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }

        public void FillSecMapsList(UserGroup selectedGroup)
        {
            // A null group is ignored, keeping the previous group and rows.
            if (selectedGroup == null)
            {
                return;
            }
            _selectedGroup = selectedGroup;
            FillList();
        }

        public void SaveChanges()
        {
            // Every map is forbidden first and then the checked ones are allowed again, so a map
            // left unchecked ends up forbidden even if it was allowed before. For example, with
            // maps A, B and C and only B checked, the group is left with B alone.
            var groupId = _selectedGroup.Id;

            foreach (var secMap in _config.SecMaps)
            {
                _config.ForbidSecMap(groupId, secMap);
            }

            foreach (var item in SecMapItems)
            {
                // The header row has no map and only mirrors its children.
                if (item.IsHeader)
                {
                    continue;
                }
                if (item.IsChecked == true)
                {
                    _config.AllowSecMap(groupId, item.SecMap);
                }
            }
        }

        public void Reinitialize()
        {
            FillList();
        }

        private void FillList()
        {
            // Rows are rebuilt from scratch, and each is checked if the group currently has that
            // map.
            SecMapItems.Clear();

            var secMaps = _config.SecMaps;
            int colorIndex = 0;
            foreach (var secMap in secMaps)
            {
                var sm = _config.UserGroupHasSecMap(_selectedGroup.Id, secMap);
                var secMapItemVm = new SecMapItemVm(IsReadOnly, true, secMap.Name, secMap);
                SecMapItems.Add(secMapItemVm);
                colorIndex = colorIndex == 0 ? 1 : 0;
                secMapItemVm.IsChecked = sm;
            }
            // Computed before the header is inserted, so a header alone does not count as content.
            AnyItemsExist = (SecMapItems.Count > 0);
            if (IsReadOnly)
            {
                return;
            }
            // The header is given the list of map rows before it is placed at index 0.
            var headerVm = new HeaderSecMapItemVm(SecMapItems);
            SecMapItems.Insert(0, headerVm);
        }
    }
}
