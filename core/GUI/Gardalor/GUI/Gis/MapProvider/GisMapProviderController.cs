using Gardalor.Gis;

namespace Gardalor.GUI.GIS.MapProvider
{
    /// <summary>The map tiles source of the config's GIS.</summary>
    public class GisMapProviderController
    {
        public GisMapProviderController(GisConfig gisConfig)
        {
            GisConfig = gisConfig;
        }

        public GisConfig GisConfig { get; }
    }
}
