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

        /// <summary>The id (a channel's or a plan's) the entry acts on.</summary>
        public System.Guid ChannelId { get; set; }

        /// <summary>The picture drawn before the entry's text, when IsNeedAddPathImageToMenuAction is set.</summary>
        public System.Windows.Media.Geometry PathImage { get; set; }

        public System.Windows.Media.Brush PathBrush { get; set; }

        public bool IsNeedAddPathImageToMenuAction
        {
            get { return Icon is System.Windows.Shapes.Path; }
            set { Icon = value ? new System.Windows.Shapes.Path { Data = PathImage, Fill = PathBrush, Width = 12, Height = 12, Stretch = System.Windows.Media.Stretch.Uniform } : null; }
        }
    }
}
