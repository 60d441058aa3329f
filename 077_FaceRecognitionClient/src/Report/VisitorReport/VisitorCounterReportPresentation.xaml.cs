namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>
    /// The visitors report's presentation (VisitorsChartVm): the period, totals and filters, the
    /// stacked columns of unique and other visitors per time step, and the pie charts of the unique
    /// visitors and of all visitors by age, gender and emotion.
    /// </summary>
    internal partial class VisitorCounterReportPresentation
    {
        public VisitorCounterReportPresentation()
        {
            InitializeComponent();
        }
    }
}
