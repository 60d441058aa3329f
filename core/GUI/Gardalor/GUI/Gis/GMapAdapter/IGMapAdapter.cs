using System.Windows;

namespace Gardalor.GUI.Gis.GMapAdapter
{
    /// <summary>The map control the GIS objects are drawn on.</summary>
    public interface IGMapAdapter
    {
        FrameworkElement MapView { get; }
    }
}
