using System.Collections.Generic;

namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>A pie chart of the visitors report (by age, gender or emotion): its title and its slices, which its legend lists.</summary>
    internal class PieChartWithLegendVm
    {
        public PieChartWithLegendVm(string title, List<PieChartWithLegendItemVm> items)
        {
            Title = title;
            Items = items;
        }

        public string Title { get; }

        public List<PieChartWithLegendItemVm> Items { get; }
    }
}
