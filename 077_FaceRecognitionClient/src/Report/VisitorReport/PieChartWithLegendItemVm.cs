using System.Windows.Media;

namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>A slice of a pie chart and its legend entry: the name, the visitors, their share in percent and the slice's brush.</summary>
    internal class PieChartWithLegendItemVm
    {
        public PieChartWithLegendItemVm(string name, int count, double percent, Brush brush)
        {
            Name = name;
            Count = count;
            Percent = percent;
            Brush = brush;
        }

        public string Name { get; }

        public int Count { get; }

        public double Percent { get; }

        public Brush Brush { get; }
    }
}
