/*
 * Builds a PDF report listing face groups with their face counts and a database-wide total, and
 * saves it where the user chooses. ExportReportAsync turns the group view models into a
 * name-to-count map. GenerateReportAsync then asks for a file path, renders the PDF on a
 * long-running background task and offers to open the file. ShowReportSaveDialog must run first
 * because it fills the two fields the later steps read: the chosen path and the UTC timestamp
 * shown in both the default file name and the subheader. The document is built top to bottom as
 * title, subheader, then a three-column table closed by a summary row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using FaceRecognition.Client.Report.Export;
using GUISDK.Controls;
using GUISDK.Helpers;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using Color = MigraDocCore.DocumentObjectModel.Color;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;
using WinForms = System.Windows.Forms;

namespace FaceRecognition.Client.FaceDatabase
{
    using Strings = Localization.Strings.FaceRecognitionPlugin.Catalog;

    /// <summary>
    /// Each export overwrites the path and timestamp fields, so an instance carries the state of
    /// the export in progress.
    /// </summary>
    internal class FaceGroupsReportExporter
    {
        /// <summary>
        /// Name of the style registered in CreatePdfDocument and assigned in AddReportTable; the
        /// two uses must match.
        /// </summary>
        private const string TableStyle = "Table";
        /// <summary>
        /// Used both for the Normal style and for width measurement in FillReportTable, so wrapped
        /// lines are measured at the size they are rendered.
        /// </summary>
        private const int FontSize = 10;

        /// <summary>
        /// Resolved once per instance and used both for the Normal style and for XFont measurement
        /// in GetTextWidth.
        /// </summary>
        private readonly string _fontName;
        /// <summary>
        /// Set by ShowReportSaveDialog whatever the dialog result; read when saving the PDF and
        /// when opening it.
        /// </summary>
        private string _fullPathFileName;
        /// <summary>
        /// Captured once per export so the default file name and the subheader show the same
        /// moment.
        /// </summary>
        private DateTime _reportDateTimeUtc;

        public FaceGroupsReportExporter()
        {
            _fontName = LocalizationPdfFontNameResolver.GetFontName();
        }

        /// <summary>
        /// Duplicate group names make Dictionary.Add throw ArgumentException before
        /// GenerateReportAsync's try block, so that exception reaches the caller. allRecordsCount
        /// goes to the summary row as given and is not a sum of the group counts.
        /// </summary>
        public async Task ExportReportAsync(IEnumerable<FaceDatabaseGroupVm> faceDatabaseGroupVms, int allRecordsCount)
        {
            Dictionary<string, int> facesCountToGroupsMap = GetFacesCountToGroupsMap(faceDatabaseGroupVms);
            await GenerateReportAsync(facesCountToGroupsMap, allRecordsCount);
        }

        private async Task GenerateReportAsync(Dictionary<string, int> facesCountToGroupsMap, int recordsCount)
        {
            try
            {
                // Cancelling or closing the dialog returns without writing any file.
                if (ShowReportSaveDialog() != WinForms.DialogResult.OK)
                {
                    return;
                }

                // Guards the case of an OK result that still has no file name.
                if (string.IsNullOrEmpty(_fullPathFileName))
                {
                    return;
                }

                // Failures inside the PDF work are logged by the task wrapper and rethrown, so they
                // reach the warning below instead of the open prompt.
                await RunLongRunningTaskAsync(() => GeneratePdfReport(facesCountToGroupsMap, recordsCount),
                    "Error while generating pdf report ");

                // After the await, execution resumes on the caller's synchronization context, so
                // when started from the UI thread these message boxes run there.
                if (ShowReportOpenMessage() == MessageBoxResult.Yes)
                {
                    Process.Start(_fullPathFileName ?? "");
                }
            }
            catch (Win32Exception ex)
            {
                // Process.Start raises Win32Exception when the saved file cannot be opened.
                // Catching it before Exception gives a separate message from report creation
                // failures.
                ShowWarningMessage(Strings.FaceGroupsReport.OpeningReportError);
                LogManager.LogException(ex, "Error while opening db status report ");
            }
            catch (Exception ex)
            {
                ShowWarningMessage(Strings.FaceGroupsReport.CreatingReportError);
                LogManager.LogException(ex, "Error while creating db status report ");
            }
        }

        private MessageBoxResult ShowReportOpenMessage()
        {
            return McMessageBox.Show(AncestorHelper.FindActiveWindow(),
                Strings.FaceGroupsReport.ReportOpenMessageBoxText,
                Strings.FaceGroupsReport.ReportOpenMessageBoxCaption,
                McMessageBoxButton.YesNo,
                MessageBoxType.Question);
        }

        private static void ShowWarningMessage(string message)
        {
            McMessageBox.Show(AncestorHelper.FindActiveWindow(),
                message,
                Strings.FaceGroupsReport.WarningMessageBoxCaption,
                McMessageBoxButton.OK,
                MessageBoxType.Warning);
        }

        private WinForms.DialogResult ShowReportSaveDialog()
        {
            // The format yyyy-MM-dd_HH-mm-ss keeps colons out of the name, since Windows file
            // names cannot contain them.
            _reportDateTimeUtc = DateTime.UtcNow;
            string fullFileName = $"{Strings.FaceGroupsReport.FileName} {_reportDateTimeUtc:yyyy-MM-dd_HH-mm-ss}";
            var saveFileDialog = new WinForms.SaveFileDialog
            {
                CheckPathExists = true,
                OverwritePrompt = true,
                Title = Strings.FaceGroupsReport.SaveDialogTitle,
                FileName = fullFileName,
                Filter = Strings.FaceGroupsReport.Filter
            };

            WinForms.DialogResult result = saveFileDialog.ShowDialog();
            // Stored even on cancel; GenerateReportAsync checks the result before using it.
            _fullPathFileName = saveFileDialog.FileName;
            return result;
        }

        /// <summary>
        /// Runs on the background task started by GenerateReportAsync and writes to the path chosen
        /// in the save dialog.
        /// </summary>
        private void GeneratePdfReport(Dictionary<string, int> facesCountToGroupsMap, int faceRecordsCount)
        {
            Document pdfDocument = CreatePdfReport(facesCountToGroupsMap, faceRecordsCount);
            // The true argument asks the renderer for Unicode text output.
            var pdfDocumentRenderer = new PdfDocumentRenderer(true) { Document = pdfDocument };
            pdfDocumentRenderer.RenderDocument();
            pdfDocumentRenderer.PdfDocument.Save(_fullPathFileName);
        }

        private Document CreatePdfReport(Dictionary<string, int> facesCountToGroupsMap, int faceRecordsCount)
        {
            string reportName = Strings.FaceGroupsReport.ReportTitle;
            Document document = CreatePdfDocument(reportName);
            Section section = CreateDocumentSection(document);
            document.Styles["Normal"].Font.Name = _fontName;

            // The order of these calls is the order of the content on the page.
            AddReportHeader(section, reportName);
            AddReportSubHeader(section);
            AddReportTable(section, facesCountToGroupsMap, faceRecordsCount);

            return document;
        }

        private static void AddReportHeader(Section section, string reportName)
        {
            Paragraph paragraph = section.AddParagraph(reportName);
            paragraph.Format.Font.Bold = true;
            paragraph.Format.Font.Size = 18;
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Format.SpaceAfter = Unit.FromCentimeter(0.2);
        }

        private void AddReportSubHeader(Section section)
        {
            // Uses the same UTC timestamp as the file name, but day-first and with a
            // colon-separated time, since it is display text and not a file name.
            string reportSubHeader = $"{Strings.FaceGroupsReport.SubHeaderText} {_reportDateTimeUtc:dd-MM-yyyy, HH:mm:ss}";
            Paragraph reportSubHeaderParagraph = section.AddParagraph(reportSubHeader);
            reportSubHeaderParagraph.Format.Alignment = ParagraphAlignment.Center;
            reportSubHeaderParagraph.Format.SpaceAfter = Unit.FromCentimeter(0.8);
        }

        private Section CreateDocumentSection(Document document)
        {
            Section section = document.AddSection();
            // The footer paragraph holds a tab followed by a centred page-number field.
            var footer = new Paragraph();
            footer.Format.Alignment = ParagraphAlignment.Center;
            footer.AddTab();
            footer.AddPageField();
            section.Footers.Primary.Add(footer);
            // The clone gives the even-page footer its own paragraph instead of sharing one object
            // between two footers.
            Paragraph footerEven = footer.Clone();
            section.Footers.EvenPage.Add(footerEven);
            return section;
        }

        private Document CreatePdfDocument(string reportTitle)
        {
            var document = new Document
            {
                Info = { Title = reportTitle },
                DefaultPageSetup =
                {
                    Orientation = Orientation.Portrait,
                    LeftMargin = Unit.FromCentimeter(2.5),
                    RightMargin = Unit.FromCentimeter(2.5)
                }
            };
            document.Styles["Normal"].Font.Size = FontSize;
            // Registered as based on Normal, after Normal's size has been set.
            document.Styles.AddStyle(TableStyle, "Normal");

            return document;
        }

        private void AddReportTable(Section section, Dictionary<string, int> facesCountToGroupsMap,
            int faceRecordsCount)
        {
            Table table = section.AddTable();
            table.Style = TableStyle;
            // Columns are added before any row, so each row added later gets three cells.
            AddTableColumns(table);
            AddTableHeaderRow(table);
            FillReportTable(table, facesCountToGroupsMap);
            AddTableSummaryRow(table, faceRecordsCount);

            // Borders are set last so the edge range covers every row added above, header and
            // summary included; 0.75 is the line width in points.
            table.SetEdge(0, 0, table.Columns.Count, table.Rows.Count, Edge.Box | Edge.Interior, BorderStyle.Single, 0.75);
        }

        private static void AddTableColumns(Table table)
        {
            // The widths sum to 15.5 cm: order number, group name and face count. FillReportTable
            // reads column 1's width to decide where group names wrap.
            table.AddColumn(Unit.FromCentimeter(1.5));
            table.AddColumn(Unit.FromCentimeter(8));
            table.AddColumn(Unit.FromCentimeter(6));
        }

        private static void AddTableHeaderRow(Table table)
        {
            Row headerRow = AddPaddedRow(table);
            // HeadingFormat repeats this row at the top of each page the table spans.
            headerRow.HeadingFormat = true;
            headerRow.Format.Alignment = ParagraphAlignment.Center;
            headerRow.VerticalAlignment = VerticalAlignment.Center;
            headerRow.Format.Font.Bold = true;
            headerRow.Shading.Color = new Color(220, 220, 220);

            headerRow.Cells[0].AddParagraph(Strings.FaceGroupsReport.OrderNumber);
            headerRow.Cells[1].AddParagraph(Strings.FaceGroupsReport.Groups);
            headerRow.Cells[2].AddParagraph(Strings.FaceGroupsReport.RecordsCount);
        }

        private void FillReportTable(Table table, Dictionary<string, int> facesCountToGroupsMap)
        {
            // The width in points; 8 cm is about 226.8 pt.
            double groupNameCellSize = table.Columns[1].Width.Point;

            // Rows follow the dictionary's enumeration order and are numbered from 1.
            for (var i = 0; i < facesCountToGroupsMap.Count; i++)
            {
                int orderNumber = i + 1;
                string groupName = facesCountToGroupsMap.ElementAt(i).Key;
                int faceCount = facesCountToGroupsMap.ElementAt(i).Value;

                Row row = AddPaddedRow(table);
                Cell orderNumberCell = row.Cells[0];
                Cell groupNameCell = row.Cells[1];
                Cell faceCountCell = row.Cells[2];

                orderNumberCell.Format.Alignment = ParagraphAlignment.Center;
                faceCountCell.Format.Alignment = ParagraphAlignment.Center;

                orderNumberCell.AddParagraph($"{orderNumber}");
                // Only the group name can be long, so only it is measured and split; the number
                // and the count are added directly.
                AddTextToCell(groupNameCell, groupName, groupNameCellSize, FontSize);
                faceCountCell.AddParagraph(faceCount.ToString());
            }
        }

        private void AddTextToCell(Cell cell, string text, Unit cellMaxWidth, Unit fontsize)
        {
            double groupNameWidth = GetTextWidth(text, fontsize);
            // Example: for the 8 cm column, 226.8 - 4 gives a limit of about 222.8 pt.
            double cellWidthLimit = cellMaxWidth.Value - 4; // 4 is paragraph left + right padding 
            // Text strictly narrower than the limit goes in as one paragraph; anything else is
            // split into several.
            if (groupNameWidth < cellWidthLimit)
            {
                cell.AddParagraph(text);
            }
            else
            {
                AddTextToCellInParts(cell, text, cellWidthLimit, fontsize);
            }
        }

        /// <summary>
        /// Builds lines one character at a time, measuring the line so far plus the next character.
        /// A line ends when that character would push it past the limit, or when the line is
        /// already past half the limit and the character is whitespace, so long names break at
        /// spaces where possible. Example with a 222.8 pt limit: once a line is wider than about
        /// 111.4 pt, the next space ends it. A name with no spaces is cut wherever the limit is
        /// reached.
        /// </summary>
        private void AddTextToCellInParts(Cell cell, string text, double cellWidthLimit, Unit fontsize)
        {
            var resultTextBuilder = new System.Text.StringBuilder();

            foreach (char symbol in text)
            {
                string textToMeasure = $"{resultTextBuilder.ToString()}{symbol}";
                double measuredTextWidth = GetTextWidth(textToMeasure, fontsize);
                bool textLengthExceedsLimit = measuredTextWidth > cellWidthLimit;
                bool canSplitTextInWhitespace = measuredTextWidth > (cellWidthLimit / 2) &&
                                                char.IsWhiteSpace(symbol);
                bool needSplitText = textLengthExceedsLimit || canSplitTextInWhitespace;

                if (needSplitText)
                {
                    string textInPart = resultTextBuilder.ToString().Trim();
                    cell.AddParagraph(textInPart);
                    resultTextBuilder.Clear();
                }

                // Whitespace that caused a split is dropped instead of starting the next line; any
                // other character becomes the first character of the new line.
                if (needSplitText && char.IsWhiteSpace(symbol))
                {
                    continue;
                }

                resultTextBuilder.Append(symbol);
            }

            // Trim removes the surrounding whitespace, and a tail made only of whitespace adds no
            // paragraph.
            string textTail = resultTextBuilder.ToString().Trim();

            if (string.IsNullOrEmpty(textTail))
            {
                return;
            }

            cell.AddParagraph(textTail);
        }

        /// <summary>
        /// Measures with the same font name and size as the rendered document. A one-page
        /// PdfDocument is created and disposed on every call, and AddTextToCellInParts makes one
        /// call per character.
        /// </summary>
        private double GetTextWidth(string text, Unit fontsize)
        {
            // dummy pdf document for better localization support
            // https://stackoverflow.com/questions/30556660/measurestring-fonts
            double width;
            using (PdfDocument document = new PdfDocument())
            {
                PdfPage page = document.AddPage();
                XGraphics graphics = XGraphics.FromPdfPage(page);
                var xFont = new XFont(_fontName, (double)fontsize);
                width = graphics.MeasureString(text, xFont).Width;
            }
            return width;
        }

        private static void AddTableSummaryRow(Table table, int faceRecordsCount)
        {
            Row tableFooterRow = AddPaddedRow(table);
            tableFooterRow.Format.Font.Bold = true;
            Paragraph textParagraph =
                tableFooterRow.Cells[0].AddParagraph(Strings.FaceGroupsReport.DatabaseTotalRecords);
            textParagraph.AddLineBreak();
            // A smaller italic, non-bold note under the bold label, at size 8 points.
            textParagraph
                .AddFormattedText(Strings.FaceGroupsReport.ClarificationText, TextFormat.NotBold | TextFormat.Italic).Size = 8;
            // MergeRight = 1 spans the label over the order-number and group-name columns, leaving
            // the total in the third column.
            tableFooterRow.Cells[0].MergeRight = 1;
            tableFooterRow.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            tableFooterRow.Cells[2].AddParagraph(faceRecordsCount.ToString());
        }

        private Dictionary<string, int> GetFacesCountToGroupsMap(IEnumerable<FaceDatabaseGroupVm> faceDatabaseGroupVms)
        {
            var facesCountToGroupsMap = new Dictionary<string, int>();
            foreach (FaceDatabaseGroupVm faceDatabaseGroupVm in faceDatabaseGroupVms)
            {
                facesCountToGroupsMap.Add(faceDatabaseGroupVm.Name, faceDatabaseGroupVm.FaceCount);
            }

            return facesCountToGroupsMap;
        }

        private static Row AddPaddedRow(Table table)
        {
            Row row = table.AddRow();
            // Two points of padding above and below, used for header, data and summary rows alike.
            row.TopPadding = 2;
            row.BottomPadding = 2;
            return row;
        }

        /// <summary>
        /// Exceptions are logged here and rethrown, so the returned task faults with them.
        /// </summary>
        private static Task RunLongRunningTaskAsync(Action workAction, string exceptionMessage = "Exception during task execution")
        {
            // LongRunning hints to the scheduler that the work should get its own thread rather
            // than a thread-pool thread.
            var task = new Task(() =>
            {
                try
                {
                    // A TaskCanceledException is swallowed, so the task then completes normally
                    // and the caller goes on to the open prompt.
                    workAction();
                }
                catch (TaskCanceledException) { }
                catch (Exception ex)
                {
                    LogManager.LogException(ex, exceptionMessage);
                    throw;
                }
            }, TaskCreationOptions.LongRunning);

            // The task is created cold; without Start the returned task would never complete.
            task.Start();
            return task;
        }
    }
}
