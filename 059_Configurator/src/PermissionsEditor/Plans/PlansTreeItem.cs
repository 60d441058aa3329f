/*
 * Tree node that keeps the Plan it shows, so the plans builder can read the plan's id when saving.
 * One constructor attaches the node to a parent item and the other creates it without one.
 */
using Gardalor.Config;
using Gardalor.GUI;
using System.Windows.Media;

namespace Configurator.TabPermissions.Plans
{
    class PlansTreeItem : SimpleTreeItem
    {
        public Plan Plan { get; }

        public PlansTreeItem(Plan plan, bool isReadOnly, bool isEnabled, PathGeometry icon, string text, SimpleTreeItem parent, bool isHeader) : base(isReadOnly, isEnabled, icon, text, parent, isHeader)
        {
            Plan = plan;
        }

        public PlansTreeItem(Plan plan, bool isReadOnly, bool isEnabled, PathGeometry icon, string text, bool isHeader) : base(isReadOnly, isEnabled, icon, text, isHeader)
        {
            Plan = plan;
        }
    }
}
