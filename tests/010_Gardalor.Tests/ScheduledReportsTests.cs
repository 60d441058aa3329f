using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Gardalor;
using Gardalor.ScheduledReports;
using Gardalor.ScheduledReports.ReportResults;
using Xunit;

namespace Gardalor010.Tests
{
    [PluginGUILocalizedName("Plugins.QueueCounter.QueueCounterPluginName")]
    [System.Runtime.InteropServices.Guid("0A4E1D52-7B1E-4F0C-9D43-55A3F2C1B901")]
    public class ReportingAnalyst
    {
    }

    public class ScheduledReportsTests
    {
        [Fact]
        public void TheFileSenderWritesEachKindOfReportResultIntoTheFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var settings = new FileScheduledReportSettingsForSend { AnalystId = typeof(ReportingAnalyst).GUID, FilePath = folder };
            using (var server = new ServerOf010())
            {
                server.Get<IPluginHost>().RegisterAnalyst(typeof(ReportingAnalyst));
                var sender = server.Get<IScheduledReportSender<FileScheduledReportSettingsForSend>>();
                var results = new IScheduledReportResult[]
                {
                    new CsvReportResult(new List<CsvReport> { new CsvReport("Cam:1", "a;b"), new CsvReport("Cam:1", "c;d") }, "two cameras"),
                    new XlsxReportResult(new List<byte[]> { new byte[] { 1 }, new byte[] { 2 } }, "two books"),
                    new HtmlTableReportResult(new List<string> { "<table></table>" }, "<p>summary</p>"),
                };
                var written = new List<string>();
                foreach (IScheduledReportResult result in results)
                {
                    sender.SendAsync(result, settings, CancellationToken.None).Wait();
                    Thread.Sleep(1100);
                }
                sender.SendAsync(new ChartReportResult(new List<ChartItem> { new ChartItem("10:00-11:00", new Size(4, 3), Color.Red) }, "charts"), settings, CancellationToken.None).Wait();

                // The files start with the folder, "\" and the analytic's name (Windows paths).
                string[] files = Directory.GetFiles(Path.GetDirectoryName(folder), Path.GetFileName(folder) + "\\*");
                Assert.Equal(2, files.Count(f => f.EndsWith(".csv")));
                Assert.Contains(files, f => f.EndsWith(" Cam_1 (1).csv") && File.ReadAllText(f) == "c;d");
                Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(files.Single(f => f.EndsWith(" (1).xlsx"))));
                Assert.Contains(files.Where(f => f.EndsWith(".html")), f => File.ReadAllText(f).Contains("<p>summary</p><table></table>"));
                string chartPage = File.ReadAllText(files.Where(f => f.EndsWith(".html")).OrderBy(File.GetLastWriteTimeUtc).Last());
                Assert.Contains("10:00-11:00 <img src=", chartPage);
                Assert.All(files, f => Assert.Contains("Queue counter plugin name_", f));
            }
        }
    }
}
