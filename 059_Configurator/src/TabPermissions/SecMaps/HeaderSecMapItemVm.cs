/*
 * Header row standing for all secmaps, keeping its checkbox in sync with its children. A child's
 * RightIsActiveChanged recomputes the header state through ChildParentStateManager, and the
 * header's own new value is pushed down to the children. Children reach the manager only through
 * ItemCheckable wrappers.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Configurator.TabPermissions.SecMaps
{
    internal class HeaderSecMapItemVm : SecMapItemVm
    {
        private readonly  ObservableCollection<SecMapItemVm> _childs;

        /// <summary>
        /// Builds a new list of wrappers on each access, so it reflects the current contents of
        /// _childs.
        /// </summary>
        private IEnumerable<ICheckableItem> CheckableChilds =>
            _childs.Select(itemVm => new ItemCheckable(itemVm)).Cast<ICheckableItem>().ToList();

        private readonly ChildParentStateManager _itemChecker = new ChildParentStateManager();

        public HeaderSecMapItemVm(ObservableCollection<SecMapItemVm> childs) : 
            base(false, true, Localization.Strings.Configurator.PermissionsEditor.AllSecmaps)
        {
            _childs = childs;

            foreach (var c in _childs)
                c.RightIsActiveChanged += ChildItemOnRightIsActiveChanged;

            // Attached before the first SetStateForParent so that the initial computed state
            // reaches IsChecked.
            _itemChecker.ParentCheckedStateChanged += b => IsChecked = b;
            _itemChecker.SetStateForParent(CheckableChilds);
            IsHeader = true;
        }

        private void ChildItemOnRightIsActiveChanged()
        {
            _itemChecker.SetStateForParent(CheckableChilds);
        }

        protected override void UpdateCheckedStateForChildren(bool? newValue)
        {
            _itemChecker.SetStatesForChildren(newValue, CheckableChilds);
        }

        /// <summary>
        /// Forwards reads and writes straight to the wrapped view model, so states set by the
        /// manager land on the real child.
        /// </summary>
        private class ItemCheckable: ICheckableItem
        {
            private readonly SecMapItemVm _itemVm;
            public ItemCheckable(SecMapItemVm itemVm)
            {
                _itemVm = itemVm;
            }

            public bool? IsChecked
            {
                get { return _itemVm.IsChecked; }
                set { _itemVm.IsChecked = value; }
            }

            public bool IsHeader => _itemVm.IsHeader;

            public bool IsEnabled => _itemVm.IsEnabled;
        }
    }
}
