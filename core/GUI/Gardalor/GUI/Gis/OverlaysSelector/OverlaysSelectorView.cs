using System.Windows.Controls;

namespace Gardalor.GUI.Gis.OverlaysSelector
{
    /// <summary>The selector of the plan's layers, around its inner list.</summary>
    public class OverlaysSelectorView : UserControl
    {
        public OverlaysSelectorView()
        {
            Content = OverlaysSelector;
        }

        public ListBox OverlaysSelector { get; } = new ListBox();
    }
}
