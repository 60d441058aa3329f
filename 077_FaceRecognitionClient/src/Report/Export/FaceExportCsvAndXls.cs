/*
 * Turns a list of objects into spreadsheet or CSV exports, one row per object and one column per
 * chosen public property of T. ExportXls builds an in-memory NPOI HSSF workbook, and ExportCsv
 * builds a semicolon-separated string. The file-writing methods wrap these two. Both builders use
 * IsIncludeProperty to choose columns and GetLocalizedPropertyName to title them, so header cells
 * and data cells stay in step. For FaceExportResult, the chosen columns depend on the short-format
 * flag and on the plugin GUID passed to GetAdditionalProperties; any other T exports every
 * property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using FaceRecognition.Client.Common;
using Localization;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data.SqlTypes;

namespace FaceRecognition.Client.Report.Export
{
	/// <summary>
	/// T must be a reference type because its instances are read through reflection with
	/// PropertyInfo.GetValue.
	/// </summary>
	internal class FaceExportCsvAndXls<T>
		where T: class
	{
		#region constructor
		
		/// <summary>
		/// Keeps a reference to the caller's list rather than a copy, so changes made to that list
		/// before an export call show up in the output.
		/// </summary>
		public FaceExportCsvAndXls(List<T> objects, bool isShortFormat, bool exportInBackwardOrder, Guid pluginGuid)
		{
			_objects = objects;
            _isShortFormat = isShortFormat;
            _exportInBackwardOrder = exportInBackwardOrder;
            _pluginGuid = pluginGuid;
		}
		
		#endregion

        #region public

		/// <summary>
		/// Writes an optional header row at row 0, then one row per object. The cell index rises
		/// only for included properties, so header and data columns line up.
		/// </summary>
		public HSSFWorkbook ExportXls(bool includeHeaderLine)
		{
			var workbook = new HSSFWorkbook();
			var sheet = workbook.CreateSheet(Strings.FaceRecognitionPlugin.Export);
			
			var rowNumber = 0;
			int cellNumber;
			
			// The properties are fetched once and reused for the header and every data row, so all
			// rows walk them in the same order.
			var propertyInfos = typeof(T).GetProperties();

			if (includeHeaderLine)
			{
				var row = sheet.CreateRow(rowNumber);
				cellNumber = 0;
				
				foreach (var propertyInfo in propertyInfos)
				{
                    if (!IsIncludeProperty(propertyInfo.Name))
                    {
                        continue;
                    }

				    var localizedPropertyName = GetLocalizedPropertyName(propertyInfo.Name);
                    row.CreateCell(cellNumber).SetCellValue(localizedPropertyName);
					cellNumber++;
				}
				
				rowNumber++;
			}
			
			// Reverse is called through AsEnumerable so the LINQ reverse, which makes a new
			// sequence, is used. Calling List<T>.Reverse would reorder the caller's list in place.
			var objectsToExport = _exportInBackwardOrder ? _objects.AsEnumerable().Reverse() : _objects;
			foreach (var obj in objectsToExport)
			{
				var row = sheet.CreateRow(rowNumber);
				cellNumber = 0;
				
				foreach (var propertyInfo in propertyInfos)
				{
                    if (!IsIncludeProperty(propertyInfo.Name))
                    {
                        continue;
                    }

				    var cell = row.CreateCell(cellNumber);
					var propertyValue = propertyInfo.GetValue(obj, null);
					
					if (propertyValue is DateTime)
					{
					    // Converts to local time and writes a string in the current culture's
					    // default format, so Excel will not treat the cell as a date. A DateTime
					    // of Unspecified kind is treated as UTC by ToLocalTime.
					    var time = (DateTime)propertyValue;
                        time = time.ToLocalTime();
                        cell.SetCellValue(time.ToString());
                    }
					else if (propertyValue is double || propertyValue is float)
					{
						// Only double and float become numeric cells. Other numeric types, such as
						// int, fall through to the string branch.
						cell.SetCellType(CellType.Numeric);
						cell.SetCellValue(Convert.ToDouble(propertyValue));
					}
					else
					{
                        // Every other value is written as its ToString text, and a null property
                        // value is passed on as a null string.
                        cell.SetCellValue(propertyValue != null ? propertyValue.ToString() : null);
                    }
					cellNumber++;
				}
				
				rowNumber++;
			}
			
			return workbook;
		}

		/// <summary>
		/// Always writes a header row, and FileMode.Create replaces any existing file at path.
		/// </summary>
		public void ExportXlsToFile(string path)
		{
			var workbook = ExportXls(true);

			using (var fs = new FileStream(path, FileMode.Create))
			{
				workbook.Write(fs);
			}
		}

	    /// <summary>
	    /// For FaceExportResult, TimeUtc is always kept. The plugin's additional properties are
	    /// kept only when the short format is off, and everything else is dropped. For example, in
	    /// short format only the TimeUtc column remains.
	    /// </summary>
	    public bool IsIncludeProperty(string propertyName)
	    {
	        var className = typeof(T);
            var isFaceExportResult = className == typeof(FaceExportResult);

            // Types other than FaceExportResult have no filter, so every public property becomes a
            // column.
            if (!isFaceExportResult)
            {
                return true;
            }

	        var fixedProperties = new List<string> { "TimeUtc" };
            // The list is rebuilt on each call, which happens once per property per row.
            var additionalProperties = GetAdditionalProperties(_pluginGuid);

	        if (fixedProperties.Contains(propertyName))
	        {
                return true;
            }
            if (!_isShortFormat && additionalProperties.Contains(propertyName))
            {
                return true;
            }
	        return false;
	    }

        /// <summary>
        /// Returns the localized title for TimeUtc and for any additional property that is
        /// included. Names outside those sets come back unchanged.
        /// </summary>
        public string GetLocalizedPropertyName(string propertyName)
        {
            var className = typeof (T);
            var isFaceExportResult = className == typeof (FaceExportResult);
            
            if (!isFaceExportResult)
            {
                return propertyName;
            }

            var fixedProperties = new List<string> { "TimeUtc" };
            var additionalProperties = GetAdditionalProperties(_pluginGuid);

            var fixedLocalizedProperties = new List<string> { Strings.FaceRecognitionPlugin.Time };

            // Every name that GetAdditionalProperties can return needs a key here, or the indexer
            // below throws KeyNotFoundException.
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
                // fixedLocalizedProperties matches fixedProperties by index, so TimeUtc at index 0
                // maps to the localized Time string.
                return fixedLocalizedProperties[fixedProperties.IndexOf(propertyName)];
            }
            if (!_isShortFormat && additionalProperties.Contains(propertyName))
            {
                return propertyMap[propertyName];
            }
            return propertyName;
        }

        ///<summary>
        /// Exports the export data to a CSV format.
        ///</summary>
        ///<param name="includeHeaderLine">true to include header line in the export, false otherwise.</param>
        ///<returns>The CSV</returns>
        public string ExportCsv(bool includeHeaderLine = true)
		{
			var csv = new StringBuilder();
			// Columns are separated by semicolons and rows by AppendLine. Header and rows use the
			// same filter.
			var propertyInfos = typeof(T).GetProperties();

			if (includeHeaderLine)
			{
				foreach (var propertyInfo in propertyInfos)
				{
                    if (!IsIncludeProperty(propertyInfo.Name))
                    {
                        continue;
                    }
				    var localizedPropertyName = GetLocalizedPropertyName(propertyInfo.Name);
                    csv.Append(localizedPropertyName).Append(";");
                }

				// Drops the trailing semicolon before the line break. This needs at least one
				// column to have been appended.
				csv.Remove(csv.Length - 1, 1).AppendLine();
			}
			
			var objectsToExport = _exportInBackwardOrder ? _objects.AsEnumerable().Reverse() : _objects;
			
			foreach (var obj in objectsToExport)
			{
				foreach (var propertyInfo in propertyInfos)
				{
				    if (!IsIncludeProperty(propertyInfo.Name))
				    {
                        continue;
				    }
				    var value = propertyInfo.GetValue(obj, null);
				    var escaped = MakeValueCsvFriendly(value);
				    csv.Append(escaped).Append(";");
				}

				// Does the same per data row, so "a;b;" becomes "a;b" followed by a newline.
				csv.Remove(csv.Length - 1, 1).AppendLine();
			}
			
			return csv.ToString();
		}
		
		///<summary>
		/// Appends the export data without header line to a CSV file.
		///</summary>
		public bool ExportCsvToFile(string path, bool append)
		{
		    // Returns false instead of throwing when opening or writing fails.
		    FileStream fs = null;
		    StreamWriter sw = null;
		    
		    try
		    {
		        // FileMode.Append creates the file if it is missing and otherwise writes at its
		        // end. FileShare.Read lets other readers open the file meanwhile.
		        fs = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read);
		        sw = new StreamWriter(fs, Encoding.UTF8);
		        // No header is written, so rows appended across repeated calls are not broken up
		        // by header lines.
		        sw.Write(ExportCsv(false));
		        sw.Flush();
		        fs.Dispose();
		        sw.Dispose();
            }
            catch(Exception)
		    {
                if(fs!= null)
                {
                    fs.Dispose();
                }

		        if (sw != null)
		        {
		            sw.Dispose();
		        }
		        // After disposing whatever was opened, every exception is reported only as a false
		        // result.
		        return false;
		    }
		    return true;
		}

		///<summary>
		/// Exports the export data to a CSV file.
		///</summary>
		public void ExportCsvToFile(string path)
		{
			// Writes the whole export with a header as UTF-8, replacing any existing file.
			File.WriteAllText(path, ExportCsv(), Encoding.UTF8);
		}

		#endregion

		#region private

		/// <summary>
		/// Null values and SQL null values (INullable with IsNull) become empty fields. Dates
		/// become local-time text, and other values use ToString with quoting applied where needed.
		/// </summary>
		private string MakeValueCsvFriendly(object value)
		{
			if (value == null)
			{
				return "";
			}
			if (value is INullable && ((INullable) value).IsNull)
			{
				return "";
			}
		    if (value is DateTime)
		    {
		        var timeUtc = (DateTime) value;
				var localTime = timeUtc.ToLocalTime();

		        // With this pattern, a local time of 5 March 2024 14:07:09 is written as
		        // 05_03_2024 14.07.09.
		        return localTime.ToString("dd_MM_yyyy HH.mm.ss");
            }
			
			var output = value.ToString();
			
			// Quotes a field that contains a comma, semicolon or double quote, and doubles the
			// inner quotes. For example, a;"b" becomes "a;""b""".
			if (output.Contains(",") || output.Contains(";") || output.Contains("\""))
			{
				output = '"' + output.Replace("\"", "\"\"") + '"';
			}
			return output;
		}
        
        /// <summary>
        /// Starts from six identity and location columns. The complete analyst adds five more (11
        /// in all), and the light analyst adds Similarity (7). Any other GUID keeps the base six.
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
                // Visitor statistics replaces the base list, so it keeps Channels but drops the
                // name and group columns.
                additionalProperties.Clear();
				additionalProperties.Add("Channels");
	            additionalProperties.Add("Gender");
	            additionalProperties.Add("Age");
	            additionalProperties.Add("Emotion");
                additionalProperties.Add("EmotionConfidence");
            }
            return additionalProperties;
        }

		#endregion
		
		#region fields

		/// <summary>
		/// All four fields are set once in the constructor and read by every export call.
		/// </summary>
		private readonly List<T> _objects;
	    private readonly bool _isShortFormat;
	    private readonly bool _exportInBackwardOrder;
	    private readonly Guid _pluginGuid;

		#endregion
	}
}
