using System;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.Plans
{
    /// <summary>The plans the selected group may see, shown by the tree its builder fills.</summary>
    internal class ReadonlyPlansPermissionTreeVm : BaseViewModel
    {
        private readonly CommonConfig _config;

        public ReadonlyPlansPermissionTreeVm(CommonConfig config)
        {
            _config = config;
        }

        public PlansTreeBuilder PlansTreeBuilder { get; set; }

        /// <summary>Nothing is built before the view gave its builder, or for an unknown group.</summary>
        public void ReBuildTree(Guid groupId)
        {
            UserGroup group = _config.GetGroupById(groupId);
            if (group == null)
                return;
            PlansTreeBuilder?.BuildReadOnlyTree(group);
        }
    }
}
