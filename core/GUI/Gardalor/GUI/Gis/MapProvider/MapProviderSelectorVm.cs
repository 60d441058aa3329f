using GUISDK.Helpers;

namespace Gardalor.GUI.GIS.MapProvider
{
    /// <summary>The model of the map tiles source selector.</summary>
    public class MapProviderSelectorVm : BaseViewModel
    {
        public MapProviderSelectorVm(GisMapProviderController gisMapProviderController)
        {
            Controller = gisMapProviderController;
        }

        public GisMapProviderController Controller { get; }
    }
}
