using System.Windows.Controls;

namespace Gardalor.GUI.GIS.MapProvider
{
    /// <summary>The selector of the map tiles source.</summary>
    public class MapProviderSelector : UserControl
    {
    }
}
