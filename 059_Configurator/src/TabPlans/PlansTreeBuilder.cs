using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gardalor.Config;
using GUISDK;
using PlansEditorStrings = Localization.Strings.Configurator.PlansEditor;

namespace Configurator.TabPlans
{
    /// <summary>
    /// Shows the plans as a tree (each plan under its parent, the root on top) and tells what the user does
    /// with it: a plan selected, a plan renamed, a command of a node's menu.
    /// </summary>
    internal class PlansTreeBuilder
    {
        private readonly ExtendedTree _tree;
        private readonly Dictionary<Guid, ItemWithEditableNameTreeViewModel> _nodes = new Dictionary<Guid, ItemWithEditableNameTreeViewModel>();

        public PlansTreeBuilder(ExtendedTree tree)
        {
            _tree = tree;
        }

        public event Action<TreeViewModel> NameChanged;

        public event Action<Guid> PlanInTreeSelected;

        public event Action<ContextMenuActionWithInitiator> ContextMenuActionExecuted;

        public CommonConfig CurrentConfig { get; set; }

        /// <summary>Builds the tree again from the plans; the first plan is the root.</summary>
        public void RebuildPlansTree(List<Plan> plans)
        {
            _tree.Collection.Clear();
            _nodes.Clear();
            if (plans.Count == 0)
            {
                return;
            }

            ItemWithEditableNameTreeViewModel root = CreateNodes(plans[0], plans);
            root.IsExpanded = true;
            _tree.Collection.Add(root);
        }

        /// <summary>Puts the plan (with the plans under it) under its parent's node.</summary>
        public void AddPlanToTree(Plan plan)
        {
            ItemWithEditableNameTreeViewModel parent;
            if (_nodes.TryGetValue(plan.Parent, out parent))
            {
                parent.Children.Add(CreateNodes(plan, CurrentConfig.Plans));
                parent.IsExpanded = true;
            }
        }

        public void DeletePlanFromTree(Plan plan)
        {
            ItemWithEditableNameTreeViewModel node;
            if (_nodes.TryGetValue(plan.Id, out node))
            {
                node.Parent?.Children.Remove(node);
                foreach (Guid id in _nodes.Where(pair => IsUnder(pair.Value, node)).Select(pair => pair.Key).ToList())
                {
                    _nodes.Remove(id);
                }
            }
        }

        public void SelectPlanInTree(Guid planId)
        {
            ItemWithEditableNameTreeViewModel node;
            if (_nodes.TryGetValue(planId, out node))
            {
                _tree.SetSelectedNode(node, true);
            }
        }

        /// <summary>The name of the plan's node, or null when the plan is not in the tree.</summary>
        public string FindNodeNameByPlanId(Guid planId)
        {
            ItemWithEditableNameTreeViewModel node;
            return _nodes.TryGetValue(planId, out node) ? node.Name : null;
        }

        private ItemWithEditableNameTreeViewModel CreateNodes(Plan plan, List<Plan> plans)
        {
            var node = new ItemWithEditableNameTreeViewModel(plan.Id == Guid.Empty ? PlansEditorStrings.RootPlan : plan.Name, new PlansTreeViewModelContent(plan.Id));
            AddMenuItem(node, PlansEditorStrings.AddPlan, ContextMenuAction.Add);
            if (plan.Id != Guid.Empty)
            {
                AddMenuItem(node, PlansEditorStrings.DeletePlan, ContextMenuAction.Delete);
                AddMenuItem(node, PlansEditorStrings.SavePlanToDisk, ContextMenuAction.SaveToDisk);
            }
            node.PropertyChanged += (sender, args) => OnNodeChanged(node, args);
            _nodes[plan.Id] = node;
            foreach (Plan child in plan.Children.Select(id => plans.Find(candidate => candidate.Id == id)).Where(child => child != null && child.Id != plan.Id))
            {
                node.Children.Add(CreateNodes(child, plans));
            }
            return node;
        }

        private void AddMenuItem(ItemWithEditableNameTreeViewModel node, string header, ContextMenuAction action)
        {
            ContextMenuItem item = ContextMenuItem.CreateContextMenuItem(header, action);
            item.ActionExecuted += executed =>
            {
                node.IsSelected = true;
                ContextMenuActionExecuted?.Invoke(new ContextMenuActionWithInitiator(node, executed));
            };
            node.ContextMenuItems.Add(item);
        }

        private void OnNodeChanged(ItemWithEditableNameTreeViewModel node, PropertyChangedEventArgs args)
        {
            var content = (PlansTreeViewModelContent)node.ModelContent;
            if (args.PropertyName == nameof(TreeViewModel.IsSelected) && node.IsSelected)
            {
                PlanInTreeSelected?.Invoke(content.PlanId);
            }
            else if (args.PropertyName == nameof(TreeViewModel.Name) && content.PlanId != Guid.Empty)
            {
                NameChanged?.Invoke(node);
            }
        }

        private static bool IsUnder(TreeViewModel candidate, TreeViewModel node)
        {
            for (TreeViewModel current = candidate; current != null; current = current.Parent)
            {
                if (current == node)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
