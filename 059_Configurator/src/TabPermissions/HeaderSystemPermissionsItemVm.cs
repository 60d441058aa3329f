using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Configurator.TabPermissions
{
    /// <summary>
    /// Header row "all groups" of a groups list: its check box shows the rows' common state and sets
    /// every row the user may change.
    /// </summary>
    internal class HeaderSystemPermissionsItemVm : SystemPermissionsItemVm
    {
        private readonly ObservableCollection<SystemPermissionsItemVm> _childs;
        private readonly ChildParentStateManager _itemChecker = new ChildParentStateManager();

        public HeaderSystemPermissionsItemVm(ObservableCollection<SystemPermissionsItemVm> childs)
            : base(Localization.Strings.Configurator.PermissionsEditor.AllGroups, true, Guid.Empty, false)
        {
            _childs = childs;
            foreach (var child in _childs)
            {
                child.RightIsActiveChanged += () => _itemChecker.SetStateForParent(CheckableChilds);
            }

            _itemChecker.ParentCheckedStateChanged += state => IsChecked = state;
            _itemChecker.SetStateForParent(CheckableChilds);
            IsHeader = true;
        }

        private IEnumerable<ICheckableItem> CheckableChilds =>
            _childs.Select(itemVm => new ItemCheckable(itemVm)).Cast<ICheckableItem>().ToList();

        protected override void UpdateCheckedStateForChildren(bool? newValue)
        {
            _itemChecker.SetStatesForChildren(newValue, CheckableChilds);
        }

        private class ItemCheckable : ICheckableItem
        {
            private readonly SystemPermissionsItemVm _itemVm;

            public ItemCheckable(SystemPermissionsItemVm itemVm)
            {
                _itemVm = itemVm;
            }

            public bool? IsChecked
            {
                get { return _itemVm.IsChecked; }
                set { _itemVm.IsChecked = value; }
            }

            public bool IsHeader => _itemVm.IsHeader;

            public bool IsEnabled => _itemVm.AllowedToChangePermissions;
        }
    }
}
