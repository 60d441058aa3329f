using System.Collections.ObjectModel;
using System.Collections.Specialized;
using GUISDK.Helpers;

namespace GUISDK
{
    /// <summary>
    /// A node of an <see cref="ExtendedTree"/>: a name and child nodes; a node added to Children
    /// gets this node as its Parent.
    /// </summary>
    public class TreeViewModel : BaseViewModel
    {
        public TreeViewModel(string name)
        {
            Name = name;
            Children.CollectionChanged += OnChildrenChanged;
        }

        public TreeViewModel(TreeItemType treeItemType) : this((string)null)
        {
            TreeItemType = treeItemType;
        }

        public string Name
        {
            get => NotifyPropertyGet(() => Name);
            set => NotifyPropertySet(() => Name, value);
        }

        /// <summary>What the node stands for.</summary>
        public TreeItemType TreeItemType { get; }

        public TreeViewModel Parent { get; private set; }

        /// <summary>The model object the node stands for.</summary>
        public TreeViewModelContent ModelContent { get; set; }

        public ObservableCollection<TreeViewModel> Children { get; } = new ObservableCollection<TreeViewModel>();

        public bool IsExpanded
        {
            get => NotifyPropertyGet(() => IsExpanded);
            set => NotifyPropertySet(() => IsExpanded, value);
        }

        public bool IsSelected
        {
            get => NotifyPropertyGet(() => IsSelected);
            set => NotifyPropertySet(() => IsSelected, value);
        }

        /// <summary>The node's context menu; each item tells its action through ActionExecuted.</summary>
        public ObservableCollection<ContextMenuItem> ContextMenuItems { get; } = new ObservableCollection<ContextMenuItem>();

        /// <summary>
        /// Expands or collapses this node and every node under it.
        /// </summary>
        public void SetExpandRecursiveFromParent(bool isExpanded)
        {
            IsExpanded = isExpanded;
            foreach (TreeViewModel child in Children)
            {
                child.SetExpandRecursiveFromParent(isExpanded);
            }
        }

        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems == null)
            {
                return;
            }

            foreach (TreeViewModel child in e.NewItems)
            {
                child.Parent = this;
            }
        }
    }
}
