namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>
    /// One column of the visitors chart (one time step): its label, and its visitors split into the
    /// unique ones and the rest, which the chart stacks onto them.
    /// </summary>
    internal class VisitorsReportItem
    {
        public VisitorsReportItem(string plotTime, int visitorsCount, int uniqueVisitorsCount)
        {
            PlotTime = plotTime;
            VisitorsCount = visitorsCount;
            UniqueVisitorsCount = uniqueVisitorsCount;
        }

        public string PlotTime { get; }

        public int VisitorsCount { get; }

        public int UniqueVisitorsCount { get; }

        public int VisitorsCountWithoutUnique => VisitorsCount - UniqueVisitorsCount;
    }
}
