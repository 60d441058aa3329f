/*
 * Saves a scheduled report result as files under a folder taken from the send settings. SendAsync
 * stores the result in a field and builds a base path from the folder, the analyst's localized
 * name and the current time. WriteReport then picks a writer by the result's report type. Each
 * writer casts the stored result to its concrete type. If the cast fails, it logs and returns
 * without writing; otherwise it writes one or more files named from the base path.
 */
using Gardalor;
using Gardalor.ScheduledReports;
using Gardalor.ScheduledReports.ReportResults;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

internal class FileScheduledReportSender : IService, IScheduledReportSender<FileScheduledReportSettingsForSend>
{
    /// <summary>
    /// Set by SendAsync before WriteReport runs; the writers read the result from here, so they
    /// rely on SendAsync having stored it first.
    /// </summary>
    private IScheduledReportResult _reportResult;

    public async Task SendAsync(IScheduledReportResult report, FileScheduledReportSettingsForSend settingsForSend, CancellationToken token)
    {
        this._reportResult = report;

        Guid analystId = settingsForSend.AnalystId;
        var analyticsNames = LocalizedHelper.GetAnalyticsNames(LocalizedDependencyForAnalyticsNames.GetInstance());
        // When the analyst id has no localized name, the miss is logged and an empty name is used,
        // giving a path like "folder\_time".
        if (!analyticsNames.ContainsKey(analystId))
        {
            LoggerFactory.Write(string.Format("3401E189-EA2B-42CE-9799-23F223FDE48C, Getting name of analytic with id {0} was failed", analystId));
        }
        string analyticsName = analyticsNames.ContainsKey(analystId) ? analyticsNames[analystId] : string.Empty;

        // For example, FilePath "C:\Reports" and name "Motion" give "C:\Reports\Motion_" plus the
        // time in DateFormats.FileNameDateTime. No extension is added here; each writer appends
        // its own.
        string path = settingsForSend.FilePath + "\\" + analyticsName + "_" + DateTime.Now.ToString(DateFormats.FileNameDateTime);

        await this.WriteReport(path, token);
    }

    private async Task WriteReport(string filePath, CancellationToken token)
    {
        // Report types not listed here match no case, so nothing is written.
        switch (this._reportResult.ReportType)
        {
            case ScheduledReportType.Csv:
                await this.WriteCsv(filePath, token);
                break;
            case ScheduledReportType.Xlsx:
                await this.WriteXlsx(filePath, token);
                break;
            case ScheduledReportType.HtmlTable:
                await this.WriteHtmlTable(filePath, token);
                break;
            case ScheduledReportType.HtmlChart:
                await this.WriteCharts(filePath, token);
                break;
        }
    }

    private async Task WriteXlsx(string baseFileName, CancellationToken token)
    {
        var xlsxReportResult = this._reportResult as XlsxReportResult;
        if (xlsxReportResult == null)
        {
            LoggerFactory.Write("8CA13B6F-F145-4084-B7ED-2E900CD9938C, Error while cast reports result to xlsx");
            return;
        }

        var names = new List<string>();

        foreach (byte[] bytes in xlsxReportResult.XlsxBytes)
        {
            token.ThrowIfCancellationRequested();

            // Names already used in this call are passed in, so a repeated base name gets a "
            // ({0})" suffix. Names are recorded before ".xlsx" is added, so the comparison is on
            // names without the extension.
            var uniqueName = UniqueNameGenerator.GenerateUniqueName(baseFileName, names, " ({0})");
            names.Add(uniqueName);
            uniqueName += ".xlsx";

            // FileMode.CreateNew throws if the file already exists, which stops the loop; files
            // written earlier in the loop stay on disk.
            using (var stream = new System.IO.FileStream(uniqueName, System.IO.FileMode.CreateNew))
            {
                await stream.WriteAsync(bytes, 0, bytes.Length, token);
            }
        }
    }

