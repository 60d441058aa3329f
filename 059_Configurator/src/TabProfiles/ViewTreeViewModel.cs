/*
 * Tree node of a given type that carries a profile item's content, letting search results map back
 * to list items.
 */
using GUISDK;

namespace Configurator.TabProfiles
{
    internal class ViewTreeViewModel : TreeViewModel
    {
        public ViewTreeViewModel(NamedEditableItemVm itemContentVm, TreeItemType treeItemType) : base(treeItemType)
        {
            ItemContentVm = itemContentVm;
        }

        public NamedEditableItemVm ItemContentVm { get; }
    }
}
