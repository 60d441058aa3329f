using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using GUISDK;

namespace Configurator.TabPermissions.Plans
{
    /// <summary>Fills a tree with the config's plans (each under its parent plan) and whether a group may see each.</summary>
    internal class PlansTreeBuilder
    {
        private readonly IExtendedTree _tree;
        private readonly CommonConfig _config;
        private readonly bool _isExpanded;

        public PlansTreeBuilder(IExtendedTree tree, CommonConfig config, bool isExpanded)
        {
            _tree = tree;
            _config = config;
            _isExpanded = isExpanded;
        }

        public void BuildReadOnlyTree(UserGroup group)
        {
            _tree.Collection.Clear();
            HashSet<Guid> planIds = new HashSet<Guid>(_config.Plans.Select(plan => plan.Id));
            foreach (Plan plan in _config.Plans.Where(plan => !planIds.Contains(plan.Parent)))
            {
                _tree.Collection.Add(CreateNode(plan, group));
            }
            _tree.ExpandAllTree(_isExpanded);
        }

        private PlanPermissionTreeViewModel CreateNode(Plan plan, UserGroup group)
        {
            var node = new PlanPermissionTreeViewModel(plan, !group.ForbiddenPlans.Contains(plan.Id));
            foreach (Plan child in _config.Plans.Where(child => child.Parent == plan.Id && child.Id != plan.Id))
            {
                node.Children.Add(CreateNode(child, group));
            }
            return node;
        }
    }
}
