using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using GUISDK;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.SystemTree
{
    /// <summary>
    /// Fills a tree with the system rights of a group. Each queue holds one nameless root right whose
    /// children become the tree's top nodes. A right's combobox children are not nodes: they are the
    /// choices of their parent's node. The read-only tree offers to edit a right for all groups.
    /// </summary>
    internal class PermissionsTreeBuilder
    {
        private readonly IExtendedTree _tree;
        private readonly bool _isExpanded;

        public PermissionsTreeBuilder(IExtendedTree tree, bool isExpanded)
        {
            _tree = tree;
            _isExpanded = isExpanded;
        }

        /// <summary>Raised when the user asks to edit, for every group, the right of a read-only node.</summary>
        public event Action<ReadOnlySystemPermissionsTreeViewModel> OpenPermissionEditorForSystemRight;

        public void BuildEditableSystemTree(Queue<SystemRight> queue, UserGroup group)
        {
            Build(queue, right => AddEditableNode(right, group, _tree.Collection));
        }

        public void BuildReadOnlySystemTree(Queue<SystemRight> queue, UserGroup group)
        {
            Build(queue, right => _tree.Collection.Add(CreateReadOnlyNode(right, group)));
        }

        /// <summary>Every node of the tree of type T, at any depth.</summary>
        public List<T> GetAllNodes<T>() where T : TreeViewModel
        {
            var nodes = new List<T>();
            var pending = new Stack<TreeViewModel>(_tree.Collection);
            while (pending.Count > 0)
            {
                TreeViewModel node = pending.Pop();
                if (node is T typed)
                {
                    nodes.Add(typed);
                }
                foreach (TreeViewModel child in node.Children)
                {
                    pending.Push(child);
                }
            }
            return nodes;
        }

        private void Build(Queue<SystemRight> queue, Action<SystemRight> addNode)
        {
            _tree.Collection.Clear();
            while (queue.Count > 0)
            {
                foreach (SystemRight right in queue.Dequeue().Children)
                {
                    addNode(right);
                }
            }
            _tree.ExpandAllTree(_isExpanded);
        }

        /// <summary>
        /// The node is added to its parent before its check is set, so a header's check follows its
        /// children (mixed when they differ).
        /// </summary>
        private static void AddEditableNode(SystemRight right, UserGroup group, ICollection<TreeViewModel> parent)
        {
            var node = new EditableSystemPermissionsTreeViewModel(right);
            parent.Add(node);
            foreach (SystemRight child in right.Children)
            {
                if (child.IsCombobox)
                {
                    var option = new SystemPermissionsComboboxItem(child.Name, child, node);
                    node.PermissionOptions.Add(option);
                    if (child.GetRightValue(group))
                    {
                        node.SelectedPermissionOption = option;
                    }
                }
                else
                {
                    AddEditableNode(child, group, node.Children);
                }
            }
            if (node.PermissionOptions.Count > 0 && node.SelectedPermissionOption == null)
            {
                node.SelectedPermissionOption = node.PermissionOptions[0];
            }
            if (!right.IsHeader)
            {
                node.IsChecked = right.GetRightValue(group);
            }
            if (right.IsRightWithCountedValue)
            {
                node.CountedValue = right.GetCountedValue(group);
            }
        }

        private TreeViewModel CreateReadOnlyNode(SystemRight right, UserGroup group)
        {
            var node = new ReadOnlySystemPermissionsTreeViewModel(right, !right.IsHeader && right.GetRightValue(group));
            foreach (SystemRight child in right.Children.Where(child => !child.IsCombobox))
            {
                node.Children.Add(CreateReadOnlyNode(child, group));
            }
            if (!right.IsHeader)
            {
                var edit = ContextMenuItem.CreateContextMenuItem(PermissionsEditor.EditPermissionMenuItem, ContextMenuAction.EditPermission);
                edit.ActionExecuted += action => OpenPermissionEditorForSystemRight?.Invoke(node);
                node.ContextMenuItems.Add(edit);
            }
            return node;
        }
    }
}
