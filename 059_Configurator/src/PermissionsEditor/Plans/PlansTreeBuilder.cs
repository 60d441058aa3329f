/*
 * Builds the checkbox tree of plans for the currently selected user group and writes the checked
 * state back to that group's plan permissions. CreateTree walks the plan hierarchy breadth-first
 * from the first entry of the config's plan list and hangs every descendant plan under an "all
 * plans" header item. A plan starts checked unless the group already forbids it. SaveChanges
 * resets the group to forbid every plan and then re-allows the plans behind the checked items.
 * Both methods read the group id from the provider at call time, so they act on whichever group is
 * selected then.
 */
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Configurator.TabPermissions.Plans
{
    class PlansTreeBuilder : ITreeBuilder
    {
        private readonly ISelectedItemProvider _selectedGroupIdProvider;
        private readonly CommonConfig _config;
        private readonly bool _isReadOnly;

        public PlansTreeBuilder(ISelectedItemProvider selectedGroupIdProvider, CommonConfig config, bool isReadOnly)
        {
            _selectedGroupIdProvider = selectedGroupIdProvider;
            _config = config;
            _isReadOnly = isReadOnly;
        }

        /// <summary>
        /// Returns an empty list when the config has no plans, so the caller gets no header either.
        /// </summary>
        public List<SimpleTreeItem> CreateTree()
        {
            List<SimpleTreeItem> root = new List<SimpleTreeItem>();
            if (!_config.PlansExist())
            {
                return root;
            }
            // The group is looked up again for every child; it must exist in the config or the
            // status check below fails.
            Guid currentGroupId = _selectedGroupIdProvider.Id;

            // This header stands in for the starting plan, Plans[0], and is a plain SimpleTreeItem
            // rather than a PlansTreeItem, so SaveChanges never acts on it.
            var all = new SimpleTreeItem(_isReadOnly, true, null, Localization.Strings.Configurator.PermissionsEditor.AllPlans, true);
            root.Add(all);

            // The two queues are kept in step: each dequeued plan is paired with the tree item its
            // children must be attached under.
            Queue<Plan> qp = new Queue<Plan>();
            Queue<SimpleTreeItem> qt = new Queue<SimpleTreeItem>();
            qp.Enqueue(_config.Plans[0]);
            qt.Enqueue(all);
            while (qp.Count > 0)
            {
                var plan = qp.Dequeue();
                var item = qt.Dequeue();
                // Example: if the starting plan has children A and B and A has child C, A and B go
                // under the header, and C goes under A's item when A is dequeued.
                foreach (var childId in plan.Children)
                {
                    var curPlan = PlansCommonProcessor.GetPlanById(childId, _config.Plans);
                    qp.Enqueue(curPlan);
                    var status = !_config.GetGroupById(currentGroupId).ForbiddenPlans.Contains(childId);

                    var treeItem = new PlansTreeItem(curPlan, _isReadOnly, true, null, curPlan.Name, item, false);
                    item.Items.Add(treeItem);
                    qt.Enqueue(treeItem);
                    // Checked means the plan's id is absent from the group's forbidden list.
                    treeItem.IsChecked = status;
                }
            }
            return root;
        }

        public void SaveChanges(List<SimpleTreeItem> checkedItems)
        {
            Guid currentGroupId = _selectedGroupIdProvider.Id;
            SaveChanges(checkedItems, _config, currentGroupId);
        }

        private void SaveChanges(List<SimpleTreeItem> items, CommonConfig config, Guid currentGroupId)
        {
            var allPlans = config.Plans;
            var group = config.GetGroupById(currentGroupId);
            // Every plan is forbidden first, so any plan whose item is not in the checked list
            // stays forbidden. Plans whose Id is Guid.Empty are left untouched here.
            foreach (var t in allPlans)
            {
                if (t.Id == Guid.Empty)
                {
                    continue;
                }
                group.ForbidPlan(t.Id);
            }
            foreach (var item in items)
            {
                // Only PlansTreeItem entries carry a plan; any other item in the list, such as the
                // header, is skipped.
                var curTraff = item as PlansTreeItem;
                if (curTraff != null)
                {
                    group.AllowPlan(curTraff.Plan.Id);
                }
            }
        }
    }
}
