/*
 * Lists permission group categories, each tagged by a Description attribute with a dotted string
 * key.
 */
using System.ComponentModel;

namespace Configurator.PermissionsEditor.Masters
{
    public enum GroupCategory
    {
        [Description("Configurator.PermissionsEditor.JuniourAdmin")]
        JuniorAdmininstartor,

        [Description("Configurator.PermissionsEditor.Operator")]
        Operator,
    }
}
