using System.Windows.Controls;

namespace Gardalor.GUI.Gis.ChannelsSelector
{
    /// <summary>The channels that can be placed on the map.</summary>
    public class ChannelsView : UserControl
    {
        public ChannelsView()
        {
            Content = ChannelsTree;
        }

        public TreeView ChannelsTree { get; } = new TreeView();
    }
}
