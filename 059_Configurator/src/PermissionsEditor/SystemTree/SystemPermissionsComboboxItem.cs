/*
 * One option of a tree node's choose-one list, holding the SystemRight saved for that option and a
 * tri-state IsChecked.
 */
using GUISDK.Helpers;

namespace Configurator.TabPermissions.SystemTree
{
	internal class SystemPermissionsComboboxItem : BaseViewModel
	{
		private readonly EditableSystemPermissionsTreeViewModel _parent;

		public bool? IsChecked
		{
			get
			{
				return NotifyPropertyGet(() => IsChecked);
			}
			set
			{
				// An equal value is ignored, so checking an option that is already checked neither
				// reassigns the parent's selection nor notifies again.
				if (!(IsChecked == value))
				{
					// Checking an option makes it the parent's SelectedPermissionOption. Unchecking leaves the
					// parent's selection unchanged.
					if (value == true && _parent != null)
					{
						_parent.SelectedPermissionOption = this;
					}
					NotifyPropertySet(() => IsChecked, value);
				}
			}
		}

		public string Name
		{
			get
			{
				return NotifyPropertyGet(() => Name);
			}
			private set
			{
				NotifyPropertySet(() => Name, value);
			}
		}

		public SystemRight SystemRight { get; }

		public SystemPermissionsComboboxItem(string name, SystemRight systemRight, EditableSystemPermissionsTreeViewModel parent)
		{
			Name = name;
			SystemRight = systemRight;
			_parent = parent;
		}
	}
}
