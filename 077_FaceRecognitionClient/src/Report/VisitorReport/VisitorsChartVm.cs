using System;

namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>What the visitors report shows above its charts: the period built, the totals and the filters.</summary>
    internal class VisitorsChartVm
    {
        public VisitorsChartVm(DateTime startTimeLocal, DateTime endTimeLocal, int visitorsCount, int uniqueVisitorsCount, string filters)
        {
            StartTimeLocal = startTimeLocal;
            EndTimeLocal = endTimeLocal;
            VisitorsCount = visitorsCount;
            UniqueVisitorsCount = uniqueVisitorsCount;
            Filters = filters;
        }

        public DateTime StartTimeLocal { get; }

        public DateTime EndTimeLocal { get; }

        public int VisitorsCount { get; }

        public int UniqueVisitorsCount { get; }

        public string Filters { get; }
    }
}
