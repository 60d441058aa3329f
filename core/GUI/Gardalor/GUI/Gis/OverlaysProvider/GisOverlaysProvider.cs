using Gardalor.Gis;

namespace Gardalor.GUI.Gis.OverlaysProvider
{
    /// <summary>Holds the plan a map shows, loaded from the config's GIS plan.</summary>
    public class GisOverlaysProvider : IOverlaysProvider
    {
        public GisOverlaysProvider(GisPlanModel gisPlanModel)
        {
            GisPlanModel = gisPlanModel;
        }

        public GisPlanModel GisPlanModel { get; }

        /// <summary>The model of the stored plan; a config with no plan gives an empty one.</summary>
        public static GisPlanModel LoadStaticSettings(GisPlan gisPlan, FilePathProvider filePathProvider)
        {
            return new GisPlanModel(gisPlan == null ? new GisPlan() : new GisPlanModel(gisPlan).Serialize());
        }
    }
}
