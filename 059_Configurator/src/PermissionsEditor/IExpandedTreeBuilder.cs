/*
 * Supplies the current permission trees as a list of expandable trees.
 */
using System.Collections.Generic;

namespace Configurator.PermissionsEditor
{
    public interface IExpandedTreeBuilder
    {
        List<IExpandedTree> GetCurrentPermission();
    }
}
