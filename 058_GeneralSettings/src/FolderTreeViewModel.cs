/*
 * A checkable tree node for a folder, always created with the same folder icon key.
 */
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;

internal class FolderTreeViewModel : CheckableTreeViewModelWithIcon
{
    public FolderTreeViewModel(string name)
        : base(name, "ConfiguratorFilledFolder19Px")
    {
    }
}
