/*
 * Tree node that carries the SecMap it represents, next to the display settings passed to
 * SimpleTreeItem. One constructor sets a parent item and the other does not, matching the two base
 * constructors.
 */
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;
using System.Windows.Media;

namespace Configurator.PermissionsEditor.SecMaps
{
    public class SecMapTreeItem : SimpleTreeItem
    {
        public SecMap SecMap { get; }

        public SecMapTreeItem(bool isReadOnly, bool isEnabled, PathGeometry icon, string text, SimpleTreeItem parent, SecMap secMap, bool isHeader) : base(isReadOnly, isEnabled, icon, text, parent, isHeader)
        {
            SecMap = secMap;
        }

        public SecMapTreeItem(bool isReadOnly, bool isEnabled, PathGeometry icon, string text, SecMap secMap, bool isHeader) : base(isReadOnly, isEnabled, icon, text, isHeader)
        {
            SecMap = secMap;
        }
    }
}
