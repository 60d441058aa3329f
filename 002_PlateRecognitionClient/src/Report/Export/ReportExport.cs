/*
 * Exports recognition events from the archive to a CSV or spreadsheet file chosen by the user.
 * ShowFileSaveDialogSynchronously must run first: it stores the target path and format, and
 * ExportAsync returns without doing anything while the path is empty. ExportAsync loads the car
 * records and passes them, with the search parameters and two callbacks, to AutoVPRSExportHelper.
 * The helper reports each result through OnNewResultItem and signals the end through
 * OnExportFinished. Results build up in a list that both callbacks share, and the file is written
 * only when the finish callback runs. Errors in either public method are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.Archiving;
using AutoVPRSPlugin;
using Microsoft.Win32;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;
using PlateRecognition.Export;

namespace PlateRecognition.Client.Report.Export
{
    internal class ReportExport
    {
        private readonly ICarContext _carContext;
        private readonly IArchiveEventsReader _archiveEventsReader;
        /// <summary>
        /// Filled by OnNewResultItem and read by OnExportFinished. ExportAsync clears it at the
        /// start, so a second export on the same instance does not repeat the rows of the first.
        /// </summary>
        private readonly List<AutoVPRSExportResult> _resultsList = new List<AutoVPRSExportResult>();
        private string _fullPathFileName;
        private bool _exportToCsv;
        /// <summary>
        /// Set from the search direction in ExportAsync and passed to the file writer in
        /// OnExportFinished.
        /// </summary>
        private bool _exportInBackwardOrder;

        public ReportExport(
            ICarContext carContext, IArchiveEventsReader archiveEventsReader)
        {
            _carContext = carContext;
            _archiveEventsReader = archiveEventsReader;
            _fullPathFileName = string.Empty;
            _exportToCsv = false;
        }

        /// <summary>
        /// Покажет диалог, на полученный из него путь будет вестись запись файла.
        /// </summary>
        /// <returns>True, если пользователь нажал на кнопку сохранения в окне диалога. False, если пользователь нажал на кнопку отмены в окне диалога.</returns>
        public bool ShowFileSaveDialogSynchronously()
        {
            try
            {
                var defaultName = Strings.AutoVPRSPlugin.ExportControlMain.Sheet + "_"
                    + DateTime.UtcNow.ToString("dd-MM-yy_HH-mm-ss");

                var saveFileDialog = new SaveFileDialog
                {
                    CheckPathExists = true,
                    OverwritePrompt = true,
                    Title = Strings.AutoVPRSPlugin.ExportControlMain.BStartExport,
                    FileName = defaultName,
                    Filter = Strings.AutoVPRSPlugin.ExportControlMain.ExportType
                };

                var result = saveFileDialog.ShowDialog();
                // ShowDialog returns a nullable bool, so both false and null count as cancel; the
                // stored path and format then keep their previous values.
                if (result != true)
                    return false;

                _fullPathFileName = saveFileDialog.FileName;
                // FilterIndex is 1-based, so picking the first entry of the localized filter
                // selects CSV, and any other entry selects the spreadsheet format.
                _exportToCsv = saveFileDialog.FilterIndex == 1;

                return true;
            }
            catch (Exception exception)
            {
                var errorMsg = Strings.AutoVPRSPlugin.ExportControlMain.ErrorMsg;
                PlateRecognitionCommon.Logger.LogException(exception, errorMsg);
                return false;
            }
        }

        public async Task ExportAsync(CarReportSearchOptions carReportSearchOptions,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                if (string.IsNullOrEmpty(_fullPathFileName))
                    return;

                var carRecords = await _carContext.ClientCache.GetRecordsAsync();

                _resultsList.Clear();
                var unifiedLogEventsSearchParams =
                    carReportSearchOptions.UnifiedLogEventsSearchParams;
                // A search that does not start from the beginning makes the rows be written in
                // reverse order.
                _exportInBackwardOrder = !unifiedLogEventsSearchParams.IsSearchFromBegin;

                var autoVprsExportHelper = new AutoVPRSExportHelper(_carContext.PluginToolSet,
                    _archiveEventsReader,
                    carRecords,
                    unifiedLogEventsSearchParams.SelectedChannels,
                    unifiedLogEventsSearchParams.StartTime,
                    unifiedLogEventsSearchParams.FinishTime,
                    carReportSearchOptions.RawQueryOptions,
                    OnNewResultItem,
                    OnExportFinished,
                    cancellationToken);
                await autoVprsExportHelper.ExportAsync();
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "Car->ExportAsync");
            }
        }

        private void OnNewResultItem(AutoVPRSExportResult autoVprsExportResult)
        {
            _resultsList.Add(autoVprsExportResult);
        }

        private void OnExportFinished()
        {
            var autoVprsExportCsvAndXls = new AutoVPRSExportCsvAndXls<AutoVPRSExportResult>(
                _resultsList,
                false,
                _exportInBackwardOrder);
            if (_exportToCsv)
                autoVprsExportCsvAndXls.ExportCsvToFile(_fullPathFileName);
            else
                autoVprsExportCsvAndXls.ExportXlsToFile(_fullPathFileName);
        }
    }
}
