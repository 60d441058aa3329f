/*
 * Declares expanding or collapsing all at once, plus two checks of that state.
 */
namespace Configurator.TabPermissions
{
	internal interface IExpandedTree
	{
		void ExpandAll(bool isExpanded);

		bool AreAllExpanded();

		bool AreAllCollapsed();
	}
}
