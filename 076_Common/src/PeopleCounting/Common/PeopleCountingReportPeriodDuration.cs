namespace PeopleCounting.Common
{
    /// <summary>The period each file of the counters' CSV store covers.</summary>
    public enum PeopleCountingReportPeriodDuration
    {
        Minute,
        Hour,
        Day,
        Week,
        Month,
    }
}
