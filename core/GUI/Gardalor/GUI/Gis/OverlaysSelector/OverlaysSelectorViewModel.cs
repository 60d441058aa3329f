using System.Windows.Controls;
using Gardalor.GUI.Gis.ContentPermissionsProvider;
using Gardalor.GUI.Gis.Controllers;
using Gardalor.GUI.Gis.GMapAdapter;
using Gardalor.GUI.Gis.OverlaysProvider;
using GUISDK.Helpers;

namespace Gardalor.GUI.Gis.OverlaysSelector
{
    /// <summary>The model of the plan's layers selector.</summary>
    public class OverlaysSelectorViewModel : BaseViewModel
    {
        public OverlaysSelectorViewModel(IOverlaysProvider overlaysProvider, IOverlaysController overlaysController,
            IGMapAdapter gMapAdapter, IContentPermissionsProvider contentPermissionsProvider, ListBox overlaysSelector)
        {
            OverlaysProvider = overlaysProvider;
            OverlaysController = overlaysController;
        }

        public IOverlaysProvider OverlaysProvider { get; }

        public IOverlaysController OverlaysController { get; }
    }
}
