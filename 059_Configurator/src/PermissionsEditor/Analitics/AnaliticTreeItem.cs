/*
 * Tree node that adds an AnaliticId Guid to the base node's read-only, enabled, icon, text and
 * header settings. One constructor attaches the node under a parent and the other builds it
 * without one.
 */
using System;
using System.Windows.Media;
using Gardalor.GUI;

namespace Configurator.PermissionsEditor.Analitics
{
    public class AnaliticTreeItem : SimpleTreeItem
    {
        public Guid AnaliticId { get; }

        public AnaliticTreeItem(bool isReadOnly, bool isEnabled, PathGeometry icon, string text, SimpleTreeItem parent, Guid analiticId, bool isHeader)
           : base(isReadOnly, isEnabled, icon, text, parent, isHeader, null)
        {
            AnaliticId = analiticId;
        }

        public AnaliticTreeItem(bool isReadOnly, bool isEnabled, PathGeometry icon, string text, Guid analiticId, bool isHeader)
            : base(isReadOnly, isEnabled, icon, text, isHeader, null)
        {
            AnaliticId = analiticId;
        }
    }
}
