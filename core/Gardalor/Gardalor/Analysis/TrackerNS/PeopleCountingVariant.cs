namespace Gardalor.Analysis.TrackerNS
{
    /// <summary>
    /// Kind of people counting a counter, line or report belongs to.
    /// </summary>
    public enum PeopleCountingVariant
    {
        IoDevice,
        VideoAnalytics,
        AnalyticWithZoneBoundaries,
        Light,
        Three,
    }
}
