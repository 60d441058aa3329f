/*
 * Builds a landscape PDF report of FaceExportResult records with MigraDocCore and saves it with
 * PdfSharpCore. CreatePdfReport adds a title, a timestamp line and a bordered table, with page
 * numbers in the footer. Column choice and titles follow the same short-format and plugin-GUID
 * rules as the CSV and XLS export. Every column gets an equal width, and cell text is wrapped by
 * hand: its width is measured with XGraphics in the chosen font, and the text is split into
 * several paragraphs inside the cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using FaceRecognition.Client.Common;
using Localization;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace FaceRecognition.Client.Report.Export
{
    class PdfFaceReportExporter
    {
        private const string TableStyle = "Table";
        private const int FontSize = 8;

        private readonly bool _exportInBackwardOrder;
        private readonly List<FaceExportResult> _faceExportResults;
        private readonly string _fontName;
        private readonly bool _isShortFormat;
        private readonly Guid _pluginGuid;
        private readonly DateTime _reportDateTimeUtc;

        /// <summary>
        /// The font name is resolved once from the current language, and both rendering and text
        /// measurement use it.
        /// </summary>
        public PdfFaceReportExporter(List<FaceExportResult> faceExportResults, DateTime reportDateTimeUtc, bool isShortFormat,
            bool exportInBackwardOrder, Guid pluginGuid)
        {
            _faceExportResults = faceExportResults;
            _isShortFormat = isShortFormat;
            _exportInBackwardOrder = exportInBackwardOrder;
            _pluginGuid = pluginGuid;
            _reportDateTimeUtc = reportDateTimeUtc;
            _fontName = LocalizationPdfFontNameResolver.GetFontName();
        }

        public void ExportPdfToFile(string path)
        {
            var document = CreatePdfReport();
            // The true argument is the renderer's unicode flag, set before RenderDocument lays out
            // the document and before PdfDocument is saved.
            var renderer = new PdfDocumentRenderer(true) { Document = document };
            renderer.RenderDocument();
            renderer.PdfDocument.Save(path);
        }

        /// <summary>
        /// Sets 1 cm left and right margins in landscape and the base font size. The table style is
        /// created from Normal, so it takes later changes to Normal's font.
        /// </summary>
        private static Document CreatePdfDocument(int fontSize)
        {
            var defaultMargin = Unit.FromCentimeter(1);
            var document = new Document
            {
                DefaultPageSetup =
                {
                    Orientation = Orientation.Landscape,
                    LeftMargin = defaultMargin,
                    RightMargin = defaultMargin
                }
            };
            document.Styles["Normal"].Font.Size = fontSize;
            document.Styles.AddStyle(TableStyle, "Normal");

            return document;
        }

        /// <summary>
        /// Adds 2 points of padding above and below the row for both header and data rows.
        /// </summary>
        private static MigraDocCore.DocumentObjectModel.Tables.Row AddPaddedRow(Table table)
        {
            var row = table.AddRow();
            row.TopPadding = 2;
            row.BottomPadding = 2;
            return row;
        }

        private static void AddReportHeader(Section section, string reportName)
        {
            var paragraph = section.AddParagraph(reportName);
            // KeepWithNext keeps the title on the same page as the timestamp line that follows it.
            paragraph.Format.KeepWithNext = true;
            paragraph.Format.Font.Bold = true;
            paragraph.Format.Font.Size = 18;
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Format.SpaceAfter = Unit.FromCentimeter(0.2);
        }

        private void AddReportSubHeader(Section section)
        {
            // The report time is formatted exactly as passed in, with no ToLocalTime call, while
            // table dates are converted to local time.
            var correctedTime = _reportDateTimeUtc;
            var subHeaderData = string.Format("{0} {1:dd-MM-yyyy, HH:mm:ss}", Strings.FaceRecognitionPlugin.Reports.SubHeaderText, correctedTime);
            var paragraph = section.AddParagraph(subHeaderData);
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Format.SpaceAfter = Unit.FromCentimeter(0.8);
        }

        private Document CreatePdfReport()
        {
            // The Normal font is set to _fontName so the rendered text uses the same font that
            // GetTextWidth measures for wrapping.
            var document = CreatePdfDocument(FontSize);
            var propertyInfos = typeof(FaceExportResult).GetProperties();
            var section = CreateDocumentSection(document);

            // set the report text font name
            document.Styles["Normal"].Font.Name = _fontName;

            AddReportHeader(section, Strings.FaceRecognitionPlugin.Reports.ReportTitle);
            AddReportSubHeader(section);
            AddReportTable(section, propertyInfos, FontSize);
            return document;
        }

        private Section CreateDocumentSection(Document document)
        {
            var section = document.AddSection();
            var textFrame = new Paragraph();

            textFrame.Format.Alignment = ParagraphAlignment.Center;
            // The tab and page field put the current page number in the footer. A clone is added
            // for even pages so that footer gets its own paragraph.
            textFrame.AddTab();
            textFrame.AddPageField();
            section.Footers.Primary.Add(textFrame);
            var cloneTextFrame = textFrame.Clone();
            section.Footers.EvenPage.Add(cloneTextFrame);
            return section;
        }

        private void AddReportTable(Section section, IList<PropertyInfo> propertyInfos, int fontSize)
        {
            var table = section.AddTable();
            table.Style = TableStyle;

            // Columns must exist before the width is computed, because it is divided by the column
            // count. The header row is added before the data rows.
            AddTableColumns(table, propertyInfos);
            table.Columns.Width = GetTableColumnWidth(table);
            AddTableHeaderRow(table, propertyInfos);

            FillReportTable(table, propertyInfos, fontSize);
            // Runs after all rows are added, so the 0.75-wide box and inner lines cover every row
            // and column.
            table.SetEdge(0, 0, table.Columns.Count, table.Rows.Count, Edge.Box | Edge.Horizontal | Edge.Vertical, BorderStyle.Single, 0.75);
        }

        private void FillReportTable(Table table, IList<PropertyInfo> propertyInfos, int fontSize)
        {
            // AsEnumerable makes this the LINQ reverse, so the stored list keeps its order.
            var faceExportResults = _exportInBackwardOrder ? _faceExportResults.AsEnumerable().Reverse() : _faceExportResults;

            foreach (var faceExportResult in faceExportResults)
            {
                AddTableReportEntry(faceExportResult, table, propertyInfos, fontSize);
            }
        }

        private void AddTableReportEntry(FaceExportResult faceExportResult, Table table,
            IEnumerable<PropertyInfo> propertyInfos, int fontSize)
        {
            var document = table.Document;
            var cellMaxWidth = table.Columns.Width;
            // columnNumber rises only for included properties, matching the columns made by
            // AddTableColumns.
            var columnNumber = 0;

            var row = AddPaddedRow(table);

            foreach (var propertyInfo in propertyInfos)
            {
                if (!IsIncludeProperty(propertyInfo.Name))
                {
                    continue;
                }

                var propertyValue = propertyInfo.GetValue(faceExportResult, null);

                if (propertyValue is DateTime)
                {
                    var time = (DateTime) propertyValue;
                    propertyValue = time.ToLocalTime();
                }

                var cell = row.Cells[columnNumber];
                // Formatting with "{0}" turns a null value into an empty string.
                var dataToAddText = string.Format("{0}", propertyValue);
                AddTextToCell(cell, dataToAddText, cellMaxWidth, fontSize);
                columnNumber++;
            }
        }

        /// <summary>
        /// Uses the same inclusion rule as the CSV and XLS export, with no type check because the
        /// records are always FaceExportResult.
        /// </summary>
        private bool IsIncludeProperty(string propertyName)
        {
            var fixedProperties = new List<string> { "TimeUtc" };
            var additionalProperties = GetAdditionalProperties(_pluginGuid);

            if (fixedProperties.Contains(propertyName))
            {
                return true;
            }
            return !_isShortFormat && additionalProperties.Contains(propertyName);
        }

        /// <summary>
        /// Gives the same per-plugin lists as the CSV and XLS export. Keeping both in step keeps
        /// the exports' columns the same.
        /// </summary>
        private List<string> GetAdditionalProperties(Guid analystGuid)
        {
            var additionalProperties = new List<string> { "Groups", "LastName", "FirstName", "Patronymic", "AdditionalInfo", "Channels" };

            if (analystGuid == ClientFaceUtils.CompleteAnalystId)
            {
                additionalProperties.Add("Gender");
                additionalProperties.Add("Age");
                additionalProperties.Add("Emotion");
                additionalProperties.Add("EmotionConfidence");
                additionalProperties.Add("Similarity");
            }
            else if (analystGuid == ClientFaceUtils.LightAnalystId)
            {
                additionalProperties.Add("Similarity");
            }
            else if (analystGuid == ClientFaceUtils.VisitorStatisticsId)
            {
                // Visitor statistics replaces the base list with five columns, dropping the name
                // and group columns.
                additionalProperties.Clear();
                additionalProperties.Add("Channels");
                additionalProperties.Add("Gender");
                additionalProperties.Add("Age");
                additionalProperties.Add("Emotion");
                additionalProperties.Add("EmotionConfidence");
            }
            return additionalProperties;
        }

        private float GetTableColumnWidth(Table table)
        {
            var document = table.Document;
            // The page setup's PageHeight, less the left and right margins, is split evenly. For
            // example, 27 units over 3 columns gives each column 9.
            var usableWidth = document.DefaultPageSetup.PageHeight - document.DefaultPageSetup.LeftMargin - document.DefaultPageSetup.RightMargin;
            return (float) usableWidth / table.Columns.Count;
        }

        private void AddTableHeaderRow(Table table, IEnumerable<PropertyInfo> propertyInfos)
        {
            var row = AddPaddedRow(table);

            // HeadingFormat makes MigraDoc repeat this row at the top of every page the table
            // spans.
            row.HeadingFormat = true;
            row.Format.Alignment = ParagraphAlignment.Center;
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Format.Font.Bold = true;
            row.Shading.Color = new Color(220, 220, 220);

            var columnNumber = 0;

            foreach (var propertyInfo in propertyInfos)
            {
                if (!IsIncludeProperty(propertyInfo.Name))
                {
                    continue;
                }

                var localizedPropertyName = GetLocalizedPropertyName(propertyInfo.Name);
                var cellMaxWidth = table.Columns.Width;
                AddTextToCell(row.Cells[columnNumber], localizedPropertyName, cellMaxWidth, FontSize);
                columnNumber++;
            }
        }

        private string GetLocalizedPropertyName(string propertyName)
        {
            var fixedProperties = new List<string> { "TimeUtc" };
            var additionalProperties = GetAdditionalProperties(_pluginGuid);

            var fixedLocalizedProperties = new List<string> { Strings.FaceRecognitionPlugin.Time };

            // Each name GetAdditionalProperties can return needs an entry here, or the indexer
            // throws KeyNotFoundException.
            var propertyMap = new Dictionary<string, string>
            {
                {"Groups", Strings.FaceRecognitionPlugin.Groups},
                {"LastName", Strings.FaceRecognitionPlugin.lastName},
                {"FirstName", Strings.FaceRecognitionPlugin.firstName},
                {"Patronymic", Strings.FaceRecognitionPlugin.patronymic},
                {"AdditionalInfo", Strings.FaceRecognitionPlugin.additionalInfo},
                {"Channels", Strings.FaceRecognitionPlugin.Channels},
                {"Gender", Strings.FaceRecognitionPlugin.Reports.Gender},
                {"Age", Strings.FaceRecognitionPlugin.Reports.Age},
                {"Emotion", Strings.FaceRecognitionPlugin.Emotion},
                {"EmotionConfidence", Strings.FaceRecognitionPlugin.EmotionConfidence},
                {"Similarity", Strings.FaceRecognitionPlugin.Reports.Accuracy}
            };

            if (fixedProperties.Contains(propertyName))
            {
                return fixedLocalizedProperties[fixedProperties.IndexOf(propertyName)];
            }

            if (!_isShortFormat && additionalProperties.Contains(propertyName))
            {
                return propertyMap[propertyName];
            }

            return propertyName;
        }

        /// <summary>
        /// Adds one column per included property, so the column count matches the cells filled in
        /// each row.
        /// </summary>
        private void AddTableColumns(Table table, IEnumerable<PropertyInfo> propertyInfos)
        {
            foreach (var propertyInfo in propertyInfos)
            {
                if (!IsIncludeProperty(propertyInfo.Name))
                {
                    continue;
                }
                table.AddColumn();
            }
        }

        private void AddTextToCell(Cell cell, string text, Unit cellMaxWidth, Unit fontsize)
        {
            var textWidth = GetTextWidth(text, fontsize);
            // Keeps 4 units of the column width free before deciding whether text must be wrapped.
            double margin = 4;
            var cellWidthLimit = cellMaxWidth.Value - margin;
            
            // Short text becomes one paragraph, and longer text is broken into several paragraphs
            // in the same cell.
            if (textWidth < cellWidthLimit)
            {
                cell.AddParagraph(text);
            }
            else
            {
                SplitAndAddTextToCellInParts(cell, text, cellWidthLimit, fontsize);
            }
        }

        private void SplitAndAddTextToCellInParts(Cell cell, string text, double cellWidthLimit, Unit fontsize)
        {
            if (text.Contains(","))
            {
                // The lookbehind splits after each comma and keeps the comma, so "a,b,c" gives
                // "a,", "b," and "c". Each piece is wrapped on its own and starts a new line.
                var values = Regex.Split(text, "(?<=[,])");

                foreach (var value in values)
                {
                    AddTextToCellInParts(cell, value, cellWidthLimit, fontsize);
                }
            }
            else
            {
                AddTextToCellInParts(cell, text, cellWidthLimit, fontsize);
            }
        }

        /// <summary>
        /// Builds each line one character at a time. It ends the line when the measured text
        /// exceeds the limit, or when it passes half the limit at whitespace or after a comma. For
        /// example, with a limit of 100, reaching the space in "John Smith" at width 55 emits
        /// "John" and drops the space.
        /// </summary>
        private void AddTextToCellInParts(Cell cell, string text, double cellWidthLimit, Unit fontsize)
        {
            var sb = new StringBuilder();

            foreach (var ch in text)
            {
                var latestText = string.Format("{0}{1}", sb, ch);
                var textLength = GetTextWidth(latestText, fontsize);

                // ugly workaround for forcing line break after comma
                var isPreviousCharacterComma = sb.ToString().EndsWith(",");

                var hasExceededLimitWithoutLineBreaks = textLength > cellWidthLimit;
                // Breaking at whitespace once past half the width keeps words whole instead of
                // cutting them at the hard limit.
                var hasReachedHalfRowWidthWithLineBreak = (textLength > (cellWidthLimit / 2)) && (char.IsWhiteSpace(ch) || isPreviousCharacterComma);

                var hasExceededLimit = (hasExceededLimitWithoutLineBreaks || hasReachedHalfRowWidthWithLineBreak);

                if (hasExceededLimitWithoutLineBreaks || hasReachedHalfRowWidthWithLineBreak)
                {
                    // The emitted line is trimmed, so spaces at the ends of a line are never
                    // written.
                    var finalText = sb.ToString().Trim();
                    cell.AddParagraph(finalText);
                    sb.Clear();
                }

                // A whitespace character that caused a break is dropped, and any other character
                // starts the next line.
                if (!hasExceededLimit || !char.IsWhiteSpace(ch))
                {
                    sb.Append(ch);
                }
            }

            // Whatever remains after the last break becomes the final paragraph unless it is empty
            // after trimming.
            var leftOverText = sb.ToString().Trim();

            if (string.IsNullOrEmpty(leftOverText))
            {
                return;
            }

            cell.AddParagraph(leftOverText);
        }

        private double GetTextWidth(string text, Unit fontsize)
        {
            double textWidth;

            // A temporary PDF page supplies an XGraphics to measure the text in the report font.
            // It is built on every call, once per character while wrapping.
            using (var pdfDocument = new PdfDocument())
            {
                var pdfPage = pdfDocument.AddPage();
                var pdfGraphics = XGraphics.FromPdfPage(pdfPage);
                var pdfFont = new XFont(_fontName, fontsize);
                textWidth = pdfGraphics.MeasureString(text, pdfFont).Width;
            }
            return textWidth;
        }
    }
}
