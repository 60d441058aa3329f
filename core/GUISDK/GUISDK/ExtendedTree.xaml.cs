using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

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

        /// <summary>Empties the tree, so a builder fills it anew under <see cref="GetRoot"/>.</summary>
        public void ReCreateRootCollection()
        {
            _root.Children.Clear();
        }

        /// <summary>The checked nodes that hold no others (channels, zones), top to bottom.</summary>
        public System.Collections.Generic.List<TreeViewModel> CheckedLeafs
        {
            get
            {
                var leafs = new System.Collections.Generic.List<TreeViewModel>();
                AddCheckedLeafs(_root, leafs);
                return leafs;
            }
        }

        private static void AddCheckedLeafs(TreeViewModel node, System.Collections.Generic.List<TreeViewModel> leafs)
        {
            foreach (TreeViewModel child in node.Children)
            {
                if (child.Children.Count > 0)
                {
                    AddCheckedLeafs(child, leafs);
                }
                else if ((child as Controls.Trees.ViewModels.TreeViewModels.CheckableTreeViewModelWithIcon)?.IsChecked == true)
                {
                    leafs.Add(child);
                }
            }
        }

        public void ExpandAllTree(bool isExpanded)
        {
            _root.SetExpandRecursiveFromParent(isExpanded);
        }

        /// <summary>The selected node, or null.</summary>
        public new TreeViewModel SelectedItem => base.SelectedItem as TreeViewModel;

        /// <summary>Raised when another node gets selected, as a list's SelectionChanged.</summary>
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>The control whose selection, keys, mouse and drops its users follow: the tree itself.</summary>
        public ExtendedTree GetItemsSelector()
        {
            return this;
        }

        /// <summary>Selects the node; with expandParents the folders above it are opened so it shows.</summary>
        public void SetSelectedNode(TreeViewModel node, bool expandParents)
        {
            if (node == null)
            {
                return;
            }

            if (expandParents)
            {
                for (TreeViewModel parent = node.Parent; parent != null; parent = parent.Parent)
                {
                    parent.IsExpanded = true;
                }
            }

            node.IsSelected = true;
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            object[] removed = e.OldValue == null ? new object[0] : new[] { e.OldValue };
            object[] added = e.NewValue == null ? new object[0] : new[] { e.NewValue };
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(Selector.SelectionChangedEvent, removed, added));
        }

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
