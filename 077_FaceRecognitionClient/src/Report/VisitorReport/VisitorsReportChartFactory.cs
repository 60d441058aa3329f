using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using FaceRecognition.Commands;
using Localization;

namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>
    /// Turns the merged visitors report of the servers into what the report shows: a column per time
    /// step (the first starts at the report's start; a month step is a calendar month), the totals with
    /// the filters used, and the pie charts of ages, genders and emotions.
    /// </summary>
    internal class VisitorsReportChartFactory
    {
        private readonly BuildVisitorReportCommandResult _result;
        private readonly SelectedTimeStep _selectedTimeStep;
        private readonly TimeSpan _intervalTimeSpan;
        private readonly DateTime _startTimeUtc;

        public VisitorsReportChartFactory(BuildVisitorReportCommandResult result, SelectedTimeStep selectedTimeStep, TimeSpan intervalTimeSpan, DateTime startTimeUtc)
        {
            _result = result;
            _selectedTimeStep = selectedTimeStep;
            _intervalTimeSpan = intervalTimeSpan;
            _startTimeUtc = startTimeUtc;
        }

        // The slices' brushes, in the order of their enum's shown values; the presentation's palettes
        // (ChartPaletteAge, ChartPaletteGender, ChartPaletteEmotion) hold the same colours in that order.
        public static IReadOnlyList<Brush> AgeBrushes => new Brush[] { Brushes.LightSkyBlue, Brushes.SteelBlue, Brushes.RoyalBlue, Brushes.MidnightBlue };

        public static IReadOnlyList<Brush> GenderBrushes => new Brush[] { Brushes.Gray, Brushes.HotPink, Brushes.DodgerBlue };

        public static IReadOnlyList<Brush> EmotionBrushes => new Brush[] { Brushes.LimeGreen, Brushes.Gold, Brushes.OrangeRed };

        public List<VisitorsReportItem> CreateVisitorsReportItems()
        {
            var startLocal = _startTimeUtc.ToLocalTime();
            var format = _selectedTimeStep == SelectedTimeStep.Hours ? "dd.MM.yyyy HH:mm" : _selectedTimeStep == SelectedTimeStep.Month ? "MM.yyyy" : "dd.MM.yyyy";
            var items = new List<VisitorsReportItem>();
            for (var i = 0; i < _result.VisitorsCounts.Count; i++)
            {
                var time = _selectedTimeStep == SelectedTimeStep.Month ? startLocal.AddMonths(i) : startLocal + TimeSpan.FromTicks(_intervalTimeSpan.Ticks * i);
                var uniqueVisitorsCount = i < _result.UniqueVisitorsCounts.Count ? _result.UniqueVisitorsCounts[i] : 0;
                items.Add(new VisitorsReportItem(time.ToString(format), _result.VisitorsCounts[i], uniqueVisitorsCount));
            }

            return items;
        }

        public VisitorsChartVm CreateVisitorsChartVm(VisitorsReportSearchOptions searchOptions, DateTime startTimeUtc, DateTime endTimeUtc)
        {
            var gender = searchOptions.SelectedGender == SelectedGender.Female ? Strings.FaceRecognitionPlugin.Reports.Female
                : searchOptions.SelectedGender == SelectedGender.Male ? Strings.FaceRecognitionPlugin.Reports.Male : null;
            var ages = searchOptions.SelectedAgeRanges.Where(range => range.Value).Select(range => range.Key.GetLocalizedDescription());
            var emotions = Enum.GetValues(typeof(SelectedEmotion)).Cast<SelectedEmotion>().Where(emotion => searchOptions.SelectedEmotions.HasFlag(emotion))
                .Select(emotion => emotion.GetLocalizedDescription());
            var groups = searchOptions.SelectedGroups.Select(group => group.Name);
            var filters = new[] { gender, string.Join(", ", ages), string.Join(", ", emotions), string.Join(", ", groups) }.Where(filter => !string.IsNullOrEmpty(filter));

            return new VisitorsChartVm(startTimeUtc.ToLocalTime(), endTimeUtc.ToLocalTime(), _result.VisitorsCounts.Sum(), _result.UniqueVisitorsCounts.Sum(), string.Join("; ", filters));
        }

        /// <summary>A slice for each value of the enum that has a name (in the enum's order, a missing count being 0), its brush taken from the brushes in turn.</summary>
        public PieChartWithLegendVm CreatePieChartWithLegendVm<TKey>(Dictionary<TKey, int> counts, string title, IReadOnlyList<Brush> brushes) where TKey : Enum
        {
            var total = counts.Values.Sum();
            var items = Enum.GetValues(typeof(TKey)).Cast<TKey>().Where(key => key.GetLocalizedDescription().Length > 0).Select((key, index) =>
            {
                counts.TryGetValue(key, out var count);
                return new PieChartWithLegendItemVm(key.GetLocalizedDescription(), count, total == 0 ? 0 : 100.0 * count / total, brushes[index % brushes.Count]);
            }).ToList();

            return new PieChartWithLegendVm(title, items);
        }
    }
}
