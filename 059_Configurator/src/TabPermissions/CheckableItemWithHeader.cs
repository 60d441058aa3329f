using System;
using GUISDK.Helpers;

namespace Configurator.TabPermissions
{
    /// <summary>
    /// A row of a rights list with a check box; a header row ("all") sets its children through
    /// UpdateCheckedStateForChildren and shows their common state.
    /// </summary>
    internal abstract class CheckableItemWithHeader : BaseViewModel
    {
        /// <summary>Raised when the row is checked or unchecked.</summary>
        public event Action RightIsActiveChanged;

        public string TextDescription
        {
            get { return NotifyPropertyGet(() => TextDescription); }
            set { NotifyPropertySet(() => TextDescription, value); }
        }

        public bool IsHeader
        {
            get { return NotifyPropertyGet(() => IsHeader); }
            set { NotifyPropertySet(() => IsHeader, value); }
        }

        public bool IsEnabled
        {
            get { return NotifyPropertyGet(() => IsEnabled); }
            set { NotifyPropertySet(() => IsEnabled, value); }
        }

        public bool IsReadOnly
        {
            get { return NotifyPropertyGet(() => IsReadOnly); }
            set { NotifyPropertySet(() => IsReadOnly, value); }
        }

        /// <summary>Null on a header whose children differ.</summary>
        public bool? IsChecked
        {
            get { return NotifyPropertyGet(() => IsChecked); }
            set
            {
                if (IsChecked == value)
                {
                    return;
                }

                NotifyPropertySet(() => IsChecked, value);
                RightIsActiveChanged?.Invoke();
                UpdateCheckedStateForChildren(value);
            }
        }

        /// <summary>A header passes its new state to its children; an ordinary row has none.</summary>
        protected virtual void UpdateCheckedStateForChildren(bool? newValue)
        {
        }
    }
}
