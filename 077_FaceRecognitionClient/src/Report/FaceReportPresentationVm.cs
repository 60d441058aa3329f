using System;
using System.Collections.Generic;
using System.Linq;
using FaceRecognition.Client.Report.Export;
using GUISDK;
using GUISDK.Helpers;

namespace FaceRecognition.Client.Report
{
    /// <summary>
    /// The face report's list: the events the archive provider finds, and their export to PDF, CSV or
    /// XLS (in the list's order, short: the time only).
    /// </summary>
    internal class FaceReportPresentationVm : BaseViewModel
    {
        private List<FaceReportRecordVm> _items = new List<FaceReportRecordVm>();

        public FaceReportPresentationVm(FaceReportArchiveProvider archiveProvider, Guid analystId)
        {
            ArchiveProvider = archiveProvider;
            AnalystId = analystId;
            ArchiveProvider.NewItemsFromArchive += items => _items = items.OfType<FaceReportRecordVm>().ToList();
        }

        public event Action ContextMenuClosing;

        public FaceReportArchiveProvider ArchiveProvider { get; }

        public Guid AnalystId { get; }

        public IReadOnlyList<FaceReportRecordVm> Items => _items;

        public void CloseContextMenu()
        {
            ContextMenuClosing?.Invoke();
        }

        /// <summary>The events as the exports write them: the groups and channels as text, unknown values empty.</summary>
        public static FaceExportResult ToExportResult(FaceReportRecordVm item)
        {
            return new FaceExportResult
            {
                TimeUtc = item.DateTime,
                Groups = string.Join(", ", item.DatabaseFaceGroups.Select(group => group.Name)),
                LastName = item.LastName,
                FirstName = item.FirstName,
                Patronymic = item.Patronymic,
                AdditionalInfo = item.AdditionalInfo,
                Channels = item.ChannelName,
                Gender = item.Gender.ToString(),
                Age = item.Age > 0 ? item.Age.ToString() : string.Empty,
                Emotion = item.Emotion.ToString(),
                EmotionConfidence = item.EmotionConfidence,
                Similarity = item.Confidence + "%"
            };
        }

        public void Export(FaceReportExportFormat format, string path, bool isShortFormat, bool exportInBackwardOrder)
        {
            List<FaceExportResult> rows = _items.Select(ToExportResult).ToList();
            switch (format)
            {
                case FaceReportExportFormat.Pdf:
                    new PdfFaceReportExporter(rows, DateTime.Now, isShortFormat, exportInBackwardOrder, AnalystId).ExportPdfToFile(path);
                    break;
                case FaceReportExportFormat.Csv:
                    new FaceExportCsvAndXls<FaceExportResult>(rows, isShortFormat, exportInBackwardOrder, AnalystId).ExportCsvToFile(path);
                    break;
                case FaceReportExportFormat.Xls:
                    new FaceExportCsvAndXls<FaceExportResult>(rows, isShortFormat, exportInBackwardOrder, AnalystId).ExportXlsToFile(path);
                    break;
            }
        }
    }
}
