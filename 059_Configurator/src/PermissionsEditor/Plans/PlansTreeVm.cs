/*
 * Plans tree view model that adds the IStage marker to the shared SimpleTreeVm behaviour.
 */
using Gardalor.Config;
using Gardalor.GUI;

namespace Configurator.TabPermissions.Plans
{
    class PlansTreeVm : SimpleTreeVm, IStage
    {
        public PlansTreeVm(ITreeBuilder treeBuilder, string name) : base(treeBuilder, name)
        {
        }
    }
}
