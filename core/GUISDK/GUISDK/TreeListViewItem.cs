using System.Windows;
using System.Windows.Controls;

namespace GUISDK
{
    /// <summary>
    /// The container of one node of an <see cref="ExtendedTree"/>; its Node is the node shown.
    /// </summary>
    public class TreeListViewItem : TreeViewItem
    {
        public TreeViewModel Node => DataContext as TreeViewModel;

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListViewItem;
        }
    }
}
