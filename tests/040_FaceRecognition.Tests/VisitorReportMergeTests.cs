using System;
using System.Collections.Generic;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using Xunit;

namespace FaceRecognition.Tests
{
    public class VisitorReportMergeTests
    {
        private static BuildVisitorReportCommandResult ServerResult(List<int> visitors, int male, int young, Guid reportId, bool building, double progress)
        {
            return new BuildVisitorReportCommandResult(visitors, new Dictionary<FaceGender, int> { { FaceGender.Male, male } },
                new Dictionary<SelectedAgeRangeUpperValue, int> { { SelectedAgeRangeUpperValue.Young, young } },
                new List<int>(visitors), new Dictionary<FaceGender, int> { { FaceGender.Male, male } },
                new Dictionary<SelectedAgeRangeUpperValue, int>(), new Dictionary<SelectedEmotion, int> { { SelectedEmotion.Positive, 1 } },
                new Dictionary<SelectedEmotion, int>(), building, reportId, progress);
        }

        [Fact]
        public void TheServersReportsAddUpPerTimeStepAndPerCategory()
        {
            var reportId = Guid.NewGuid();
            var first = ServerResult(new List<int> { 1, 2 }, 3, 4, reportId, true, 0.5);
            var second = ServerResult(new List<int> { 10, 20, 30 }, 5, 6, reportId, false, 1);

            var merged = BuildVisitorReportCommandResult.MergeResults(new[] { first, second });

            Assert.Equal(new[] { 11, 22, 30 }, merged.VisitorsCounts);
            Assert.Equal(new[] { 11, 22, 30 }, merged.UniqueVisitorsCounts);
            Assert.Equal(8, merged.GenderCounts[FaceGender.Male]);
            Assert.Equal(8, merged.UniqueGenderCounts[FaceGender.Male]);
            Assert.Equal(10, merged.AgeCounts[SelectedAgeRangeUpperValue.Young]);
            Assert.Equal(2, merged.EmotionCounts[SelectedEmotion.Positive]);
            Assert.Empty(merged.UniqueAgeCounts);
            // The last server's state is the merged one's.
            Assert.False(merged.IsReportBuildingExecuting);
            Assert.Equal(reportId, merged.ReporId);
            Assert.Equal(1, merged.CurrentProgress);
            Assert.False(merged.IsCommandFail);
        }

        [Fact]
        public void NoServersMergeToAnEmptyFinishedReport()
        {
            var merged = BuildVisitorReportCommandResult.MergeResults(new BuildVisitorReportCommandResult[0]);

            Assert.Empty(merged.VisitorsCounts);
            Assert.Equal(Guid.Empty, merged.ReporId);
            Assert.Equal(1, merged.CurrentProgress);
        }
    }
}
