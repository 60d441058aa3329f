using System;
using Gardalor.GUI.Gis.ContentPermissionsProvider;
using Gardalor.GUI.Gis.Controllers;
using Gardalor.GUI.Gis.GMapAdapter;
using Gardalor.GUI.Gis.OverlaysProvider;
using Gardalor.GUI.GIS.MapProvider;
using Gardalor.GUI.GIS.UIServices;
using GUISDK.Helpers;

namespace Gardalor.GUI.Gis.ToolPanel
{
    /// <summary>The model of the map's tool bar.</summary>
    public class ToolPanelViewModel : BaseViewModel, IDisposable
    {
        public ToolPanelViewModel(IGMapAdapter gMapAdapter, IOverlaysProvider overlaysProvider, IOverlaysController overlaysController,
            IContentPermissionsProvider contentPermissionsProvider, SelectorController selectorController, UiEventsProxy uiEventsProxy,
            ObjectsController objectsController, GisMapProviderController gisMapProviderController)
        {
            OverlaysController = overlaysController;
            CanEdit = contentPermissionsProvider.CanEditPlan;
        }

        public IOverlaysController OverlaysController { get; }

        public bool CanEdit { get; }

        public void Dispose()
        {
        }
    }
}
