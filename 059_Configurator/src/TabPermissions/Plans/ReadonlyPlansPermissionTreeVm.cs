using System;
using Gardalor.Config;
using Gardalor.GUI;

namespace Configurator.TabPermissions.Plans
{
    /// <summary>The plans the selected group may see, as its builder (read-only) makes them.</summary>
    internal class ReadonlyPlansPermissionTreeVm : SimpleTreeVm
    {
        private readonly CommonConfig _config;

        public ReadonlyPlansPermissionTreeVm(CommonConfig config) : base(null, Localization.Strings.Configurator.PermissionsEditor.PlansStageName)
        {
            _config = config;
        }

        public PlansTreeBuilder PlansTreeBuilder
        {
            get { return (PlansTreeBuilder)TreeBuilder; }
            set { TreeBuilder = value; }
        }

        /// <summary>Nothing is built before the view gave its builder, or for an unknown group.</summary>
        public void ReBuildTree(Guid groupId)
        {
            if (_config.GetGroupById(groupId) == null || TreeBuilder == null)
                return;
            ReBuildTree();
        }
    }
}