    private async Task WriteCsv(string baseFileName, CancellationToken token)
    {
        var csvReportResult = this._reportResult as CsvReportResult;
        if (csvReportResult == null)
        {
            LoggerFactory.Write("9EA52E34-8AAE-49D3-8F62-D0DEE465DDAD, Error while cast reports result to csv");
            return;
        }

        var names = new List<string>();

        foreach (CsvReport report in csvReportResult.CsvReports)
        {
            token.ThrowIfCancellationRequested();

            var name = UniqueNameGenerator.GenerateUniqueName(report.CameraName, names, " ({0})");
            names.Add(name);
            // Each run of the characters \ / : * ? " < > | becomes one underscore, so "Cam 1/2"
            // becomes "Cam 1_2".
            name = new System.Text.RegularExpressions.Regex("[\\/:*?\"<>|]+").Replace(name, "_");

            // The base path, a space and the camera name form the file name, e.g.
            // "...Motion_<time> Cam 1_2.csv".
            var uniquePath = baseFileName + " " + name + ".csv";

            // Unlike the CreateNew streams elsewhere, this StreamWriter constructor overwrites an
            // existing file. The token is only checked between reports.
            using (var stream = new StreamWriter(uniquePath))
            {
                await stream.WriteAsync(report.CsvString);
            }
        }
    }

    private async Task WriteHtmlTable(string baseFileName, CancellationToken token)
    {
        var htmlTableReportResult = this._reportResult as HtmlTableReportResult;
        if (htmlTableReportResult == null)
        {
            LoggerFactory.Write("FC67B5A5-188B-4FD5-B94E-83016A4AB184, Error while cast reports result to HTML table");
            return;
        }

        string uniquePath = baseFileName + ".html";

        // Table fragments are joined with no separator and placed after the summary in a single
        // UTF-8 page.
        string tableStrings = string.Join(string.Empty, htmlTableReportResult.HtmlFormattedStrings);

        string htmlString = "<html><head><meta charset=\"utf-8\"></head><body>" + htmlTableReportResult.ResultSummary + tableStrings + "</body></html>";

        var resultBytes = Encoding.UTF8.GetBytes(htmlString);

        using (var stream = new System.IO.FileStream(uniquePath, System.IO.FileMode.CreateNew))
        {
            await stream.WriteAsync(resultBytes, 0, resultBytes.Length, token);
        }
    }

    private async Task WriteCharts(string baseFileName, CancellationToken token)
    {
        var chartReportResult = this._reportResult as ChartReportResult;
        if (chartReportResult == null)
        {
            LoggerFactory.Write("D5BB4558-A9ED-4CC2-A730-C8B4AB421114, Error while cast reports result to HTML charts");
            return;
        }

        string uniquePath = baseFileName + ".html";

        int index = 0;
        string imagesHtml = string.Empty;
        foreach (ChartItem chartImage in chartReportResult.Charts)
        {
            imagesHtml += string.Format("{0} <img src=\"file:///{1}\\{2}.png\" /><br>", chartImage.GetIntervalLabel(), baseFileName, ++index);

            // The image folder is created on the first chart only, so an empty Charts list creates
            // no folder.
            if (!Directory.Exists(baseFileName))
            {
                Directory.CreateDirectory(baseFileName);
            }

            using (var fs = new System.IO.FileStream(string.Format(@"{0}\{1}.png", baseFileName, index), System.IO.FileMode.CreateNew))
            {
                // Each PNG is drawn from the chart item's size and background color.
                ChartImageRenderer.GetBitmap(chartImage.GetSize().Width, chartImage.GetSize().Height, chartImage.GetBackColor()).Save(fs, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        string htmlString = "<html><head><meta charset=\"utf-8\"></head><body>" + chartReportResult.ResultSummary + "<br>" + imagesHtml + "</body></html>";

        var resultBytes = Encoding.UTF8.GetBytes(htmlString);

        using (var stream = new System.IO.FileStream(uniquePath, System.IO.FileMode.CreateNew))
        {
            await stream.WriteAsync(resultBytes, 0, resultBytes.Length, token);
        }
    }
}
