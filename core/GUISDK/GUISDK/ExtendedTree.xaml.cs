using System.Collections.ObjectModel;

namespace GUISDK
{
    /// <summary>
    /// A tree of <see cref="TreeViewModel"/> nodes. Its top-level nodes are the children of an
    /// unseen root, so clearing <see cref="Collection"/> empties the tree and nodes added under
    /// <see cref="GetRoot"/> show at the top.
    /// </summary>
    public partial class ExtendedTree : IExtendedTree
    {
        private readonly TreeViewModel _root = new TreeViewModel(string.Empty);

        public ExtendedTree()
        {
            InitializeComponent();
            ItemsSource = Collection;
        }

        public ObservableCollection<TreeViewModel> Collection => _root.Children;

        public TreeViewModel GetRoot()
        {
            return _root;
        }

        public void ExpandAllTree(bool isExpanded)
        {
            _root.SetExpandRecursiveFromParent(isExpanded);
        }
    }
}
