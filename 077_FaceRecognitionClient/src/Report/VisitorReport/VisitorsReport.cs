/*
 * Builds a visitor statistics report: it owns a settings control and a presentation control, turns
 * the chosen search options into one command per server, waits for every server to finish, merges
 * the answers and draws column and pie charts from them. Initialize creates the face context and
 * both controls. CreateReportState captures the options, IsInvalidInputParams hides old charts and
 * validates, and BuildReportInBackgroundThread snaps the time range before building. The snapped
 * range, the step and the interval are kept in fields that BuildReport, RedrawChart and the chart
 * factory all read, and _result is kept for CSV export. A settings change rebuilds both controls
 * from a new face context.
 */
namespace FaceRecognition.Client.Report.VisitorReport
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls.DataVisualization.Charting;
    using Gardalor;
    using Gardalor.GUI;
    using Gardalor.GUI.Reports;
    using FaceRecognition.Common;
    using FaceRecognition.Client.Common;
    using FaceRecognition.Commands;
    using GUISDK.Helpers;
    using GUISDK.Reports;
    using Localization;
    using Microsoft.Win32;

    #endregion

    /// <summary> Отчет для плагина Считалка лиц. </summary>
    [ReportLocalizedName("Plugins.FaceRecognitionVisitorStatistics.PluginName")]
    // ReSharper disable once UnusedMember.Global
    [ReportAttachToPlugin("BB3B38A2-22D4-41B1-A577-32F2CF109F2B")]
    internal sealed class VisitorsReport : BasePluginReport<VisitorsReportSearchOptions>
    {
        /// <summary>
        /// Pause between progress polls of a server that is still building. Servers are polled one
        /// after another, so each waits its turn.
        /// </summary>
        private const int PingDelayMs = 5000;
        /// <summary>
        /// Resource keys looked up in the presentation control's resources by FindResource when
        /// charts are redrawn; a missing key or a resource of another type makes the redraw throw.
        /// </summary>
        private const string UniqueColumnSeriesStyleString = "UniqueColumnSeriesStyle";
        private const string TotalColumnSeriesStyleString = "TotalColumnSeriesStyle";
        private const string ChartPaletteAgeString = "ChartPaletteAge";
        private const string ChartPaletteGenderString = "ChartPaletteGender";
        private const string ChartPaletteEmotionString = "ChartPaletteEmotion";

        /// <summary>
        /// Both controls are replaced together by CreateSettingsReport, so references to the old
        /// ones stop being used after a settings change.
        /// </summary>
        private VisitorCounterReportPresentation _visitorReportPresentation;
        private VisitorReportSettings _visitorReportSettings;
        private IPluginClientToolSet _pluginClientToolSet;
        private IFaceContext _faceContext;
        /// <summary>
        /// Null before any build; set to an empty result once the first command is sent, and to the
        /// merged server result when charts are drawn. Export does nothing while it is null.
        /// </summary>
        private BuildVisitorReportCommandResult _result;
        /// <summary>
        /// Step and interval from the last normalized options; RedrawChart passes both to the chart
        /// factory.
        /// </summary>
        private SelectedTimeStep _selectedTimeStep;
        private TimeSpan _intervalTimeSpan;
        private VisitorsReportChartFactory _visitorsReportChartFactory;
        /// <summary>
        /// Start and end after snapping to the step, in UTC; the end is exclusive, one interval
        /// past the bucket that held the requested end.
        /// </summary>
        private DateTime _startTimeUtc;
        private DateTime _endTimeUtc;

        /// <summary>
        /// Must match the id in the ReportAttachToPlugin attribute, since commands are sent under
        /// this id.
        /// </summary>
        public override Guid PluginId => Guid.Parse("BB3B38A2-22D4-41B1-A577-32F2CF109F2B");

        public override bool IsReportContentScrollDisabled => true;

        /// <summary>
        /// Only detaches this report from the settings events. CreateSettingsReport calls it before
        /// replacing the controls, so an old settings control can no longer trigger export or
        /// reinitialization here.
        /// </summary>
        public override void Dispose()
        {
            if (_visitorReportSettings != null)
            {
                _visitorReportSettings.ReportExported -= OnReportExported;
                _visitorReportSettings.ReportChanging -= Reinitialize;
            }
        }

        public override object GetPresentationControl()
        {
            return _visitorReportPresentation;
        }

        public override object GetSettingsControl()
        {
            return _visitorReportSettings;
        }

        /// <summary>
        /// Must run before any other member, since every other member uses the face context or the
        /// controls created here. The first context is built from the visitor statistics id and an
        /// empty Guid; Reinitialize later builds one from the database chosen in the settings.
        /// </summary>
        public override void Initialize(IPluginClientToolSet pluginClientToolSet, IPluginReportSettings pluginReportSettings, IFullScreenController fullScreenController)
        {
            _pluginClientToolSet = pluginClientToolSet;
            _faceContext = FaceContext.Create(
                FaceRecognition.Client.Common.ClientFaceUtils.VisitorStatisticsId,
                _pluginClientToolSet,
                Guid.Empty);

            CreateSettingsReport();
        }

        protected override VisitorsReportSearchOptions CreateReportState()
        {
            // Сохраняем выбранные параметры до того, как начали выполнять построение отчета.
            return _visitorReportSettings.GetSearchOptions();
        }
        protected override bool IsInvalidInputParams(out ReportBuildingException exception)
        {
            // Hides the previous charts even when the input turns out valid, so stale charts are
            // not shown while a new build runs.
            HideVisitorReportPresentation();

            if (_visitorReportSettings.AreInputParamsInvalid(out var errorMessage))
            {
                exception = new ReportBuildingException(errorMessage);
                return true;
            }

            exception = null;
            return false;
        }

        /// <summary>
        /// Normalization must come first: BuildReport and the later redraw read the snapped fields,
        /// not the raw options.
        /// </summary>
        protected override void BuildReportInBackgroundThread(VisitorsReportSearchOptions pluginReportState, IReportBuildingContext reportBuildingContext)
        {
            NormalizeStartAndEndTime(pluginReportState);
            BuildReport(pluginReportState, reportBuildingContext);
        }

        /// <summary>
        /// Creates fresh controls bound to the current _faceContext and moves the event
        /// subscriptions to the new settings control; the presentation starts hidden until a build
        /// succeeds.
        /// </summary>
        private void CreateSettingsReport()
        {
            Dispose(); // Очищаем старый отчет.
            _visitorReportPresentation = new VisitorCounterReportPresentation();
            _visitorReportSettings = new VisitorReportSettings();

            _visitorReportSettings.Initialize(_faceContext);
            _visitorReportSettings.InitializeChannelTree();
            _visitorReportSettings.ReportExported += OnReportExported;
            _visitorReportSettings.ReportChanging += Reinitialize;
            HideVisitorReportPresentation();
        }

        private void HideVisitorReportPresentation()
        {
            // InvokeIfRequired lets this run from whichever thread calls it, since visibility may
            // only be set on the control's own thread.
            Invoking.InvokeIfRequired(() => 
                    _visitorReportPresentation.Visibility = Visibility.Hidden);
        }

        /// <summary>
        /// Example with the Hours step and a one-hour interval: local 09:37 to 14:20 becomes 09:00
        /// to 14:00, then the end moves to 15:00, so the hour holding 14:20 is included. Days and
        /// Week both snap to midnight, Month to the first of the month; any other step keeps the
        /// times and only adds the interval.
        /// </summary>
        private void NormalizeStartAndEndTime(VisitorsReportSearchOptions pluginReportState)
        {
            _startTimeUtc = pluginReportState.StartTimeUtc;
            _endTimeUtc = pluginReportState.EndTimeUtc; 
            var selectedTimeIndex = pluginReportState.SelectedTimeIndex;
            _selectedTimeStep = selectedTimeIndex;
            _intervalTimeSpan = ClientFaceUtils.UpdateSelectedTimeStepAndInterval(pluginReportState.SelectedTimeIndex);
            // Snapping is done in local time so bucket edges fall on local hours, days and months,
            // then converted back to UTC.
            var start = _startTimeUtc.ToLocalTime();
            var end = _endTimeUtc.ToLocalTime();
            switch (_selectedTimeStep)
            {
                case SelectedTimeStep.Hours:
                    start = new DateTime(start.Year, start.Month, start.Day, start.Hour, 0, 0);
                    end = new DateTime(end.Year, end.Month, end.Day, end.Hour, 0, 0);
                    break;
                case SelectedTimeStep.Days:
                case SelectedTimeStep.Week:
                    start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0);
                    end = new DateTime(end.Year, end.Month, end.Day, 0, 0, 0);
                    break;
                case SelectedTimeStep.Month:
                    start = new DateTime(start.Year, start.Month, 1);
                    end = new DateTime(end.Year, end.Month, 1);
                    break;
            }

            // Adding one interval makes the end an exclusive bound just past the last bucket.
            end = end + _intervalTimeSpan;
            _startTimeUtc = start.ToUniversalTime();
            _endTimeUtc = end.ToUniversalTime();
        }

        /// <summary>
        /// Sends one build command per server, checks each first reply, and only then polls and
        /// draws. Each failed check shows a message, completes the report without charts and
        /// returns.
        /// </summary>
        private void BuildReport(VisitorsReportSearchOptions pluginReportState, IReportBuildingContext reportBuildingContext)
        {
            var channelIdList = pluginReportState.SelectedChannels;
            var ageList = pluginReportState.SelectedAgeRanges;
            var gender = pluginReportState.SelectedGender;
            var emotion = pluginReportState.SelectedEmotions;
            var groups = pluginReportState.SelectedGroups;
            // A new id per build; the servers echo it in their result, and an echo with another id
            // is reported as a busy server.
            var reporId = Guid.NewGuid();
            var buildReportCommand = new BuildVisitorReportCommand(_startTimeUtc, _endTimeUtc, channelIdList, _selectedTimeStep, ageList, gender, emotion, groups, reporId);

            // Ожидаем построения графика.
            RaiseProgressChangedSync(0);
            // One channel per server is enough to route the command; replies and serverResults are
            // keyed by these channel ids.
            var serverChannels = GetServerChannels(channelIdList);
            var resultType = _pluginClientToolSet.SendChannelsCommand(PluginId, serverChannels, buildReportCommand);

            // Выполняем построение графиков.
            _result = new BuildVisitorReportCommandResult();
            // Every server starts with a null entry, so one missing from the reply is still seen
            // below.
            var serverResults = new Dictionary<Guid, BuildVisitorReportCommandResult>();

            foreach (var serverChannelId in serverChannels)
            {
                serverResults.Add(serverChannelId, null);
            }

            foreach (var serverChannelId in resultType)
            {
                // A null reply means the server did not answer the command.
                if (serverChannelId.Value == null)
                {
                    var errorMessage = Strings.GUI.AutoUpdate.ServerDisconnected;
                    ShowInfo(_visitorReportPresentation.PresentationControl, errorMessage);
                    RaiseSuccesCompletedSync();
                    return;
                }

                // The as cast gives null when the reply is of another type, which the next check
                // reports as an invalid response.
                serverResults[serverChannelId.Key] = serverChannelId.Value as BuildVisitorReportCommandResult;

                if (serverResults[serverChannelId.Key] == null)
                {
                    var errorMessage = Strings.FaceRecognitionPlugin.Reports.ServerResponseNotCorrect;
                    ShowInfo(_visitorReportPresentation.PresentationControl, errorMessage);
                    RaiseSuccesCompletedSync();
                    return;
                }

                if (serverResults[serverChannelId.Key].ReporId != reporId)
                {
                    var errorMessage = Strings.FaceRecognitionPlugin.Reports.ServerIsBusy;
                    ShowInfo(_visitorReportPresentation.PresentationControl, errorMessage);
                    RaiseSuccesCompletedSync();
                    return;
                }
            }

            // A server missing from the reply did not answer, which is a lost connection too.
            if (serverResults.ContainsValue(null))
            {
                ShowInfo(_visitorReportPresentation.PresentationControl, Strings.GUI.AutoUpdate.ServerDisconnected);
                RaiseSuccesCompletedSync();
                return;
            }

            // ThrowIfCancellationRequested in the polling loop lands here. The catch sends the
            // same command with an extra true argument and the same report id to every server and
            // swallows the cancellation, so nothing is drawn.
            try
            {
                GetReportDataAndDrawCharts(pluginReportState, serverChannels, reportBuildingContext, buildReportCommand, serverResults);
            }
            catch (OperationCanceledException)
            {
                buildReportCommand = new BuildVisitorReportCommand(_startTimeUtc, _endTimeUtc, channelIdList, _selectedTimeStep, ageList, gender, emotion, groups, reporId, true);
                _pluginClientToolSet.SendChannelsCommand(PluginId, serverChannels, buildReportCommand);
            }
        }

        /// <summary>
        /// Keeps the first selected channel of each server. Example: channels A and B on server S1
        /// and C on S2 give [A, C]. An empty selection gives an empty list and logs an empty server
        /// list.
        /// </summary>
        private List<Guid> GetServerChannels(List<Guid> selectedChannels)
        {
            var serversMessage = "";

            // Группируем каналы для отправки их на ServiceBrocker.
            var serverChannels = new Dictionary<Guid, Guid>();

            foreach (var channel in selectedChannels)
            {
                var serverId = _pluginClientToolSet.ConfigReader.GetServerIdByChannel(channel);

                if (!serverChannels.ContainsKey(serverId))
                {
                    serverChannels.Add(serverId, channel);
                    serversMessage += $"{serverId} ";
                }
            }

            LogManager.LogInfo("Building a Unique Visitors report for servers " + serversMessage);
            return serverChannels.Values.ToList();
        }

        /// <summary>
        /// Waits for each server in turn, then merges and draws. A server whose first reply already
        /// had IsReportBuildingExecuting false is not polled again. Progress shows only the server
        /// currently being polled, so the bar can drop when the next server starts.
        /// </summary>
        private void GetReportDataAndDrawCharts(VisitorsReportSearchOptions pluginReportState, List<Guid> serverChannels, IReportBuildingContext reportBuildingContext, BuildVisitorReportCommand buildReportCommand, Dictionary<Guid, BuildVisitorReportCommandResult> serverResults)
        {
            // Обновляем статус пока строится отчет.
            foreach (var serverChannelId in serverChannels)
            {
                var currentChannel = new List<Guid> { serverChannelId };
                // Each round reports progress, checks for cancellation, resends the same command
                // to this server's channel only, stores the new reply and sleeps 5 s. Here the
                // reply is indexed and cast directly, so a missing or mistyped reply ends in an
                // exception rather than a message.
                while (serverResults[serverChannelId].IsReportBuildingExecuting)
                {
                    RaiseProgressChangedSync(serverResults[serverChannelId].CurrentProgress);
                    reportBuildingContext.ThrowIfCancellationRequested();
                    var resultUpdate = _pluginClientToolSet.SendChannelsCommand(PluginId, currentChannel, buildReportCommand);
                    var resultCurrent = (BuildVisitorReportCommandResult)resultUpdate[serverChannelId];
                    serverResults[serverChannelId] = resultCurrent;
                    System.Threading.Thread.Sleep(PingDelayMs);
                }
            }

            // Merging waits until no server reports an unfinished build.
            _result = BuildVisitorReportCommandResult.MergeResults(serverResults.Values.ToList());
            RaiseProgressChangedSync(100);

            // Chart controls belong to the UI thread; the presentation is made visible only after
            // the redraw and the completion call.
            reportBuildingContext.InvokeUiSync(() =>
            {
                // Перерисовываем графики.
                RedrawChart(_result, _startTimeUtc, _endTimeUtc, pluginReportState);
                _visitorReportSettings.ExportButton.IsEnabled = true;
                RaiseSuccesCompletedSync();
                _visitorReportPresentation.Visibility = Visibility.Visible;
            });
        }

        /// <summary>
        /// Clears the old column series, builds two new ones over the same items, binds the table
        /// and fills all six pie charts. All styles and palettes are looked up before anything is
        /// drawn, so a missing resource stops the redraw before the new series are added.
        /// </summary>
        private void RedrawChart(BuildVisitorReportCommandResult result, DateTime startTimeUtc, DateTime endTimeUtc, VisitorsReportSearchOptions pluginReportState)
        {
            _visitorReportPresentation.Series.SeriesDefinitions.Clear();

            var uniqueStyle = FindResource<Style>(UniqueColumnSeriesStyleString);
            var totalStyle = FindResource<Style>(TotalColumnSeriesStyleString);
            var paletteAge = FindResource<System.Windows.Controls.DataVisualization.ResourceDictionaryCollection>(ChartPaletteAgeString);
            var paletteGender = FindResource<System.Windows.Controls.DataVisualization.ResourceDictionaryCollection>(ChartPaletteGenderString);
            var paletteEmotion = FindResource<System.Windows.Controls.DataVisualization.ResourceDictionaryCollection>(ChartPaletteEmotionString);

            _visitorsReportChartFactory = new VisitorsReportChartFactory(result, _selectedTimeStep, _intervalTimeSpan, startTimeUtc);
            var listGraphicItem = _visitorsReportChartFactory.CreateVisitorsReportItems();
            // Keeps columns readable: 22 pixels per item, so 48 hourly items give a chart at least
            // 1056 pixels wide.
            _visitorReportPresentation.VisitorsChart.MinWidth = listGraphicItem.Count * 22;

            // Plots the non-unique part of the visitors; both series share PlotTime as their X
            // value and the same item list.
            var seriesDefinition1 = new SeriesDefinition
            {
                IndependentValuePath = nameof(VisitorsReportItem.PlotTime),
                DependentValuePath = nameof(VisitorsReportItem.VisitorsCountWithoutUnique),
                ItemsSource = listGraphicItem,
                Title = Strings.Plugins.QueueCounter.GUI.Report.AggregatedData,
                DataPointStyle = totalStyle
            };

            var seriesDefinition2 = new SeriesDefinition
            {
                IndependentValuePath = "PlotTime",
                DependentValuePath = "UniqueVisitorsCount",
                ItemsSource = listGraphicItem,
                Title = Strings.Plugins.QueueCounter.GUI.Report.AggregatedData,
                DataPointStyle = uniqueStyle
            };

            // The unique series is added before the total one, which sets the order in which the
            // chart shows them.
            _visitorReportPresentation.Series.SeriesDefinitions.Add(seriesDefinition2);
            _visitorReportPresentation.Series.SeriesDefinitions.Add(seriesDefinition1);

            // The table view model is built from the same options snapshot and snapped range as
            // the charts.
            var tableResult = _visitorsReportChartFactory.CreateVisitorsChartVm(pluginReportState, startTimeUtc, endTimeUtc);
            _visitorReportPresentation.DataContext = tableResult;

            // Each palette is shared by the unique and total pie charts of the same category, so
            // both use the same colours.
            CreateUniqueAgePieChart(result, paletteAge);
            CreateUniqueGenderPieChart(result, paletteGender);
            CreateUniqueEmotionPieChart(result, paletteEmotion);
            CreateAgePieChart(result, paletteAge);
            CreateGenderPieChart(result, paletteGender);
            CreateEmotionPieChart(result, paletteEmotion);
        }

        /// <summary>
        /// The pie helpers all follow this pattern: the factory builds a view model from one count
        /// set of the result with its title and brushes, and the matching palette is set on the
        /// inner pie chart.
        /// </summary>
        private void CreateUniqueAgePieChart(BuildVisitorReportCommandResult result, System.Windows.Controls.DataVisualization.ResourceDictionaryCollection pallete)
        {
            _visitorReportPresentation.UniquePieChartAge.DataContext = _visitorsReportChartFactory.CreatePieChartWithLegendVm(result.UniqueAgeCounts, Strings.FaceRecognitionPlugin.Reports.Age, VisitorsReportChartFactory.AgeBrushes);
            _visitorReportPresentation.UniquePieChartAge.PieChart.Palette = pallete;
        }

        private void CreateUniqueGenderPieChart(BuildVisitorReportCommandResult result, System.Windows.Controls.DataVisualization.ResourceDictionaryCollection pallete)
        {
            _visitorReportPresentation.UniquePieChartGender.DataContext = _visitorsReportChartFactory.CreatePieChartWithLegendVm(result.UniqueGenderCounts, Strings.FaceRecognitionPlugin.Reports.Gender, VisitorsReportChartFactory.GenderBrushes);
            _visitorReportPresentation.UniquePieChartGender.PieChart.Palette = pallete;
        }

        private void CreateGenderPieChart(BuildVisitorReportCommandResult result, System.Windows.Controls.DataVisualization.ResourceDictionaryCollection pallete)
        {
            _visitorReportPresentation.PieChartGender.DataContext = _visitorsReportChartFactory.CreatePieChartWithLegendVm(result.GenderCounts, Strings.FaceRecognitionPlugin.Reports.Gender, VisitorsReportChartFactory.GenderBrushes);
            _visitorReportPresentation.PieChartGender.PieChart.Palette = pallete;
        }

        private void CreateAgePieChart(BuildVisitorReportCommandResult result, System.Windows.Controls.DataVisualization.ResourceDictionaryCollection pallete)
        {
            _visitorReportPresentation.PieChartAge.DataContext = _visitorsReportChartFactory.CreatePieChartWithLegendVm(result.AgeCounts, Strings.FaceRecognitionPlugin.Reports.Age, VisitorsReportChartFactory.AgeBrushes);
            _visitorReportPresentation.PieChartAge.PieChart.Palette = pallete;
        }

        private void CreateUniqueEmotionPieChart(BuildVisitorReportCommandResult result, System.Windows.Controls.DataVisualization.ResourceDictionaryCollection pallete)
        {
            _visitorReportPresentation.UniquePieChartEmotion.DataContext = _visitorsReportChartFactory.CreatePieChartWithLegendVm(result.UniqueEmotionCounts, Strings.FaceRecognitionPlugin.Reports.Emotions, VisitorsReportChartFactory.EmotionBrushes);
            _visitorReportPresentation.UniquePieChartEmotion.PieChart.Palette = pallete;
        }

        private void CreateEmotionPieChart(BuildVisitorReportCommandResult result, System.Windows.Controls.DataVisualization.ResourceDictionaryCollection pallete)
        {
            _visitorReportPresentation.PieChartEmotion.DataContext = _visitorsReportChartFactory.CreatePieChartWithLegendVm(result.EmotionCounts, Strings.FaceRecognitionPlugin.Reports.Emotions, VisitorsReportChartFactory.EmotionBrushes);
            _visitorReportPresentation.PieChartEmotion.PieChart.Palette = pallete;
        }

        /// <summary>
        /// WPF FindResource throws on its own when the key is missing; the is check turns a
        /// resource of another type into an exception naming the key.
        /// </summary>
        private T FindResource<T>(string resourceName) where T : class
        {
            if (!(_visitorReportPresentation.FindResource(resourceName) is T resourceString))
            {
                throw new NullReferenceException("RedrawChart: " + resourceName + " not found!");
            }

            return resourceString;
        }

        /// <summary>
        /// Runs when the settings control raises ReportExported. Returns silently when no build has
        /// been run or the dialog is cancelled; any exception from the dialog or the export shows
        /// the save-failed message.
        /// </summary>
        private void OnReportExported()
        {
            try
            {
                if (_result == null)
                {
                    return;
                }

                var window = AncestorHelper.FindActiveWindow();
                var saveFileDialog = new SaveFileDialog
                {
                    FileName = "Report",
                    Filter = "CSV documents (*.csv)|*.csv"
                };

                // ShowDialog returns a nullable bool, and only true means a file was chosen.
                var isCorrectFile = saveFileDialog.ShowDialog(window) == true;
                if (!isCorrectFile)
                {
                    return;
                }

                // Start time and step are read from the settings as they are now, not from the
                // snapshot the charts were built from.
                var visitorsReportSearchOptions = _visitorReportSettings.GetSearchOptions();
                var startTime = visitorsReportSearchOptions.StartTimeUtc;
                var selectedTimeIndex = visitorsReportSearchOptions.SelectedTimeIndex;
                VisitorsReportCsvExporter.Export(_result, selectedTimeIndex, startTime, saveFileDialog.FileName);
            }
            catch (Exception)
            {
                var errorMessage = Strings.GUI.Report.MessageNoSaveFileDialog;
                ShowInfo(_visitorReportPresentation.PresentationControl, errorMessage);
            }
        }

        /// <summary>
        /// Handler for ReportChanging. The new face context is built from the database chosen in
        /// the old settings control before CreateSettingsReport replaces it, because the new
        /// settings are initialized with that context. RaiseSettingsChanged then tells the host the
        /// settings control changed.
        /// </summary>
        private void Reinitialize()
        {
            _faceContext = FaceContext.Create(
               _visitorReportSettings.CurrentDatabase,
               _pluginClientToolSet);

            CreateSettingsReport();
            RaiseSettingsChanged();
        }
    }
}
