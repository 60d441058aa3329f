/*
 * Tree view model that adds nothing and passes the builder and name to SimpleTreeVm.
 */
using Gardalor.GUI;

namespace Configurator.PermissionsEditor.Analitics
{
    internal class AnaliticsTreeVm : SimpleTreeVm
    {
        public AnaliticsTreeVm(ITreeBuilder treeBuilder, string name)
            : base(treeBuilder, name)
        {

        }

    }
}
