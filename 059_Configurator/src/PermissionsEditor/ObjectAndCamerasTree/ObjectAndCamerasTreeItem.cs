/*
 * View model for one node of a permissions tree of objects and cameras, with three tri-state
 * checkboxes (realtime, archive, configure) that stay consistent across the tree. A checkbox
 * change made through a property runs SetIsChecked, which pushes a definite value down to every
 * descendant and then asks the parent to recompute. VerifyCheckedState repeats that recomputation
 * upward until it reaches the root. The _disableSetIsChecked flag stops these internal writes from
 * starting a second cascade. Other methods walk the subtree recursively to expand or collapse it,
 * switch the one-permission mode, and collect the checked leaves for each permission.
 */
using Gardalor.GUI;
using GUISDK.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Configurator.TabPermissions.ObjectAndCamerasTree
{
    public class ObjectAndCamerasTreeItem : BaseViewModel, IExpandedTree
    {
        #region --Public events--

        /// <summary>
        /// Raised only when the item changes from unselected to selected, never on deselection.
        /// </summary>
        public event Action SelectedChanged;
        /// <summary>
        /// Raised on every IsExpanded assignment, even when the value does not change.
        /// </summary>
        public event Action ExpandedChanged;

        #endregion

        #region --Private Fields--

        /// <summary>
        /// Null means the children disagree (indeterminate). True and false are definite states.
        /// </summary>
        private bool? _isRealTimeChecked;
        private bool? _isArchiveTimeChecked;
        private bool? _isConfigureChecked;
        private bool _isObject;
        private bool _isSelected;
        private string _name;
        private ObservableCollection<ObjectAndCamerasTreeItem> _items;
        private ICommand _searchCommand;
        /// <summary>
        /// True only while SetIsChecked or VerifyCheckedState write a checkbox themselves, so the
        /// property setter does not start its own cascade.
        /// </summary>
        private bool _disableSetIsChecked;
        /// <summary>
        /// Null for top-level items. Upward recomputation stops here.
        /// </summary>
        private readonly ObjectAndCamerasTreeItem _parent;

        #endregion

        #region --Public Properties--

        /// <summary>
        /// Индекс
        /// </summary>
        public Guid Id { get; }

        public bool? IsRealTimeChecked
        {
            get { return _isRealTimeChecked; }
            set
            {
                if (_isRealTimeChecked == value)
                {
                    return;
                }

                _isRealTimeChecked = value;
                OnPropertyChanged("IsRealTimeChecked");

                // A change from outside: cascade to the children and then to the parent.
                // needCurUpdate is false because the field was already written above.
                if (!_disableSetIsChecked)
                {
                    SetIsChecked(value, true, true, false, ChannelPermission.Realtime);
                }
            }
        }

        public bool? IsArchiveTimeChecked
        {
            get { return _isArchiveTimeChecked; }
            set
            {
                if (_isArchiveTimeChecked == value)
                {
                    return;
                }

                _isArchiveTimeChecked = value;
                OnPropertyChanged("IsArchiveTimeChecked");

                if (!_disableSetIsChecked)
                {
                    SetIsChecked(value, true, true, false, ChannelPermission.Archive);
                }
            }
        }

        public bool? IsConfigureChecked
        {
            get { return _isConfigureChecked; }
            set
            {
                if (_isConfigureChecked == value)
                {
                    return;
                }

                _isConfigureChecked = value;
                OnPropertyChanged("IsConfigureChecked");

                if (!_disableSetIsChecked)
                {
                    SetIsChecked(value, true, true, false, ChannelPermission.Configure);
                }
            }
        }

        /// <summary>
        /// In one-permission mode the realtime box stands for both realtime and archive;
        /// UpdateArchiveCheckedLeafs reads it that way.
        /// </summary>
        public bool IsOnePermission
        {
            get { return NotifyPropertyGet(() => IsOnePermission); }
            set { NotifyPropertySet(() => IsOnePermission, value); }
        }

        public bool IsReadOnly
        {
            get { return NotifyPropertyGet(() => IsReadOnly); }
            private set { NotifyPropertySet(() => IsReadOnly, value); }
        }

        public bool IsObject
        {
            get { return _isObject; }
            private set
            {
                if (_isObject == value)
                {
                    return;
                }

                _isObject = value;
                OnPropertyChanged("IsObject");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Computed before the equality check. It is true only for a false-to-true change,
                // which is the only case that raises SelectedChanged.
                var wasNotSelected = !_isSelected && value;
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;
                OnPropertyChanged("IsSelected");
                if (wasNotSelected)
                {
                    SelectedChanged?.Invoke();
                }
            }
        }

        public bool IsExpanded
        {
            get { return NotifyPropertyGet(() => IsExpanded); }
            set
            {
                NotifyPropertySet(() => IsExpanded, value);
                // Invoked without checking whether the value changed, so listeners see repeated
                // assignments too.
                ExpandedChanged?.Invoke();
            }
        }

        public bool IsConfigureRightVisible
        {
            get { return NotifyPropertyGet(() => IsConfigureRightVisible); }
            set { NotifyPropertySet(() => IsConfigureRightVisible, value); }
        }

        public string Name
        {
            get { return _name; }
            private set
            {
                if (_name == value)
                {
                    return;
                }
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public ObservableCollection<ObjectAndCamerasTreeItem> Items
        {
            get { return _items; }
            private set
            {
                if (_items == value)
                {
                    return;
                }
                _items = value;
                OnPropertyChanged("Items");
            }
        }

        public ICommand SearchCommand
        {
            get { return _searchCommand; }
            private set
            {
                if (_searchCommand == value)
                {
                    return;
                }
                _searchCommand = value;
                OnPropertyChanged("SearchCommand");
            }
        }

        #endregion

        #region --Constructor--

        /// <summary>
        /// Parent and read-only state are fixed here. SearchCommand stays null when no callback is
        /// given.
        /// </summary>
        public ObjectAndCamerasTreeItem(string name, Guid id, ObjectAndCamerasTreeItem parent, bool isObject, bool isReadOnly, Action<object> searchCommand)
        {
            Name = name;
            Id = id;
            _parent = parent;
            IsObject = isObject;
            IsReadOnly = isReadOnly;
            Items = new ObservableCollection<ObjectAndCamerasTreeItem>();
            if (searchCommand != null)
            {
                SearchCommand = new RelayCommand(searchCommand);
            }
        }

        #endregion

        #region --Public methods--

        /// <summary>
        /// needCurUpdate writes this item's own box with the setter cascade suppressed.
        /// updateChildren passes a non-null value to every child with updateParent false and
        /// needCurUpdate true, so each descendant writes its box without rechecking its parent.
        /// updateParent asks only the parent to recompute, and that climbs to the root. A null
        /// value is never pushed down.
        /// </summary>
        public void SetIsChecked(bool? value, bool updateChildren, bool updateParent, bool needCurUpdate,
            ChannelPermission changedPermision)
        {
            if (needCurUpdate)
            {
                _disableSetIsChecked = true;
                switch (changedPermision)
                {
                    case ChannelPermission.Realtime:
                        IsRealTimeChecked = value;
                        break;
                    case ChannelPermission.Archive:
                        IsArchiveTimeChecked = value;
                        break;
                    case ChannelPermission.Configure:
                        IsConfigureChecked = value;
                        break;
                }
                _disableSetIsChecked = false;
            }
            if (updateChildren && value != null)
            {
                // ToList takes a copy, so the loop runs over a snapshot of the children rather
                // than the live collection.
                Items.ToList().ForEach(c => c.SetIsChecked(value, true, false, true, changedPermision));
            }
            if (updateParent)
            {
                _parent?.VerifyCheckedState(changedPermision);
            }
        }

        /// <summary>
        /// Sets this item's box to the value that all children share for the permission, or to null
        /// as soon as two children differ. Example: children true, true gives true; true, false
        /// gives null; an item with no children gets null. It then recurses to the parent, so every
        /// ancestor up to the root is recomputed.
        /// </summary>
        private void VerifyCheckedState(ChannelPermission channelPermission)
        {
            bool? result = null;

            for (var index = 0; index < Items.Count; index++)
            {
                bool? curChecked = null;
                switch (channelPermission)
                {
                    case ChannelPermission.Realtime:
                        curChecked = Items[index].IsRealTimeChecked;
                        break;
                    case ChannelPermission.Archive:
                        curChecked = Items[index].IsArchiveTimeChecked;
                        break;
                    case ChannelPermission.Configure:
                        curChecked = Items[index].IsConfigureChecked;
                        break;
                }
                // The first child's value seeds the result. Each later child must match it or the
                // result becomes null.
                if (index == 0)
                {
                    result = curChecked;
                }
                else
                {
                    if (result != curChecked)
                    {
                        result = null;
                        break;
                    }
                }
            }

            // The setter cascade is suppressed here. Without that, the aggregate would be pushed
            // back down and overwrite the children it came from.
            _disableSetIsChecked = true;
            switch (channelPermission)
            {
                case ChannelPermission.Realtime:
                    IsRealTimeChecked = result;
                    break;
                case ChannelPermission.Archive:
                    IsArchiveTimeChecked = result;
                    break;
                case ChannelPermission.Configure:
                    IsConfigureChecked = result;
                    break;
            }

            _disableSetIsChecked = false;
            _parent?.VerifyCheckedState(channelPermission);
        }

        /// <summary>
        /// Switches the mode for the whole subtree and converts leaf values. UpdateCheckBoxes, by
        /// contrast, only sets the flag.
        /// </summary>
        public void ChangeCheckBoxOnePermissionValue(bool isOnePermission)
        {
            UpdateAllLeafs(isOnePermission);
        }

        public void UpdateCheckBoxes(bool isOnePermission)
        {
            SetIsOnePermission(isOnePermission);
        }

        /// <summary>
        /// Each Get…Leafs method collects, depth-first, the childless items whose box is exactly
        /// true. Null and false are skipped.
        /// </summary>
        public List<ObjectAndCamerasTreeItem> GetRealTimeLeafs()
        {
            var returnedValue = new List<ObjectAndCamerasTreeItem>();
            UpdateRealTimeCheckedLeafs(returnedValue);
            return returnedValue;
        }
        public List<ObjectAndCamerasTreeItem> GetArchiveLeafs()
        {
            var returnedValue = new List<ObjectAndCamerasTreeItem>();
            UpdateArchiveCheckedLeafs(returnedValue);
            return returnedValue;
        }

        public List<ObjectAndCamerasTreeItem> GetConfigureLeafs()
        {
            var returnedValue = new List<ObjectAndCamerasTreeItem>();
            UpdateConfigureCheckedLeafs(returnedValue);
            return returnedValue;
        }

        public void ExpandAll(bool isExpanded)
        {
            IsExpanded = isExpanded;
            Items.ToList().ForEach(c => c.ExpandAll(isExpanded));
        }

        /// <summary>
        /// A collapsed item with children fails at once. A leaf counts as expanded whatever its
        /// flag. Once a child fails, the flag skips the remaining children.
        /// </summary>
        public bool AreAllExpanded()
        {
            if (!IsExpanded && Items.Count > 0)
            {
                return false;
            }

            var areExpanded = true;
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
        /// Mirror of AreAllExpanded: an expanded item with children fails at once, and leaves
        /// always pass.
        /// </summary>
        public bool AreAllCollapsed()
        {
            if (IsExpanded && Items.Count > 0)
            {
                return false;
            }

            var areCollapsed = true;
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

        #endregion

        #region --Private methods--

        private void UpdateRealTimeCheckedLeafs(List<ObjectAndCamerasTreeItem> returnedValue)
        {
            if (Items.Count == 0 && IsRealTimeChecked == true)
            {
                returnedValue.Add(this);
            }
            Items.ToList().ForEach(c => c.UpdateRealTimeCheckedLeafs(returnedValue));
        }
        private void UpdateArchiveCheckedLeafs(List<ObjectAndCamerasTreeItem> returnedValue)
        {
            // In one-permission mode a leaf's archive right is read from its realtime box.
            if (Items.Count == 0 && (IsOnePermission ? IsRealTimeChecked == true : IsArchiveTimeChecked == true))
            {
                returnedValue.Add(this);
            }
            Items.ToList().ForEach(c => c.UpdateArchiveCheckedLeafs(returnedValue));
        }

        private void UpdateConfigureCheckedLeafs(List<ObjectAndCamerasTreeItem> returnedValue)
        {
            if (Items.Count == 0 && IsConfigureChecked == true)
            {
                returnedValue.Add(this);
            }
            foreach (ObjectAndCamerasTreeItem toi in Items)
            {
                toi.UpdateConfigureCheckedLeafs(returnedValue);
            }
        }

        private void UpdateAllLeafs(bool isOnePermission)
        {
            if (Items.Count == 0)
            {
                // Entering one-permission mode: the single box becomes true if either realtime or
                // archive was true. Example: realtime false and archive true gives realtime true.
                // The setter cascade then makes the parents recompute.
                if (!IsOnePermission && isOnePermission)
                {
                    IsRealTimeChecked = IsRealTimeChecked == true || IsArchiveTimeChecked == true;
                }
                else if (IsOnePermission && !isOnePermission)
                {
                    // Leaving the mode: archive copies realtime, so both boxes start out equal.
                    IsArchiveTimeChecked = IsRealTimeChecked;
                }
            }

            // Set only after the comparison above, which has to read the leaf's old mode.
            IsOnePermission = isOnePermission;
            Items.ToList().ForEach(c => c.UpdateAllLeafs(isOnePermission));
        }

        /// <summary>
        /// Sets only the mode flag for the whole subtree and changes no checkbox values.
        /// </summary>
        private void SetIsOnePermission(bool isOnePermission)
        {
            IsOnePermission = isOnePermission;
            Items.ToList().ForEach(c => c.SetIsOnePermission(isOnePermission));
        }

        #endregion
    }
}
