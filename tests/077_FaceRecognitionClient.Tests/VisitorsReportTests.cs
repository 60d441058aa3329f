using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.Report.VisitorReport;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using GUISDK;
using Moq;
using Xunit;

namespace FaceRecognition.Client.Tests
{
    /// <summary>
    /// The visitors report without its WPF controls (the report class holds them, so Mono can't load
    /// it): its settings, the chart made of the servers' merged replies, and the CSV export.
    /// </summary>
    public class VisitorsReportTests
    {
        private readonly FaceSystem _system = new FaceSystem(true);

        private static BuildVisitorReportCommandResult Reply(int[] visitors, int[] unique, int females, int uniqueFemales)
        {
            return new BuildVisitorReportCommandResult(visitors.ToList(), new Dictionary<FaceGender, int> { { FaceGender.Female, females }, { FaceGender.Male, 1 } },
                new Dictionary<SelectedAgeRangeUpperValue, int> { { SelectedAgeRangeUpperValue.Adult, visitors.Sum() } }, unique.ToList(),
                new Dictionary<FaceGender, int> { { FaceGender.Female, uniqueFemales } }, new Dictionary<SelectedAgeRangeUpperValue, int>(),
                new Dictionary<SelectedEmotion, int> { { SelectedEmotion.Neutral, 2 } }, new Dictionary<SelectedEmotion, int>(), false, Guid.Empty, 1);
        }

        private async Task<VisitorReportSettingsVm> SettingsAsync()
        {
            var provider = new FaceDatabaseRemoteProvider(ClientFaceUtils.VisitorStatisticsId, _system.ToolSet, Guid.Empty);
            var cache = new FaceDatabaseClientCache(provider.FaceDatabaseDescription);
            await cache.InitializeAsync(provider);
            var context = Mock.Of<IFaceContext>(c => c.PluginToolSet == _system.ToolSet && c.AnalystId == ClientFaceUtils.VisitorStatisticsId && c.DatabaseCache == cache);
            var settings = new VisitorReportSettingsVm(context);
            settings.InitializeChannelTree(Mock.Of<IExtendedTree>(tree => tree.Collection == new ObservableCollection<TreeViewModel>()));
            for (int i = 0; i < 100 && _system.Groups.Count > settings.Groups.Count; i++)
            {
                await Task.Delay(20);
            }

            return settings;
        }

        [Fact]
        public async Task TheSettingsGiveTheSearchAndTheServersMergedRepliesGiveTheChartAndTheCsv()
        {
            _system.AddGroup("Staff");
            VisitorReportSettingsVm settings = await SettingsAsync();
            settings.Groups.Single().IsSelected = true;
            settings.SelectedGender = SelectedGender.Female;
            settings.AgeRanges.First(range => range.Value == SelectedAgeRangeUpperValue.Young).IsSelected = false;
            settings.Emotions.First(emotion => emotion.Value == SelectedEmotion.Negative).IsSelected = false;
            settings.DateTimeLocalStart = new DateTime(2024, 5, 6, 9, 0, 0);
            settings.DateTimeLocalEnd = new DateTime(2024, 5, 6, 11, 30, 0);

            Assert.False(settings.AreInputParamsInvalid(out _));
            VisitorsReportSearchOptions search = settings.GetSearchOptions();
            Assert.Equal(new[] { _system.Lobby }, search.SelectedChannels);
            Assert.Equal(new DateTime(2024, 5, 6, 9, 0, 0).ToUniversalTime(), search.StartTimeUtc);
            Assert.Equal(SelectedEmotion.Positive | SelectedEmotion.Neutral, search.SelectedEmotions);
            Assert.Equal(new[] { false, true, true, true }, search.SelectedAgeRanges.Values);
            Assert.Equal("Staff", search.SelectedGroups.Single().Name);

            // Two servers answer, the second with one step more and fewer unique counts; the report merges them.
            BuildVisitorReportCommandResult merged = BuildVisitorReportCommandResult.MergeResults(new[] { Reply(new[] { 3, 1 }, new[] { 2, 1 }, 3, 2), Reply(new[] { 2, 4, 5 }, new[] { 1, 2 }, 6, 3) });
            var chartFactory = new VisitorsReportChartFactory(merged, SelectedTimeStep.Hours, TimeSpan.FromHours(1), search.StartTimeUtc);
            List<VisitorsReportItem> columns = chartFactory.CreateVisitorsReportItems();
            Assert.Equal(new[] { "06.05.2024 09:00", "06.05.2024 10:00", "06.05.2024 11:00" }, columns.Select(column => column.PlotTime));
            Assert.Equal(new[] { 3, 3, 0 }, columns.Select(column => column.UniqueVisitorsCount));
            Assert.Equal(new[] { 2, 2, 5 }, columns.Select(column => column.VisitorsCountWithoutUnique));
            VisitorsChartVm summary = chartFactory.CreateVisitorsChartVm(search, search.StartTimeUtc, search.EndTimeUtc);
            Assert.Equal(15, summary.VisitorsCount);
            Assert.Equal(6, summary.UniqueVisitorsCount);
            Assert.Equal("Female; Adult, Middle age, Old; Positive, Neutral; Staff", summary.Filters);

            string file = Path.GetTempFileName();
            VisitorsReportCsvExporter.Export(merged, SelectedTimeStep.Hours, search.StartTimeUtc, file);
            Assert.Equal(new[]
            {
                "Time;Visitors;Unique visitors", "06.05.2024 09:00;5;3", "06.05.2024 10:00;5;3", "06.05.2024 11:00;5;0",
                "", "Gender;Visitors;Unique visitors", "Female;9;5", "Male;2;0",
                "", "Age;Visitors;Unique visitors", "Adult;15;0",
                "", "Emotions;Visitors;Unique visitors", "Neutral;4;0"
            }, File.ReadAllLines(file));
        }

        [Fact]
        public async Task TheSettingsRefuseNoChannelOrAnEmptyPeriodAndAnotherDatabaseRebuildsTheReport()
        {
            VisitorReportSettingsVm settings = await SettingsAsync();
            int changes = 0;
            settings.ReportChanging += () => changes++;

            settings.DateTimeLocalStart = settings.DateTimeLocalEnd;
            Assert.True(settings.AreInputParamsInvalid(out string error));
            Assert.Equal("The start of the period must come before its end", error);

            var emptyTree = Mock.Of<IExtendedTree>(tree => tree.Collection == new ObservableCollection<TreeViewModel>());
            settings.CurrentDatabase = new FaceDatabaseDescription(ClientFaceUtils.VisitorStatisticsId, Guid.NewGuid(), Guid.NewGuid(), "other");
            settings.InitializeChannelTree(emptyTree);
            Assert.Empty(emptyTree.Collection);
            Assert.True(settings.AreInputParamsInvalid(out error));
            Assert.Equal("Choose at least one channel", error);
            settings.CurrentDatabase = new FaceDatabaseDescription(ClientFaceUtils.VisitorStatisticsId, Guid.NewGuid(), Guid.NewGuid(), "other");
            Assert.Equal(1, changes);
        }
    }
}
