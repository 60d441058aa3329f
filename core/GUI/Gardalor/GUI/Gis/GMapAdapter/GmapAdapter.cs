using System.Windows;
using Gardalor.GUI.Gis.ContentPermissionsProvider;

namespace Gardalor.GUI.Gis.GMapAdapter
{
    /// <summary>Draws the GIS objects on the map view.</summary>
    public class GmapAdapter : IGMapAdapter
    {
        public GmapAdapter(FrameworkElement mapView, IContentPermissionsProvider contentPermissionsProvider)
        {
            MapView = mapView;
            ContentPermissionsProvider = contentPermissionsProvider;
        }

        public FrameworkElement MapView { get; }

        public IContentPermissionsProvider ContentPermissionsProvider { get; }
    }
}
