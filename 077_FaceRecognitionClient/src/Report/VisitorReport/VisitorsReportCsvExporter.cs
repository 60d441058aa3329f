using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FaceRecognition.Client.Common;
using FaceRecognition.Commands;
using Localization;
using Reports = Localization.Strings.FaceRecognitionPlugin.Reports;

namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>
    /// Writes a built visitors report as CSV (";"-separated, UTF-8): a line per time step with its
    /// visitors and unique visitors, then the visitors by gender, by age and by emotion.
    /// </summary>
    internal static class VisitorsReportCsvExporter
    {
        public static void Export(BuildVisitorReportCommandResult result, SelectedTimeStep selectedTimeStep, DateTime startTimeUtc, string fileName)
        {
            var csv = new StringBuilder();
            csv.AppendLine(string.Join(";", Reports.Time, Reports.Visitors, Reports.UniqueVisitors));
            var chartFactory = new VisitorsReportChartFactory(result, selectedTimeStep, ClientFaceUtils.UpdateSelectedTimeStepAndInterval(selectedTimeStep), startTimeUtc);
            foreach (var item in chartFactory.CreateVisitorsReportItems())
            {
                csv.AppendLine(string.Join(";", item.PlotTime, item.VisitorsCount, item.UniqueVisitorsCount));
            }

            AppendCounts(csv, Reports.Gender, result.GenderCounts, result.UniqueGenderCounts);
            AppendCounts(csv, Reports.Age, result.AgeCounts, result.UniqueAgeCounts);
            AppendCounts(csv, Reports.Emotions, result.EmotionCounts, result.UniqueEmotionCounts);
            File.WriteAllText(fileName, csv.ToString(), Encoding.UTF8);
        }

        private static void AppendCounts<TKey>(StringBuilder csv, string title, Dictionary<TKey, int> counts, Dictionary<TKey, int> uniqueCounts) where TKey : Enum
        {
            csv.AppendLine();
            csv.AppendLine(string.Join(";", title, Reports.Visitors, Reports.UniqueVisitors));
            foreach (var key in counts.Keys.Union(uniqueCounts.Keys).OrderBy(key => key))
            {
                counts.TryGetValue(key, out var count);
                uniqueCounts.TryGetValue(key, out var uniqueCount);
                csv.AppendLine(string.Join(";", key.GetLocalizedDescription(), count, uniqueCount));
            }
        }
    }
}
