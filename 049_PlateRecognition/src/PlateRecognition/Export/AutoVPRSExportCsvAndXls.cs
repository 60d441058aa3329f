/*
 * Turns a list of objects of type T into either a worksheet or semicolon-separated text, with one
 * row per object and one column per public property that IsIncludedProperty lets through, read by
 * reflection. ExportXls and ExportCsv both walk properties in the order typeof(T).GetProperties
 * returns them. For each one they ask IsIncludedProperty whether to keep it and
 * GetRussianPropertyName for its header text, so those two methods must agree for headers to sit
 * over the right values. The two constructor flags are read on every export: the short-format flag
 * narrows the column set for AutoVPRSExportResult, and the backward flag reverses row order. The
 * file and byte wrappers all build on ExportXls or ExportCsv.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Text;
using AutoVPRSPlugin;
using OfficeOpenXml;
using LangStrings = Localization.Strings;

namespace PlateRecognition.Export
{
    public class AutoVPRSExportCsvAndXls<T> where T : class
    {
        /// <summary>
        /// Read at export time rather than copied, so changes made to the list before an export
        /// show up in it; a null list makes the exports throw.
        /// </summary>
        public List<T> Objects;
        private readonly bool _isShortFormat;
        private readonly bool _exportInBackwardOrder;

        public AutoVPRSExportCsvAndXls(List<T> objects, bool isShortFormat, bool exportInBackwardOrder)
        {
            Objects = objects;
            _isShortFormat = isShortFormat;
            _exportInBackwardOrder = exportInBackwardOrder;
        }

        /// <summary>
        ///     Генерирует XLS-лист в указанном Excel-пакете.
        /// </summary>
        public void ExportXls(ExcelPackage package, bool includeHeaderLine)
        {
            ExcelWorksheet sheet = package.Workbook.Worksheets.Add(LangStrings.AutoVPRSPlugin.ExportControlMain.Sheet);

            // EPPlus cells are 1-based, so row 1 holds the header when requested; otherwise the
            // data starts there.
            int rowCounter = 1;
            int colCounter;

            // Fetched once and reused for every data row; the header loop calls GetProperties
            // again and relies on getting the same order so each header lines up with its values.
            IList<System.Reflection.PropertyInfo> infos = typeof (T).GetProperties();

            // Хак для версии 3.0.9.0.
            // Недокументированный баг в EPPlus: нельзя создавать новый ExcelPackage, указывая размер экспортируемой
            // таблицы в конструкторе - бибилотека глючит и не экспортирует какие-то столбцы (например, последний).
            // Поэтому конструктор вызывается с пустым шаблоном, а размер таблицы расширяется по мере экспорта.
            ExpandSheetIfNeeded(sheet, Objects.Count + 1, infos.Count);

            if (includeHeaderLine)
            {
                // The column counter advances only for included properties, so kept columns sit
                // side by side with no gaps where skipped properties would be.
                colCounter = 1;
                foreach (System.Reflection.PropertyInfo info in typeof (T).GetProperties())
                {
                    if (IsIncludedProperty(info.Name))
                    {
                        sheet.Cells[rowCounter, colCounter].Value = GetRussianPropertyName(info.Name);
                        colCounter++;
                    }
                }
                rowCounter++;
            }

            // Enumerable.Reverse yields the items last to first without reordering Objects itself,
            // so the caller's list keeps its order.
            IEnumerable<T> objectsForExport = _exportInBackwardOrder ? Enumerable.Reverse(Objects) : Objects;

            foreach (T o in objectsForExport)
            {
                colCounter = 1;
                // тут нужно выяснить тип и преобразовать
                foreach (System.Reflection.PropertyInfo info in infos)
                {
                    if (IsIncludedProperty(info.Name))
                    {
                        object val = info.GetValue(o, null);
                        if (val is DateTime)
                        {
                            // Dates are shifted to local time and stored as text in the current
                            // culture's default format, so the cell holds a string rather than an
                            // Excel date value.
                            var date = (DateTime) val;
                            date = date.ToLocalTime();
                            sheet.Cells[rowCounter, colCounter].Value = date.ToString();
                        }
                        else if (val is double || val is float)
                        {
                            // Floats are widened to double so both become numeric cells; integers,
                            // decimals and every other type take the branch below and land as
                            // text.
                            sheet.Cells[rowCounter, colCounter].Value = Convert.ToDouble(val);
                        }
                        else
                        {
                            // A null property value leaves the cell empty.
                            sheet.Cells[rowCounter, colCounter].Value = val != null ? val.ToString() : null;
                        }
                        colCounter++;
                    }
                }
                rowCounter++;
            }
        }

        public void ExportXlsToFile(string path)
        {
            var f = new FileInfo(path);
            // The old file is deleted so ExcelPackage starts a new empty workbook instead of
            // opening the existing one and adding a second sheet to it. A new FileInfo is made
            // because the old instance keeps its cached state showing the file as present.
            if (f.Exists)
            {
                f.Delete();
                f = new FileInfo(path);
            }
            using (var package = new ExcelPackage(f)) // передаю пакету существующий путь - он откроет его же и туда же сохранит
            {
                // The file export always writes the header row.
                ExportXls(package, true);

                package.Workbook.Properties.Title = @"Plate recognition report";
                package.Workbook.Properties.Author = @"Contoso";
                package.Workbook.Properties.Company = @"Contoso Ltd.";

                package.Save();
            }
        }

        public bool IsIncludedProperty(string propertyName)
        {
            // For AutoVPRSExportResult, only the listed names pass: the first three always, the
            // other nine only when the short format is off. For example, "PlateTextFormat" gives
            // false in short format and true otherwise. Every property of any other T is included.
            if (typeof (T) == typeof (AutoVPRSExportResult))
            {
                var strings = new List<string>
                {
                    "TimeUtc",
                    "PlateText",
                    "Groups",
                };
                var stringsForNotShortFormat = new List<string>
                {
                    "PlateTextFormat",
                    "LastName",
                    "FirstName",
                    "Patronymic",
                    "CarBrand",
                    "CarColor",
                    "Channels",
                    "Direction",
                    "AdditionalInfo",
                };

                return strings.Contains(propertyName) ||
                       !_isShortFormat && stringsForNotShortFormat.Contains(propertyName);
            }
            return true;
        }

        /// <summary>
        ///     Переводит названия столбцов на русский язык.
        /// </summary>
        public string GetRussianPropertyName(string propertyName)
        {
            // Translates by parallel lists: the index a name has in one list picks the text at the
            // same index in the other, so each pair of lists must keep the same length and order.
            // For example, "Groups" is at index 2 in root and maps to the Groups text.
            if (typeof (T) == typeof (AutoVPRSExportResult))
            {
                var root = new List<string>
                {
                    "TimeUtc",
                    "PlateText",
                    "Groups",
                };

                var russian = new List<string>
                {
                    LangStrings.AutoVPRSPlugin.Archive.LocalPlateTime,
                    LangStrings.AutoVPRSPlugin.Archive.CarPlateText,
                    LangStrings.AutoVPRSPlugin.Archive.Groups,
                };
                var stringsForNotShortFormat = new List<string>
                {
                    "PlateTextFormat",
                    "LastName",
                    "FirstName",
                    "Patronymic",
                    "CarBrand",
                    "CarColor",
                    "Channels",
                    "Direction",
                    "AdditionalInfo",
                };
                var russianFullNames = new List<string>
                {
                    LangStrings.AutoVPRSPlugin.Archive.FormatPlate,
                    LangStrings.AutoVPRSPlugin.PlateEvent.LastName,
                    LangStrings.AutoVPRSPlugin.PlateEvent.FirstName,
                    LangStrings.AutoVPRSPlugin.PlateEvent.Patronymic,
                    LangStrings.AutoVPRSPlugin.Catalog.Model,
                    LangStrings.AutoVPRSPlugin.Archive.CarColor,
                    LangStrings.AutoVPRSPlugin.Archive.ChannelName,
                    LangStrings.AutoVPRSPlugin.Archive.Direction,
                    LangStrings.AutoVPRSPlugin.Reports.AdditionalINfo,
                };

                if (root.Contains(propertyName))
                {
                    return russian[root.IndexOf(propertyName)];
                }
                if (!_isShortFormat && stringsForNotShortFormat.Contains(propertyName))
                {
                    // For example, "CarBrand" sits at index 4 and maps to the Catalog.Model text.
                    return russianFullNames[stringsForNotShortFormat.IndexOf(propertyName)];
                }
                // Names outside the lists come back unchanged, but IsIncludedProperty has already
                // filtered these out of the headers.
                return propertyName;
            }
            return propertyName;
        }

        public string ExportCsv(bool includeHeaderLine = true)
        {
            var sb = new StringBuilder();
            IEnumerable<System.Reflection.PropertyInfo> properties = typeof (T).GetProperties();

            if (includeHeaderLine)
            {
                foreach (System.Reflection.PropertyInfo info in properties)
                {
                    if (IsIncludedProperty(info.Name))
                    {
                        // Every kept field is followed by the separator, and the one after the
                        // last field is trimmed below.
                        sb.Append(GetRussianPropertyName(info.Name)).Append(SeparatorChar);
                    }
                }
                // Drops the separator after the last field before ending the line, so "A;B;"
                // becomes "A;B".
                sb.Remove(sb.Length - 1, 1).AppendLine();
            }

            IEnumerable<T> objectsForExport = _exportInBackwardOrder ? Enumerable.Reverse(Objects) : Objects;

            foreach (T exportObject in objectsForExport)
            {
                foreach (System.Reflection.PropertyInfo info in properties)
                {
                    if (IsIncludedProperty(info.Name))
                    {
                        // Each value passes through MakeValueCsvFriendly so dates, nulls, quotes
                        // and separators are made to fit a single field.
                        sb.Append(MakeValueCsvFriendly(info.GetValue(exportObject, null))).Append(SeparatorChar);
                    }
                }
                sb.Remove(sb.Length - 1, 1).AppendLine();
            }
            return sb.ToString();
        }

        public bool ExportCsvToFile(string path, bool append)
        {
            try
            {
                // FileMode.Append creates the file when it is absent and otherwise writes after
                // the existing content. Rows go out without a header, so repeated calls extend one
                // table. FileShare.Read lets other readers open the file during the write.
                using (var fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                    using (var writer = new StreamWriter(fs, Encoding.UTF8))
                    {
                        writer.Write(ExportCsv(false));
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from opening or writing is reported as false instead of being
                // thrown.
                return false;
            }
            return true;
        }

        public void ExportCsvToFile(string path)
        {
            // Replaces the whole file, header included; File.WriteAllText with Encoding.UTF8 puts
            // a byte order mark at its start.
            File.WriteAllText(path, ExportCsv(), Encoding.UTF8);
        }

        public byte[] ExportCsvToBytes()
        {
            // GetBytes adds no byte order mark, unlike the file written through File.WriteAllText
            // with the same encoding.
            return Encoding.UTF8.GetBytes(ExportCsv(true));
        }

        /// <summary>
        /// Splits fields on each line; MakeValueCsvFriendly replaces it inside values so a value
        /// cannot add a column.
        /// </summary>
        private const char SeparatorChar = ';';

        private string MakeValueCsvFriendly(object value)
        {
            // Steps run in order: nulls and INullable nulls become empty, dates become local time
            // in a fixed pattern with underscores and dots, then quoting, then separator
            // replacement. For example, say "hi" becomes "say ""hi""" with the outer quotes added.
            // Because replacement comes after quoting, a;b comes out as a,b without quotes.
            if (value == null) return "";
            if (value is Nullable && ((INullable) value).IsNull) return "";
            if (value is DateTime)
            {
                var date = (DateTime) value;
                date = date.ToLocalTime();
                return date.ToString(@"dd_MM_yyyy HH.mm.ss.fff");
            }

            string output = value.ToString();

            if (output.Contains(",") || output.Contains("\""))
                output = '"' + output.Replace("\"", "\"\"") + '"';
            if (output.Contains(SeparatorChar + ""))
                output = output.Replace(SeparatorChar + "", ",");

            return output;
        }

        private void ExpandSheetIfNeeded(ExcelWorksheet sheet, int rows, int cols)
        {
            // Inserts only the shortfall between the sheet's current size and the requested size.
            // The caller asks for one row per object plus a header row, and one column per
            // property of T, whether or not that property is included.
            if (sheet.Cells.Rows < rows)
            {
                int rowsToInsert = rows - sheet.Cells.Rows;
                sheet.InsertRow(0, rowsToInsert);
            }

            if (sheet.Cells.Columns < cols)
            {
                int colsToInsert = cols - sheet.Cells.Columns;
                sheet.InsertColumn(0, colsToInsert);
            }
        }
    }
}
