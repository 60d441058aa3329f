namespace HeatMaps.GUI.Report.Settings
{
    /// <summary>How activity maps to colour: in proportion to the busiest cell, or to its logarithm (so quiet cells show too).</summary>
    public enum HeatMapColorLegendType
    {
        Relative,
        Logarithmic,
    }
}
