/*
 * Acts as the "all servers" row above the server rows: its check state follows the children, and
 * checking it pushes the state down to them. ChildParentStateManager does the combining. This
 * class feeds it fresh ItemCheckable wrappers over the shared row collection on each call, and
 * sets its own IsChecked when the manager raises ParentCheckedStateChanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Configurator.TabPermissions.Servers
{
    class HeaderServerItemVm : ServerItemVm
    {
        private readonly ObservableCollection<ServerItemVm> _childs;

        /// <summary>
        /// Rebuilt on every read, so it reflects the collection as it is now, including the header
        /// itself once inserted. The wrapper exposes IsHeader so the header can be told apart.
        /// </summary>
        private IEnumerable<ICheckableItem> CheckableChilds => _childs.Select(itemVm => new ItemCheckable(itemVm)).Cast<ICheckableItem>().ToList();

        private readonly ChildParentStateManager _itemChecker = new ChildParentStateManager();

        public HeaderServerItemVm(ObservableCollection<ServerItemVm> childs)
            : base(false, true, Localization.Strings.Configurator.PermissionsEditor.AllServers, null)
        {
            _childs = childs;
            foreach (var serverItemVm in _childs)
            {
                // Only rows present at construction are subscribed; a change in any of them
                // recomputes the header state.
                serverItemVm.RightIsActiveChanged += ChildItemOnRightIsActiveChanged;
            }

            _itemChecker.ParentCheckedStateChanged += b =>
            {
                IsChecked = b;
            };
            // Sets the initial header state from the children as loaded.
            _itemChecker.SetStateForParent(CheckableChilds);

            IsHeader = true;
        }

        private void ChildItemOnRightIsActiveChanged()
        {
            _itemChecker.SetStateForParent(CheckableChilds);
        }

        protected override void UpdateCheckedStateForChildren(bool? newValue)
        {
            // Called when the header itself is toggled; it sends the new value, which may be null,
            // to the children.
            _itemChecker.SetStatesForChildren(newValue, CheckableChilds);
        }

        /// <summary>
        /// Adapts a server row to ICheckableItem, reading and writing the row's own IsChecked.
        /// </summary>
        class ItemCheckable : ICheckableItem
        {
            private readonly ServerItemVm _itemVm;

            public ItemCheckable(ServerItemVm itemVm)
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
