/*
 * Describes a checkable item whose IsChecked is nullable, which gives it true, false and null
 * states.
 */
namespace Configurator.TabPermissions
{
	internal interface ICheckableItem
	{
		bool? IsChecked { get; set; }

		bool IsHeader { get; }

		bool IsEnabled { get; }
	}
}
