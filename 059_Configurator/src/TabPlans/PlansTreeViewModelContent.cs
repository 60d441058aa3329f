using System;
using GUISDK;

namespace Configurator.TabPlans
{
    /// <summary>What a node of the plans tree stands for: a plan (Guid.Empty: the root of all plans).</summary>
    internal class PlansTreeViewModelContent : TreeViewModelContent
    {
        public PlansTreeViewModelContent(Guid planId)
        {
            PlanId = planId;
        }

        public Guid PlanId { get; }
    }
}
