using System.Windows.Controls;

namespace Gardalor.GUI.Gis.ToolPanel
{
    /// <summary>The map's tool bar.</summary>
    public class ToolPanel : UserControl
    {
    }
}
