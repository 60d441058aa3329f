/*
 * A SimpleTreeVm with no added behavior; it forwards its tree builder and name.
 */
using Gardalor.GUI;

namespace Configurator.PermissionsEditor
{
    public class GridTypesTreeVm : SimpleTreeVm
    {
        public GridTypesTreeVm(ITreeBuilder treeBuilder, string name) : base(treeBuilder, name)
        {
        }
    }
}
