using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32;
using PlateRecognition.Common;
using PlateRecognition.Client.Common;
using static PlateRecognition.Common.PlateRecognitionCommon;

namespace PlateRecognition.Client.ImportExport {
    /// <summary>
    /// Exports the car database to a semicolon-separated file chosen with
    /// ShowCsvSaveFileDialogSynchronously, in the layout CarDatabaseImporter reads: first one row per
    /// group (empty plate; name, colour, intercept and open-barrier flags in columns 11 to 14), then
    /// one row per vehicle (owner in columns 2 to 4, additional info in the address column 8, model,
    /// colour and the group names joined with commas).
    /// </summary>
    class CarDatabaseExporter {
        private const int ColumnsCount = 15;

        /// <summary>
        /// Text for the user about the last dialog or export: an error, or the export count.
        /// </summary>
        public string Msg;
        string _fullPathFileName;
        readonly PlateDatabaseClientCache _carClientCache;

        public CarDatabaseExporter(PlateDatabaseClientCache carClientCache) {
            _carClientCache = carClientCache;
        }

        /// <summary>
        /// Returns true only when a file was chosen, and stores its path for ExportAsync.
        /// </summary>
        public bool ShowCsvSaveFileDialogSynchronously() {
            try {
                SaveFileDialog exportFileDialog = new SaveFileDialog {
                    Title = Localization.Strings.AutoVPRSPlugin.Catalog.ExportFile,
                    Filter = "Csv Files (*.csv)|*.csv",
                    DefaultExt = ".csv"
                };

                if (exportFileDialog.ShowDialog() == true) {
                    _fullPathFileName = exportFileDialog.FileName;
                    return true;
                }

                return false;
            } catch (Exception ex) {
                Msg = Localization.Strings.AutoVPRSPlugin.CarCatalog.ExportErrorMsg;
                Logger.LogException(ex, Msg);
                return false;
            }
        }

        public async Task<bool> ExportAsync() {
            List<CarGroup> groups = await _carClientCache.GetGroupsAsync();
            List<CarRecord> records = await _carClientCache.GetRecordsAsync();

            try {
                var lines = groups.Select(group => Row(11, group.Name, group.Color.ToString(), group.Intercept ? "1" : "0", group.OpenBarrier ? "1" : "0"))
                    .Concat(records.Select(record => Row(0, record.LicensePlateNumber, string.Empty, record.CarOwnerSecondName, record.CarOwnerFirstName,
                        record.CarOwnerThirdName, string.Empty, string.Empty, string.Empty, record.AdditionalInfo, record.CarModel, record.CarColor,
                        string.Join(",", record.Groups.Select(group => group.Name)))));
                File.WriteAllLines(_fullPathFileName, lines, Encoding.UTF8);

                Msg = string.Format(Localization.Strings.AutoVPRSPlugin.CarCatalog.ExportSuccess, records.Count);
                return true;
            } catch (Exception ex) {
                Msg = Localization.Strings.AutoVPRSPlugin.CarCatalog.ExportErrorMsg;
                Logger.LogException(ex, Msg);
                return false;
            }
        }

        /// <summary>
        /// The values from column firstColumn on, the other columns empty; a ";" inside a value would
        /// split it, so it becomes ",".
        /// </summary>
        static string Row(int firstColumn, params string[] values) {
            var columns = Enumerable.Repeat(string.Empty, ColumnsCount).ToArray();
            for (int i = 0; i < values.Length; i++) {
                columns[firstColumn + i] = (values[i] ?? string.Empty).Replace(';', ',');
            }

            return string.Join(";", columns);
        }
    }
}
