/*
 * Builds a heat map report for the channels checked in a tree, over a date range and a daily time
 * window chosen in the settings view. Initialize wires the settings view model to the presentation
 * view and builds the channel tree. Building then follows a fixed order: the input is validated,
 * CreateReportState records the checked channels and turns the settings into a request, and the
 * background build renders pictures for the whole range plus per-hour or per-day slices. The UI is
 * updated afterwards, and building fails if any channel returned no data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Gardalor;
using Gardalor.GUI;
using Gardalor.GUI.Reports;
using GUISDK;
using GUISDK.Reports;
using GUISDK.Trees;
using Localization;
using HeatMaps.GUI.Report.Settings;

namespace HeatMaps.GUI.Report
{
    [ReportAttachToPlugin("EDF48EE0-78B0-45C0-93A0-98E739996124")]
    [ReportLocalizedName("Plugins.HeatMaps.GUI.Report.ShortName")]
    public class HeatMapsReport : BasePluginReport<HeatMapsReportSettings>
    {
        /// <summary>
        /// Passed on to every pictures generator this class creates, both the main one and each
        /// slice generator.
        /// </summary>
        private readonly ArchiveIntervalsReceiver _archiveIntervalsReceiver;
        private readonly ChannelsTreeBuilder _channelsTreeBuilder;
        private readonly Guid _analystId;
        private HeatMapRequest _lastHeatMapRequest;
        private IPluginClientToolSet _clientToolSet;
        private HeatMapsPicturesGeneratorBase _picturesGenerator;
        /// <summary>
        /// Slice generators, each paired with its label, which is the local end time of its slice.
        /// The same list instance goes to the presentation view model in Initialize and is only
        /// cleared and refilled in place afterwards.
        /// </summary>
        private List<Tuple<HeatMapsPicturesGeneratorBase, string>> _dynamicPicturesGenerators;

        /// <summary>
        /// Filled by GetChannelList during CreateReportState; CheckedChannels reads it later, so
        /// the UI step sees the channels of the last request, not the tree's current checks.
        /// </summary>
        private readonly List<IChannelDescription> _channelDescriptions = new List<IChannelDescription>();

        private HeatMapsReportSettingsViewModel _heatMapsReportSettingsViewModel;

        private HeatMapsReportSettingsPresentationViewModel _heatMapsReportPresentationViewModel;
        private HeatMapsPresentation _heatMapsReportPresentation;
        private HeatMapsReportPresentationSettings _heatMapsReportSettings;

        public override bool IsReportContentScrollDisabled
        {
            get
            {
                return true;
            }
        }

        public override Guid PluginId
        {
            get
            {
                return new Guid("EDF48EE0-78B0-45C0-93A0-98E739996124");
            }
        }

        public HeatMapsReport(ArchiveIntervalsReceiver archiveIntervalsReceiver)
        {
            _archiveIntervalsReceiver = archiveIntervalsReceiver;
            // Same value as PluginId; InitializeChannelTree uses it to keep only channels that
            // have this analyst attached.
            _analystId = new Guid("EDF48EE0-78B0-45C0-93A0-98E739996124");
            _channelsTreeBuilder = new ChannelsTreeBuilder();
        }

        public override object GetSettingsControl()
        {
            return _heatMapsReportSettings;
        }

        public override object GetPresentationControl()
        {
            return _heatMapsReportPresentation;
        }

        public override void Initialize(IPluginClientToolSet pluginToolSet, IPluginReportSettings pluginReportSettings, IFullScreenController reportFullScreenController)
        {
            // The presentation view model is created before the settings view model, because the
            // settings' change event is bound to the presentation's handlers.
            _clientToolSet = pluginToolSet;
            _picturesGenerator = new HeatMapsPicturesGenerator(_clientToolSet.ArchiveEventsReader, _clientToolSet.ConfigReader, _archiveIntervalsReceiver);
            _dynamicPicturesGenerators = new List<Tuple<HeatMapsPicturesGeneratorBase, string>>();

            _heatMapsReportPresentationViewModel = new HeatMapsReportSettingsPresentationViewModel(_picturesGenerator, _dynamicPicturesGenerators, _clientToolSet.ConfigReader);
            _heatMapsReportPresentation = new HeatMapsPresentation(_heatMapsReportPresentationViewModel);

            _heatMapsReportSettingsViewModel = new HeatMapsReportSettingsViewModel(_clientToolSet);
            _heatMapsReportSettingsViewModel.SettingsWasChanged += _heatMapsReportPresentation.OnSettingsChanged;
            // Any settings change hides the map time step until a new report is built.
            _heatMapsReportSettingsViewModel.SettingsWasChanged += model => _heatMapsReportPresentationViewModel.ShowMapTimeStep = false;
            _heatMapsReportPresentationViewModel.SuccessReportMessageEvent += s => ShowInfo(_heatMapsReportPresentation, s);
            // Created before InitializeChannelTree runs, because the tree is built into this
            // control's ChannelTree.
            _heatMapsReportSettings = new HeatMapsReportPresentationSettings(_heatMapsReportSettingsViewModel);

            var rootDescription = _clientToolSet.ConfigReader.RootSecObjectDescription;
            InitializeChannelTree(rootDescription);
        }

        public override void Dispose()
        {
            // Releases the main generator, the tree builder and every slice generator, then
            // empties the shared list.
            base.Dispose();
            _picturesGenerator?.Dispose();
            _channelsTreeBuilder?.Dispose();
            if (_dynamicPicturesGenerators != null)
            {
                foreach (Tuple<HeatMapsPicturesGeneratorBase, string> heatMapsPicturesGenerator in _dynamicPicturesGenerators)
                {
                    heatMapsPicturesGenerator?.Item1?.Dispose();
                }

                _dynamicPicturesGenerators.Clear();
            }
        }

        protected override bool IsInvalidInputParams(out ReportBuildingException exception)
        {
            // At least one leaf must be checked in the tree; otherwise the report is rejected with
            // the no-zones message.
            if (_heatMapsReportSettings.ChannelTree.CheckedLeafs.Count == 0)
            {
                exception = new ReportBuildingException(LocalizationManager.Instance.Translate("GUI.Report.MessageNoZones"));
                return true;
            }

            // Dates and times of day are checked separately. The time window is compared in
            // minutes: 09:30 gives 570 and 08:45 gives 525, so that pair is rejected even when the
            // end date is later.
            var datesReversed = _heatMapsReportSettingsViewModel.StartPeriod.Date > _heatMapsReportSettingsViewModel.EndPeriod.Date;
            var timesReversed = _heatMapsReportSettingsViewModel.TimeMinHours * 60 + _heatMapsReportSettingsViewModel.TimeMinMinutes >
                         _heatMapsReportSettingsViewModel.TimeMaxHours * 60 + _heatMapsReportSettingsViewModel.TimeMaxMinutes;
            if (datesReversed || timesReversed)
            {
                exception = new ReportBuildingException(LocalizationManager.Instance.Translate("GUI.Report.MessageWrongTime"));
                return true;
            }

            exception = null;
            return false;
        }

        protected override HeatMapsReportSettings CreateReportState()
        {
            // Must run first: it refills the channel list that CheckedChannels reads below and
            // later in EnableButtonsAndShowBitmap.
            GetChannelList(_heatMapsReportSettings.ChannelTree);
            var displayedChannelGuid = _heatMapsReportPresentationViewModel.CurrentDisplayedChannel;
            // Each bound combines the date part of the period with the hour and minute fields
            // (seconds zeroed), and the result is written back into the view model before it is
            // converted to UTC.
            _heatMapsReportSettingsViewModel.StartPeriod = new DateTime(_heatMapsReportSettingsViewModel.StartPeriod.Year, _heatMapsReportSettingsViewModel.StartPeriod.Month,
                _heatMapsReportSettingsViewModel.StartPeriod.Day,
                _heatMapsReportSettingsViewModel.TimeMinHours, _heatMapsReportSettingsViewModel.TimeMinMinutes, 0);
            _heatMapsReportSettingsViewModel.EndPeriod = new DateTime(_heatMapsReportSettingsViewModel.EndPeriod.Year, _heatMapsReportSettingsViewModel.EndPeriod.Month,
                _heatMapsReportSettingsViewModel.EndPeriod.Day,
                _heatMapsReportSettingsViewModel.TimeMaxHours, _heatMapsReportSettingsViewModel.TimeMaxMinutes, 0);
            var start = _heatMapsReportSettingsViewModel.StartPeriod.ToUniversalTime();
            var end = _heatMapsReportSettingsViewModel.EndPeriod.ToUniversalTime();
            _lastHeatMapRequest = _heatMapsReportSettingsViewModel.FillRequest(displayedChannelGuid, CheckedChannels, start, end);
            // A null request aborts the state and no build data is produced.
            if (_lastHeatMapRequest == null)
            {
                return null;
            }

            var reportSize = _heatMapsReportSettingsViewModel.ReportSize;
            var hmImageGenerator = _heatMapsReportSettingsViewModel.HmImageGenerator;
            return _heatMapsReportSettingsViewModel.GetHeatMapReportMultiChannelSettings(CheckedChannels, _lastHeatMapRequest, reportSize, hmImageGenerator);
        }

        /// <summary>
        /// Splits the detection range into equal slices and renders each slice with its own
        /// generator. For example, 10:00 to 13:00 is longer than two hours, so the step is one
        /// hour: startDate moves to 11:00, and the slices are 10–11, 11–12 and 12–13. Then 14:00 is
        /// past 13:01 and the loop stops.
        /// </summary>
        private void GenerateDynamicBitmaps(HeatMapsReportSettings setting)
        {
            var step = TimeSpan.FromMinutes(60);
            var timeFormat = string.Empty;
            // Earlier slice generators are disposed before they are dropped from the list.
            foreach (Tuple<HeatMapsPicturesGeneratorBase, string> heatMapsPicturesGenerator in _dynamicPicturesGenerators)
            {
                heatMapsPicturesGenerator?.Item1?.Dispose();
            }

            _dynamicPicturesGenerators.Clear();
            // Range length picks the step: more than two days gives daily slices, more than two
            // hours gives hourly slices, and anything shorter gives no slices at all, though the
            // old list is already cleared.
            var stepBetween = setting.Detection.End - setting.Detection.Start;
            DateTime startDate;

            if (stepBetween > TimeSpan.FromDays(2))
            {
                step = TimeSpan.FromHours(24);
                var tempStart = setting.Detection.Start.ToLocalTime();
                // Daily slices begin at local midnight of the start day, converted back to UTC,
                // and are labelled day-month.
                startDate = new DateTime(tempStart.Year, tempStart.Month, tempStart.Day).ToUniversalTime();
                timeFormat = "dd-MM";
            }
            else if (stepBetween > TimeSpan.FromHours(2))
            {
                step = TimeSpan.FromMinutes(60);
                startDate = setting.Detection.Start;
                timeFormat = "t";
            }
            else
            {
                return;
            }

            // startDate now marks the end of the first slice. A slice is added only while its end
            // is no later than one minute past the detection end.
            startDate += step;
            var count = 0;

            while (startDate <= setting.Detection.End.AddMinutes(1))
            {
                // Each slice copies the full settings and changes only the detection window.
                var tempSetting = new HeatMapsReportSettings(setting)
                {
                    Detection =
                    {
                        Start = startDate - step,
                        End = startDate
                    }
                };

                var tempGenerator = new HeatMapsPicturesGenerator(_clientToolSet.ArchiveEventsReader, _clientToolSet.ConfigReader, _archiveIntervalsReceiver);
                tempGenerator.Generate(tempSetting);
                _dynamicPicturesGenerators.Add(new Tuple<HeatMapsPicturesGeneratorBase, string>(tempGenerator, tempSetting.Detection.End.ToLocalTime().ToString(timeFormat)));
                startDate += step;
                count++;
            }
        }

        protected override void BuildReportInBackgroundThread(HeatMapsReportSettings setting, IReportBuildingContext reportBuildingContext)
        {
            // The full-range pictures are rendered before the slices, and the presentation is
            // cleared before the results are read and shown on the UI thread.
            _picturesGenerator.Generate(setting);
            GenerateDynamicBitmaps(setting);
            _heatMapsReportPresentationViewModel.ClearReport();
            Dictionary<Guid, bool> successfulChannels = _picturesGenerator.GetSuccessfulChannels();
            reportBuildingContext.InvokeUiSync(
                () =>
                {
                    EnableButtonsAndShowBitmap(successfulChannels, setting);
                    // Reached only if EnableButtonsAndShowBitmap does not throw for missing data.
                    RaiseSuccesCompletedSync();
                });
        }

        /// <summary>
        /// Shows the new results, enables saving and resets the change flags, then reports channels
        /// with no data by throwing. The map is therefore updated even when the build ends with an
        /// error.
        /// </summary>
        private void EnableButtonsAndShowBitmap(Dictionary<Guid, bool> successfulChannels, HeatMapsReportSettings settings)
        {
            var unsuccessfulChannelsIds = successfulChannels.Where(chResult => !chResult.Value).Select(chResult => chResult.Key).ToList();
            // True when no channel failed. An empty result dictionary also makes both counts
            // equal, so it counts as a failed report.
            var emptyReport = unsuccessfulChannelsIds.Count == 0;
            var reportFailed = unsuccessfulChannelsIds.Count == successfulChannels.Count;
            _heatMapsReportPresentationViewModel.ChannelsToPreview = CheckedChannels;
            _heatMapsReportPresentationViewModel.CheckedChannels = CheckedChannels;
            _heatMapsReportPresentationViewModel.ReportSettings = new HeatMapsReportSettings(settings);
            // Receives a copy of the settings, so later changes in the view model do not alter the
            // shown slice.
            _heatMapsReportPresentationViewModel.ChangeReportSlice();

            _heatMapsReportPresentation.UpdateMap();

            _heatMapsReportPresentationViewModel.BtnSaveJpgIsEnabled = true;
            _heatMapsReportPresentationViewModel.IsSaveHeatMapsOnPlanEnabled = true;
            _heatMapsReportSettingsViewModel.IsRequestUpdated = false;
            _heatMapsReportSettingsViewModel.IsColorLegendTypeChanged = false;
            if (reportFailed)
            {
                throw new ReportBuildingException(Strings.Plugins.HeatMaps.NoData);
            }

            if (!emptyReport)
            {
                // Lists the failed channels by name, separated by commas, e.g. "NoData: A, B".
                var message = Strings.Plugins.HeatMaps.NoData + ": ";
                for (var i = 0; i < unsuccessfulChannelsIds.Count; i++)
                {
                    message += GetChannelName(unsuccessfulChannelsIds[i]);
                    if (i < unsuccessfulChannelsIds.Count - 1)
                    {
                        message += ", ";
                    }
                }

                throw new ReportBuildingException(message);
            }
        }

        private string GetChannelName(Guid id)
        {
            // Linear search over all channels under the root; returns an empty string when the id
            // is not found.
            var channels = _clientToolSet.ConfigReader.RootSecObjectDescription.GetAllChildrenChannelDescriptions();
            foreach (var channel in channels)
            {
                if (channel.Id == id)
                {
                    return channel.Name;
                }
            }

            return string.Empty;
        }

        private void InitializeChannelTree(ISecObjectDescription rootSecObjectDescription)
        {
            // Only channels that have this plugin's analyst attached appear in the tree.
            var channelDescriptions = rootSecObjectDescription.GetAllChildrenChannelDescriptions();
            var arName = new List<Guid>();
            foreach (IChannelDescription channelDescription in channelDescriptions)
            {
                if (channelDescription.AttachedAnalysts.Contains(_analystId))
                {
                    Guid id = channelDescription.Id;
                    arName.Add(id);
                }
            }

            _channelsTreeBuilder.BuildChannelsTree(_heatMapsReportSettings.ChannelTree, rootSecObjectDescription, arName, false);
            // Starts with nothing checked and the whole tree expanded.
            _channelsTreeBuilder.SetCheckedChannelsByGuid(new List<Guid>());
            _channelsTreeBuilder.ExpandAllTree(true);
        }

        private void GetChannelList(ExtendedTree tree)
        {
            _channelDescriptions.Clear();
            foreach (TreeViewModel checkedItem in tree.CheckedLeafs)
            {
                // Checked leaves that are not channel nodes are skipped.
                var channelsTreeNodeChannel = checkedItem as ChannelsTreeNodeChannel;
                if (channelsTreeNodeChannel != null)
                {
                    IChannelDescription description = channelsTreeNodeChannel.Description;
                    _channelDescriptions.Add(description);
                }
            }
        }

        private List<Guid> CheckedChannels => _channelDescriptions
            .Select(channelDescription => channelDescription.Id).ToList();
    }
}
