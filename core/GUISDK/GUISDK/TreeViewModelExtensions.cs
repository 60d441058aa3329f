using System;
using System.Collections.Generic;
using System.Linq;

namespace GUISDK
{
    /// <summary>
    /// Walks a tree of <see cref="TreeViewModel"/> nodes: a node and every node under it.
    /// </summary>
    public static class TreeViewModelExtensions
    {
        /// <summary>The node itself and every node under it, parents before children.</summary>
        public static IEnumerable<TreeViewModel> GetAllNodes(this TreeViewModel node)
        {
            yield return node;
            foreach (TreeViewModel child in node.Children.ToList())
            {
                foreach (TreeViewModel descendant in child.GetAllNodes())
                {
                    yield return descendant;
                }
            }
        }

        public static void PerformActionOnNodes(this TreeViewModel node, Action<TreeViewModel> action)
        {
            foreach (TreeViewModel treeNode in node.GetAllNodes().ToList())
            {
                action(treeNode);
            }
        }

        public static IEnumerable<TreeViewModel> GetNodesByPredicate(this TreeViewModel node, Func<TreeViewModel, bool> predicate)
        {
            return node.GetAllNodes().Where(predicate);
        }
    }
}
