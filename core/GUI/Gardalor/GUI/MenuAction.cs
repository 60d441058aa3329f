using System.Windows.Controls;

namespace Gardalor.GUI
{
    /// <summary>
    /// An entry of a viewer's context menu; a plug-in's entries sit in their group, ordered by Order.
    /// </summary>
    public class MenuAction : MenuItem
    {
        public MenuAction()
        {
        }

        public MenuAction(object icon)
        {
            Icon = icon;
        }

        public MenuAction(int group, int order, object icon = null)
        {
            Group = group;
            Order = order;
            Icon = icon;
        }

        public int Group { get; }

        public int Order { get; }

        /// <summary>
        /// Marks the folder that holds a plug-in's entries.
        /// </summary>
        public bool IsPlugin { get; set; }
    }
}
