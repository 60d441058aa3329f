/*
 * Code-behind for an editable system-permissions tree control, together with the view-model node
 * used for each row of a tri-state permissions tree. Setting a node's IsChecked to true or false
 * pushes that value down to all its descendants. The change then makes each ancestor in turn
 * recompute its own state from all of its descendants. The _disableSetIsChecked flag lets this
 * internal write-back update the property without starting the cascade again. The node also offers
 * recursive expand and collapse helpers, and a selection event that fires only when the node
 * becomes selected.
 */
using Gardalor.GUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace Configurator.PermissionsEditor.SystemTree
{
    /// <summary>
    /// Логика взаимодействия для EditableSystemPermissionsTree.xaml
    /// </summary>
    public partial class EditableSystemPermissionsTree : UserControl
    {
        public EditableSystemPermissionsTree()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Each node owns its Items collection. The parent link is fixed at construction, and upward
    /// propagation depends on it.
    /// </summary>
    public class ReadOnlySystemPermissionsTreeItem : GUISDK.Helpers.BaseViewModel, IExpandedTree
    {
        /// <summary>
        /// While true, the IsChecked setter only stores the value and does not cascade, which stops
        /// the recursion between the setter and SetIsChecked.
        /// </summary>
        private bool _disableSetIsChecked;
        private readonly ReadOnlySystemPermissionsTreeItem _parent;
        private readonly bool _needUpdateParent;

        public event Action ExpandedChanged;
        public event Action SelectedChanged;

        public bool? IsChecked
        {
            get { return NotifyPropertyGet(() => IsChecked); }
            set
            {
                var oldValue = IsChecked;
                var newValue = value;
                // Setting the same value does nothing, so no notification and no cascade happen.
                if(oldValue == newValue)
                {
                    return;
                }
                NotifyPropertySet(() => IsChecked, newValue);
                if (!_disableSetIsChecked)
                {
                    // The setter has already stored the value, so the node itself is not written
                    // again (needCurUpdate false). Only the children and the parent are updated.
                    SetIsChecked(newValue, true, false, _needUpdateParent);
                }
            }
        }

        public bool IsExpanded
        {
            get
            {
                return NotifyPropertyGet(() => IsExpanded);
            }
            set
            {
                // ExpandedChanged is raised on every assignment, even when the value does not
                // change.
                NotifyPropertySet(() => IsExpanded, value);
                ExpandedChanged?.Invoke();
            }
        }

        public ICommand EditAllGroupsAccessToRightCommand { get { return NotifyPropertyGet(() => EditAllGroupsAccessToRightCommand); } private set { NotifyPropertySet(() => EditAllGroupsAccessToRightCommand, value); } }

        public bool IsSelected
        {
            get { return NotifyPropertyGet(() => IsSelected); }
            set
            {
                // The value is worked out before the store, so SelectedChanged fires only on a
                // change from unselected to selected.
                var newValueTrue = value && !IsSelected;
                NotifyPropertySet(() => IsSelected, value);
                if (newValueTrue)
                {
                    SelectedChanged?.Invoke();
                }
            }
        }

        public bool IsHeader { get { return NotifyPropertyGet(() => IsHeader); } set { NotifyPropertySet(() => IsHeader, value); } }

        public string Name { get { return NotifyPropertyGet(() => Name); } private set { NotifyPropertySet(() => Name, value); } }

        public System.Collections.ObjectModel.ObservableCollection<ReadOnlySystemPermissionsTreeItem> Items { get { return NotifyPropertyGet(() => Items); } private set { NotifyPropertySet(() => Items, value); } }

        public ReadOnlySystemPermissionsTreeItem SelectedComboBoxItem { get { return NotifyPropertyGet(() => SelectedComboBoxItem); } set { NotifyPropertySet(() => SelectedComboBoxItem, value); } }

        public SystemRight SystemRight { get; }

        /// <summary>
        /// Applies the same expanded state to this node and, recursively, to every descendant.
        /// </summary>
        public void ExpandAll(bool isExpanded)
        {
            IsExpanded = isExpanded;
            Items.ToList().ForEach(c => c.ExpandAll(isExpanded));
        }

        /// <summary>
        /// A collapsed node counts as expanded when it has no children. For example, a collapsed
        /// leaf returns true, but a collapsed node with one child returns false.
        /// </summary>
        public bool AreAllExpanded()
        {
            if (!IsExpanded && Items.Count > 0)
            {
                return false;
            }
            bool areExpanded = true;
            // ForEach cannot break, so the flag makes the remaining children return early after
            // the first false result.
            Items.ToList().ForEach(a =>
            {
                if (!areExpanded)
                {
                    return;
                }
                areExpanded = a.AreAllExpanded();
            });
            return areExpanded;
        }

        /// <summary>
        /// The mirror of AreAllExpanded: an expanded leaf still counts as collapsed.
        /// </summary>
        public bool AreAllCollapsed()
        {
            if (IsExpanded && Items.Count > 0)
            {
                return false;
            }
            bool areCollapsed = true;
            Items.ToList().ForEach(c =>
            {
                if (!areCollapsed)
                {
                    return;
                }
                areCollapsed = c.AreAllCollapsed();
            });
            return areCollapsed;
        }

        public ReadOnlySystemPermissionsTreeItem(string name, SystemRight systemRight, ReadOnlySystemPermissionsTreeItem parent, Action<object> searchCommand, bool isHeader)
        {
            Name = name;
            SystemRight = systemRight;
            _parent = parent;
            // Always true, so every direct user change to IsChecked also re-evaluates the
            // ancestors.
            _needUpdateParent = true;
            IsHeader = isHeader;
            Items = new System.Collections.ObjectModel.ObservableCollection<ReadOnlySystemPermissionsTreeItem>();
            // With no search action the command stays unset.
            if (searchCommand != null)
            {
                EditAllGroupsAccessToRightCommand = new RelayCommand(searchCommand);
            }
        }

        private void SetIsChecked(bool? value, bool updateChildren = true, bool needCurUpdate = true, bool updateParent = true)
        {
            if (needCurUpdate)
            {
                _disableSetIsChecked = true;
                // A node under a parent that is explicitly false is forced to false whatever value
                // arrives. A null or true parent lets the value through.
                IsChecked = _parent != null && _parent.IsChecked == false ? false : value;
                _disableSetIsChecked = false;
            }
            // A null (mixed) value is never pushed down, so children keep their own states.
            if (updateChildren && value != null)
            {
                // Children update themselves and their own subtrees but skip the parent step; the
                // one parent update at the end of this call covers them.
                Items.ToList().ForEach(c => c.SetIsChecked(value, needCurUpdate: true, updateParent: false));
            }
            if (updateParent)
            {
                _parent?.VerifyCheckedState();
            }
        }

        /// <summary>
        /// Looks at every descendant, not only the direct children, in breadth-first order. It
        /// returns their common IsChecked value, or null as soon as two differ. A node with no
        /// children also gives null.
        /// </summary>
        private new bool? GetState()
        {
            bool? @checked = null;
            int t = 0;
            Queue<ReadOnlySystemPermissionsTreeItem> queue = new Queue<ReadOnlySystemPermissionsTreeItem>();
            foreach (ReadOnlySystemPermissionsTreeItem child in Items)
            {
                queue.Enqueue(child);
            }
            while (queue.Count > 0)
            {
                ReadOnlySystemPermissionsTreeItem item = queue.Dequeue();

                bool? state = item.IsChecked;
                // The first descendant seen sets the value to compare against. Example: children
                // true and true but a grandchild false gives null; all true gives true.
                if (t == 0)
                {
                    @checked = state;
                    t++;
                }
                else if (!@checked.Equals(state))
                {
                    @checked = null;
                    break;
                }

                foreach (ReadOnlySystemPermissionsTreeItem child in item.Items)
                {
                    queue.Enqueue(child);
                }
            }
            return @checked;
        }

        /// <summary>
        /// Called by a child after a change. It stores the recomputed state under the guard so the
        /// setter does not push it back down to the children.
        /// </summary>
        private void VerifyCheckedState()
        {
            bool? state = GetState();
            _disableSetIsChecked = true;
            IsChecked = state;
            _disableSetIsChecked = false;
            // No child update and no self write, but updateParent keeps its default of true, so
            // the check continues up to the root.
            SetIsChecked(state, false, false);
        }
    }
}
