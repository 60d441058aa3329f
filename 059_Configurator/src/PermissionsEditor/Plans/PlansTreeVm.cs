using Gardalor.Config;
using Gardalor.GUI;

namespace Configurator.PermissionsEditor.Plans
{
    /// <summary>
    /// Plans tree view model with the default SimpleTreeVm behaviour.
    /// </summary>
    class PlansTreeVm : SimpleTreeVm
    {
        public PlansTreeVm(ITreeBuilder treeBuilder, string name) : base(treeBuilder, name)
        {
        }
    }
}
