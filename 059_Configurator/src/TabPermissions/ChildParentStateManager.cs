using System;
using System.Collections.Generic;
using System.Linq;

namespace Configurator.TabPermissions
{
    /// <summary>
    /// Keeps a header row and its children in step: the header shows checked when every child is,
    /// unchecked when none is and mixed (null) otherwise; checking the header checks every enabled child.
    /// </summary>
    internal class ChildParentStateManager
    {
        private bool _isSettingChildren;

        /// <summary>Raised with the state the header must show.</summary>
        public event Action<bool?> ParentCheckedStateChanged;

        public void SetStateForParent(IEnumerable<ICheckableItem> items)
        {
            if (_isSettingChildren)
            {
                return;
            }

            var children = items.Where(item => !item.IsHeader).ToList();
            bool? state;
            if (children.Count > 0 && children.All(child => child.IsChecked == true))
            {
                state = true;
            }
            else if (children.All(child => child.IsChecked != true))
            {
                state = false;
            }
            else
            {
                state = null;
            }
            ParentCheckedStateChanged?.Invoke(state);
        }

        public void SetStatesForChildren(bool? newValue, IEnumerable<ICheckableItem> items)
        {
            // A mixed header state comes from the children themselves: there is nothing to pass down.
            if (newValue == null)
            {
                return;
            }

            _isSettingChildren = true;
            try
            {
                foreach (var item in items.Where(item => !item.IsHeader && item.IsEnabled))
                {
                    item.IsChecked = newValue;
                }
            }
            finally
            {
                _isSettingChildren = false;
            }
        }
    }
}
