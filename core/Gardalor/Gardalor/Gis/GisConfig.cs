namespace Gardalor.Gis
{
    /// <summary>The GIS part of the config.</summary>
    public class GisConfig
    {
        public GisPlan GisPlan { get; set; } = new GisPlan();
    }
}
