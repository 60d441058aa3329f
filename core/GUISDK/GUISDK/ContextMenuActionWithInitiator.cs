namespace GUISDK
{
    /// <summary>
    /// A context menu action with the tree node whose menu it came from.
    /// </summary>
    public class ContextMenuActionWithInitiator
    {
        public ContextMenuActionWithInitiator(TreeViewModel treeViewModel, ContextMenuAction contextMenuAction)
        {
            TreeViewModel = treeViewModel;
            ContextMenuAction = contextMenuAction;
        }

        public TreeViewModel TreeViewModel { get; }

        public ContextMenuAction ContextMenuAction { get; }
    }
}
