/*
 * Builds one HTML people-counting report per channel for scheduled reports. GetReportPresentation
 * converts each date entry's summaries to report records and hands them to GenerateReportAsTxt.
 * That method looks up a channel name in the archive, writes a header with in/out totals and
 * column titles, then appends a table whose rows are grouped by local calendar day. All markup
 * goes into one shared StringBuilder in that order, so the header has to be written before the
 * rows and the closing table tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Gardalor.Archiving;
using Gardalor.ScheduledReports;
using Localization;

internal class ScheduledReportFormatter
{
    public ScheduledReportType ScheduledReportForm => ScheduledReportType.Html;

    /// <summary>
    /// Returns one HTML string per entry of scheduledReportDates, in the same order; an empty list
    /// yields an empty result.
    /// </summary>
    public List<string> GetReportPresentation(IScheduledReportSettings settings,
        List<ScheduledReportDate> scheduledReportDates, IArchiveEventsReader archiveEventsReader)
    {
        return scheduledReportDates.Select(t => GenerateReportAsTxt(t.Summaries.Select(rec => ChannelSummary.ToReportRecord(rec)).ToList(), settings, t.ChannelId, archiveEventsReader)).ToList();
    }

    public string GetDescription(IScheduledReportSettings settings)
    {
        return ReportSummaryHelper.GetSummary(settings, Strings.Tracker.Plugins.PCCountingPluginName);
    }

    private static string GenerateReportAsTxt(IReadOnlyCollection<ReportRecord> records,
        IScheduledReportSettings settings, Guid channelId, IArchiveEventsReader archiveEventsReader)
    {
        // Presizes the builder at 100 characters per record, e.g. 24 records gives 2400; this is
        // only an initial capacity, and the builder grows past it.
        StringBuilder reportText = new StringBuilder(StringBufferMaxLength * records.Count);

        List<RawChannelInfo> rawChannelsInfo = archiveEventsReader.GetChannels();
        // Falls back to the GUID text when the archive lists no channel with this id, so the
        // header always has a name.
        var channelName = rawChannelsInfo.Find(t => t.Id==channelId)?.Name ?? channelId.ToString();

        BuildReportHeader(records, settings, reportText, channelName);
        GenerateReportTable(records, reportText);

        return reportText.ToString();
    }

    private static void BuildReportHeader(IEnumerable<ReportRecord> records, IScheduledReportSettings settings,
        StringBuilder reportText, string channelName)
    {

        // The period bounds only give the totals record its span; only InCount and OutCount are
        // printed, e.g. records with In 3 and 5 give an In total of 8.
        var totalElement = new ChannelSummary
        {
            StartTimeUtc = settings.Period.StartTimeUtc,
            EndTimeUtc = settings.Period.EndTimeUtc,
            InCount = 0,
            OutCount = 0
        };

        foreach (var record in records)
        {
            totalElement.InCount += record.InCount;
            totalElement.OutCount += record.OutCount;
        }

        reportText.AppendLine(@"<font face=""Open Sans"" color=""black"">");
        reportText.AppendLine(@"<b>" + channelName + @"</b><br>");
        reportText.AppendLine($@"{InText} {TotalText}: <b>{totalElement.InCount}</b><br>");
        reportText.AppendLine($@"{OutText} {TotalText}: <b>{totalElement.OutCount}</b><p>");
        // The font tag closes before the table opens, so the table sets its font in its own style
        // attribute.
        reportText.Append(@"</font>");

        reportText.AppendLine(@"<table cellspacing=0 style=""border-collapse: collapse; border: 3px solid " + ColorHelper.DarkBlueTransparent2() + @"; font-family : Open Sans"">");

        reportText.Append(@"<tr bgcolor=" + ColorHelper.LightBlueTransparent2() + @" style=""color:white"">");

        // Column titles must match the five cells each data row writes: date, start, end, in, out.
        reportText.AppendLine(StartCell + Strings.Tracker.AutoSave.Date + CellEnd +
                                         StartCell + StartTime + CellEnd +
                                         StartCell + EndTime + CellEnd +
                                         StartCell + InText + CellEnd +
                                         StartCell + OutText + @"</td></tr>");

    }

    private static void GenerateReportTable(IEnumerable<ReportRecord> records, StringBuilder reportText)
    {
        var recordsPerDays = RecordsPerDays(records);
        // The flag flips after every row across all days, so shading alternates continuously
        // instead of restarting with each day.
        var i = true;
        foreach (var record in recordsPerDays)
        {

            for (var index = 0; index < record.Value.Count; index++)
            {
                var recordValue = record.Value[index];
                var cellColor = i ? ColorHelper.White() : ColorHelper.LightBlue();
                var tempCellColor = ColorHelper.White();
                // Only the first row of a day emits the date cell, spanning all of that day's
                // rows; a day with three records gives rowspan 3, and its next two rows start
                // directly with time cells.
                var dateCell = index == 0 ? $@"<td bgcolor={tempCellColor} style=""padding: 4px 12px; vertical-align:top; border: 2px solid {ColorHelper.DarkBlue()}"" rowspan=""{record.Value.Count}"">{record.Key:d}{CellEnd}" : "";
                reportText.Append(@"<tr>" + dateCell);
                // The end time is shown one second early, so a slot from 10:00 to 11:00 reads
                // 10:00:00 to 10:59:59.
                reportText.Append($@"{StartNoPadCell} bgcolor={cellColor}>{recordValue.StartTimeUtc.ToLocalTime():T}{CellEnd}" +
                              $@"{StartNoPadCell} bgcolor={cellColor}>{(recordValue.EndTimeUtc - TimeSpan.FromSeconds(1)).ToLocalTime():T}{CellEnd}");

                reportText.AppendLine($@"{StartNoPadCell} bgcolor={cellColor}>{recordValue.InCount}{CellEnd}" +
                              $@"{StartNoPadCell} bgcolor={cellColor}>{recordValue.OutCount}{CellEnd}" + EndLiner);

                i = !i;
                
            }
     
        }
        reportText.AppendLine(@"</table>");
    }

    private static Dictionary<DateTime,List<ReportRecord>> RecordsPerDays(IEnumerable<ReportRecord> records)
    {

        var recordsPerDays = new Dictionary<DateTime, List<ReportRecord>>();
        foreach (var rec in records)
        {
            // Groups by the local date of the record's start, so a record that crosses midnight
            // stays under the day it started.
            var day = rec.StartTimeUtc.ToLocalTime().Date;
            var newRecord = new ReportRecord(
                rec.StartTimeUtc.ToLocalTime(),
                rec.EndTimeUtc.ToLocalTime(),
                rec.InCount,
                rec.OutCount);


            // Records keep their input order within each day.
            if (recordsPerDays.ContainsKey(day))
                recordsPerDays[day].Add(newRecord);
            else
                recordsPerDays[day] = new List<ReportRecord> {newRecord};
        }
        
        
        return recordsPerDays;
    }



    private const int StringBufferMaxLength = 100;

    private const string EndLiner = "</tr>";

    private static readonly string StartCell =
        @"<td bgcolor=" + ColorHelper.LightBlueTransparent2() + @" style=""padding: 4px 12px; border: 2px solid " + ColorHelper.DarkBlue() + @""">";

    private static readonly string StartNoPadCell = @"<td style=""padding: 4px 12px; border: 2px solid " + ColorHelper.DarkBlue() + @"""";
    private const string CellEnd = "</td>";
    private static readonly string StartTime = Strings.Plugins.PeopleCounting.GUI.Report.FromLower;
    private static readonly string EndTime = Strings.Plugins.PeopleCounting.GUI.Report.ToLower;
    private static readonly string OutText = Strings.Tracker.AutoSave.Out;
    private static readonly string InText = Strings.Tracker.AutoSave.In;
    private static readonly string TotalText = Strings.Plugins.PeopleCounting.GUI.Report.Total;
}
