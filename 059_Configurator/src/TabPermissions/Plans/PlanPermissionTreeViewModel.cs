using GUISDK;
using Gardalor.Config;

namespace Configurator.TabPermissions.Plans
{
    /// <summary>A plan in the rights tree, with whether the group may see it.</summary>
    internal class PlanPermissionTreeViewModel : TreeViewModel
    {
        public PlanPermissionTreeViewModel(Plan plan, bool isGranted) : base(plan.Name)
        {
            Plan = plan;
            IsGranted = isGranted;
        }

        public Plan Plan { get; }

        public bool IsGranted { get; }
    }
}
