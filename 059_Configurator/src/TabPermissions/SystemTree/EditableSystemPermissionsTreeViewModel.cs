using System.Collections.ObjectModel;
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;

namespace Configurator.TabPermissions.SystemTree
{
    /// <summary>
    /// A right in the editable tree: checked when the group has it; a combobox right's choices are its
    /// PermissionOptions, the chosen one SelectedPermissionOption; a counted right also holds its count.
    /// </summary>
    internal class EditableSystemPermissionsTreeViewModel : CheckableTreeViewModelWithIcon
    {
        public EditableSystemPermissionsTreeViewModel(SystemRight systemRight) : base(systemRight.Name, string.Empty)
        {
            ModelContent = systemRight;
            IsRightWithCountedValue = systemRight.IsRightWithCountedValue;
        }

        public ObservableCollection<SystemPermissionsComboboxItem> PermissionOptions { get; } = new ObservableCollection<SystemPermissionsComboboxItem>();

        public SystemPermissionsComboboxItem SelectedPermissionOption
        {
            get { return NotifyPropertyGet(() => SelectedPermissionOption); }
            set { NotifyPropertySet(() => SelectedPermissionOption, value); }
        }

        public bool IsRightWithCountedValue { get; }

        public int CountedValue
        {
            get { return NotifyPropertyGet(() => CountedValue); }
            set { NotifyPropertySet(() => CountedValue, value); }
        }
    }
}
