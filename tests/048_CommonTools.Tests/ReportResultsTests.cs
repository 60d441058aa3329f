using System.Collections.Generic;
using System.Drawing;
using Gardalor.ScheduledReports;
using Gardalor.ScheduledReports.ReportResults;
using Xunit;

namespace CommonTools.Tests
{
    public class ReportResultsTests
    {
        [Fact]
        public void EachResultNamesItsFormAndKeepsItsOwnCopyOfTheContent()
        {
            var csvReports = new List<CsvReport> { new CsvReport("Cam 1", "a;b") };
            var books = new List<byte[]> { new byte[] { 1 } };
            var tables = new List<string> { "<table/>" };
            var charts = new List<ChartItem> { new ChartItem("08:00-09:00", new Size(640, 480), Color.White) };

            var results = new IScheduledReportResult[]
            {
                new CsvReportResult(csvReports, "csv"), new XlsxReportResult(books, "xlsx"),
                new HtmlTableReportResult(tables, "html"), new ChartReportResult(charts, "chart"),
            };
            csvReports.Clear();
            books.Clear();
            tables.Clear();
            charts.Clear();

            Assert.Equal(new[] { ScheduledReportType.Csv, ScheduledReportType.Xlsx, ScheduledReportType.HtmlTable, ScheduledReportType.HtmlChart },
                System.Array.ConvertAll(results, r => r.ReportType));
            Assert.Equal("Cam 1", ((CsvReportResult)results[0]).CsvReports[0].CameraName);
            Assert.Single(((XlsxReportResult)results[1]).XlsxBytes);
            Assert.Single(((HtmlTableReportResult)results[2]).HtmlFormattedStrings);
            Assert.Single(((ChartReportResult)results[3]).Charts);
            Assert.Null(new HtmlTableReportResult(null, "empty").HtmlFormattedStrings);
        }
    }
}
