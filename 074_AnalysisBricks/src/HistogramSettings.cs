namespace Analysis.Bricks
{
    /// <summary>
    /// Histogram options of a threshold; the running-average model uses none.
    /// </summary>
    public class HistogramSettings
    {
    }
}
