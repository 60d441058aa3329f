using Gardalor.GUI.Gis.ContentPermissionsProvider;
using Gardalor.GUI.Gis.GMapAdapter;
using Gardalor.GUI.GIS.UIServices;

namespace Gardalor.GUI.Gis.UIServices.Factory
{
    /// <summary>Makes the drawn objects of the map, sharing one set of services among them.</summary>
    public class ObjectsFactoryFlyweight
    {
        public ObjectsFactoryFlyweight(IGMapAdapter gMapAdapter, IContentPermissionsProvider contentPermissionsProvider, UiEventsProxy uiEventsProxy)
        {
            MapAdapter = gMapAdapter;
            ContentPermissionsProvider = contentPermissionsProvider;
            UiEventsProxy = uiEventsProxy;
        }

        public IGMapAdapter MapAdapter { get; }

        public IContentPermissionsProvider ContentPermissionsProvider { get; }

        public UiEventsProxy UiEventsProxy { get; }
    }
}
