namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>A pie chart of the visitors report with its title and legend (PieChartWithLegendVm); the report sets its palette.</summary>
    internal partial class PieChartWithLegend
    {
        public PieChartWithLegend()
        {
            InitializeComponent();
        }
    }
}
