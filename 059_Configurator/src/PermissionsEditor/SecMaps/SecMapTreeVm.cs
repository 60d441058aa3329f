/*
 * Security-map tree view model that builds its items only once and later updates those same items
 * in place.
 */
using System.Collections.Generic;

namespace Configurator.PermissionsEditor.SecMaps
{
    public class SecMapTreeVm : Gardalor.GUI.SimpleTreeVm
    {
        public SecMapTreeVm(Gardalor.GUI.ITreeBuilder treeBuilder, string name) : base(treeBuilder, name)
        {
        }

        public override void ReBuildTree()
        {
            // First call: the builder creates the tree. Later calls keep the existing item
            // objects, which are refreshed only when the builder is a SecMapsTreeBuilder; any
            // other builder leaves them as they are.
            if (TreeItems.Count == 0)
            {
                var items = _treeBuilder.CreateTree();
                TreeItems.AddRange(items);
            }
            else
            {
                (_treeBuilder as SecMapsTreeBuilder)?.UpdateEditableTree(TreeItems);
            }
            AnyItemsExist = TreeItems != null && TreeItems.Count > 0;
        }
    }
}
