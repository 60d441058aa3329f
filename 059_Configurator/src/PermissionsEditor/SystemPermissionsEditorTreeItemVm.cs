/*
 * Models one node of a checkable tree whose checkbox state has three values: true, false, or null
 * for mixed. Setting IsChecked from outside pushes a definite value down to every descendant. It
 * then asks the parent to recompute itself from its children, and that recomputation climbs to the
 * root. The _disableSetIsChecked flag lets internal code assign IsChecked without re-entering that
 * propagation.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.TabPermissions
{
    public class SystemPermissionsEditorTreeItemVm : BaseViewModel
    {
        public ObservableCollection<SystemPermissionsEditorTreeItemVm> Items
        {
            get => NotifyPropertyGet(() => Items);
            private set => NotifyPropertySet(() => Items, value);
        }

        /// <summary>
        /// Raised only around internal assignments, so the IsChecked setter stores the value
        /// without starting another propagation pass.
        /// </summary>
        private bool _disableSetIsChecked = false;
        public bool? IsChecked
        {
            get { return NotifyPropertyGet(() => IsChecked); }
            set
            {
                // An unchanged value stores nothing and starts no propagation.
                if (IsChecked == value)
                    return;

                NotifyPropertySet(() => IsChecked, value);

                if (_disableSetIsChecked == false)
                    SetIsChecked(value, true, true);
            }
        }

        public bool IsSelected
        {
            get => NotifyPropertyGet(() => IsSelected);
            set => NotifyPropertySet(() => IsSelected, value);
        }

        public bool IsExpanded
        {
            get => NotifyPropertyGet(() => IsExpanded);
            set => NotifyPropertySet(() => IsExpanded, value);
        }

        public string Name
        {
            get => NotifyPropertyGet(() => Name);
            private set => NotifyPropertySet(() => Name, value);
        }

        public bool IsObject
        {
            get => NotifyPropertyGet(() => IsObject);
            private set => NotifyPropertySet(() => IsObject, value);
        }

        public bool IsCurrent
        {
            get => NotifyPropertyGet(() => IsCurrent);
            private set => NotifyPropertySet(() => IsCurrent, value);
        }

        public Guid Id { get; }

        public bool AllowedToChangePermissions { get; }

        /// <summary>
        /// Leaves _parent null, so an item built this way acts as a root and upward recomputation
        /// stops at it.
        /// </summary>
        protected SystemPermissionsEditorTreeItemVm(string name, Guid id, bool isObject, bool isCurrent, bool allowedToChangePermissions)
        {
            Items = new ObservableCollection<SystemPermissionsEditorTreeItemVm>();

            Name = name;
            Id = id;
            IsObject = isObject;
            IsCurrent = isCurrent;
            AllowedToChangePermissions = allowedToChangePermissions;
        }

        private readonly SystemPermissionsEditorTreeItemVm _parent;

        public SystemPermissionsEditorTreeItemVm(string name, Guid id, SystemPermissionsEditorTreeItemVm parent, bool isObject, bool isCurrent, bool allowedToChangePermissions = true) 
            : this(name, id, isObject, isCurrent, allowedToChangePermissions)
        {
            _parent = parent;
        }

        /// <summary>
        /// Children arrive here with needCurUpdate true and updateParent false. Each child updates
        /// its own value unless AllowedToChangePermissions is false, yet it still recurses into its
        /// own children either way. A null value is never pushed down.
        /// </summary>
        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent, bool needCurUpdate = false)
        {
            if (needCurUpdate == true && AllowedToChangePermissions == true)
            {
                _disableSetIsChecked = true;
                IsChecked = value;
                _disableSetIsChecked = false;
            }

            if (updateChildren && value.HasValue)
                Items.ToList().ForEach(c => c.SetIsChecked(value, true, false, true));
            if (updateParent)
                _parent?.VerifyCheckedState();
        }

        /// <summary>
        /// Derives the state from direct children: children true, true, false give null, and all
        /// true gives true. With no children the result is initState, which is null by default. The
        /// result is stored without propagation, then SetIsChecked only forwards the recomputation
        /// to this node's parent.
        /// </summary>
        private void VerifyCheckedState(bool? initState = null)
        {
            var state = initState;
            for (var i = 0; i < Items.Count; i++)
            {
                var current = Items[i].IsChecked;
                if (i == 0)
                {
                    state = current;
                    continue;
                }

                if (state != current)
                {
                    state = null;
                    break;
                }
            }

            _disableSetIsChecked = true;
            IsChecked = state;
            _disableSetIsChecked = false;

            SetIsChecked(state, false, true);
        }
    }
}
