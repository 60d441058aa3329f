/*
 * Builds an activity report for chosen monitoring zones over a time range, shows it as a line
 * chart and can export it to HTML. Initialize must run first: it stores the tool set and fills the
 * settings tree with the channels that have this analyst attached, each with one child node per
 * zone from its channel settings. Before a build, the period and at least one checked zone are
 * validated, and the report state carries the period and the checked zones' descriptions. The
 * background build reads archive events, keeps the result for export and redraws the chart on the
 * UI thread.
 */
namespace ActivityMonitoring.Client.GUI.Report
{
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using Gardalor;
  using Gardalor.GUI;
  using Gardalor.Archiving;
  using Gardalor.GUI.Reports;
  using Gardalor.Action_;
  using Gardalor.Global;
  using GUISDK;
  using GUISDK.Helpers;
  using GUISDK.Reports;
  using Localization;
  using Microsoft.Win32;
  using System.Windows.Controls.DataVisualization.Charting;
  using ActivityMonitoring.Common;

  [ReportLocalizedName("Plugins.ActivityMonitoring.GUI.Report.ShortName")]
  [ReportAttachToPlugin("C1E048A3-362B-4902-B588-51EA50A4B497")]
  public class StaffActivityReport : BasePluginReport<StaffActivityReportState>
  {
    private StaffActivityReportData _actMonReportData;
    private readonly Guid _analystId;
    private readonly List<StaffActivityReportZoneChannelContentDescription> _oneZoneChannelContentDescriptions = new List<StaffActivityReportZoneChannelContentDescription>();

    private IPluginClientToolSet _pluginClientToolSet;
    private readonly StaffActivityReportSettingsControl _reportSettingsControl;
    private readonly StaffActivityReportPresentationControl _reportPresentationControl;

    private readonly CheckableChannelTreeBuilder _channelsTreeBuilder;

    /// <summary>
    /// The same GUID appears in the attachment attribute, in PluginId and in _analystId; the last
    /// one selects both the channels shown and the settings read for them.
    /// </summary>
    public override Guid PluginId => new Guid("C1E048A3-362B-4902-B588-51EA50A4B497");

    public StaffActivityReport()
    {
      _analystId = new Guid("C1E048A3-362B-4902-B588-51EA50A4B497");

      _channelsTreeBuilder = new CheckableChannelTreeBuilder();
      _reportSettingsControl = new StaffActivityReportSettingsControl();
      _reportPresentationControl = new StaffActivityReportPresentationControl();
      // Export is started from the presentation control, and the handler uses the most recently
      // built data.
      _reportPresentationControl.ExportOn += this.OnExportOccured;
    }

    public override void Dispose()
    {
      base.Dispose();
      _channelsTreeBuilder.Dispose();
    }

    public override object GetSettingsControl() => this._reportSettingsControl;

    public override object GetPresentationControl() => this._reportPresentationControl;

    public override void Initialize(
      IPluginClientToolSet pluginToolSet,
      IPluginReportSettings pluginReportSettings,
      IFullScreenController reportFullScreenController)
    {
      // The tool set is stored first, because the zone-node callback, the build and the export all
      // read configuration and archives through it.
      this._pluginClientToolSet = pluginToolSet;

      ISecObjectDescription rootSecObjectDescription = this._pluginClientToolSet.ConfigReader.RootSecObjectDescription;
      this.InitializeChannelTree(rootSecObjectDescription);
    }

    private void InitializeChannelTree(ISecObjectDescription rootSecObjectDescription)
    {
      List<IChannelDescription> channels = rootSecObjectDescription.GetAllChildrenChannelDescriptions();
      var channelGuids = new List<Guid>();
      foreach (IChannelDescription channel in channels)
      {
        // Only channels with this analyst attached appear in the tree.
        if (!channel.AttachedAnalysts.Contains(this._analystId))
          continue;

        Guid channelId = channel.Id;
        channelGuids.Add(channelId);
      }
      this._channelsTreeBuilder.BuildChannelsTree(
        this._reportSettingsControl.ChannelTree,
        rootSecObjectDescription,
        channelGuids,
        false);
      // Zone nodes come from CreateChannelNodes. The tree starts with nothing checked and fully
      // expanded.
      this._channelsTreeBuilder.BuildContentForChannelNode(this.CreateChannelNodes);
      this._channelsTreeBuilder.SetCheckedChannelsByGuid(new List<Guid>());
      this._channelsTreeBuilder.ExpandAllTree(true);
    }

    private IEnumerable<CheckableChannelTreeViewModel> CreateChannelNodes(
      CheckableChannelTreeViewModel channelsTreeNodeChannel)
    {
      var channelContentNodes = new List<CheckableChannelTreeViewModel>();

      ISecObjectOrChanelDescription description = channelsTreeNodeChannel.Description;
      Guid channelId = description.Id;

      // When a channel's settings are missing or of another type, defaults are used, so that
      // channel still gets the default zones.
      var pluginSettings = 
        this._pluginClientToolSet.ConfigReader.GetFullPluginSettingsForChannel(this._analystId, channelId).channelSpecificSettings as ActivityMonitoringSettings ?? ActivityMonitoringSettings.DefaultSettings();

      for (int index = 0; index < pluginSettings.MonitoringZones.Count; index++)
      {
        var anzone = pluginSettings.MonitoringZones[index];

        var zoneChannelDescription = new StaffActivityReportZoneChannelContentDescription(anzone.Name, channelId, anzone.Id);

        // Each zone node starts unchecked and carries the zone name, channel id and zone id, which
        // FilZoneList later reads back.
        var checkableChannelTreeViewModel = new CheckableChannelTreeViewModel(TreeItemType.Zone, zoneChannelDescription, false)
        {
          Name = zoneChannelDescription.Name,
        };

        channelContentNodes.Add(checkableChannelTreeViewModel);
      }

      return channelContentNodes;
    }

    protected override bool IsInvalidInputParams(out ReportBuildingException exception)
    {
      // Equal start and end times also count as invalid.
      if (this._reportSettingsControl.StartTime >= this._reportSettingsControl.EndTime)
      {
        exception = new ReportBuildingException($"{LocalizationManager.Instance.Translate("GUI.Report.MessageWrongTime")}");
        return true;
      }

      var eventTypes = new List<TreeItemType>
      {
        TreeItemType.Zone
      };

      // Only checked nodes of type Zone are counted; zero means there is nothing to report.
      int channelsCount = this._channelsTreeBuilder.GetCheckedChannels(eventTypes).Count;

      if (channelsCount == 0)
      {
        exception = new ReportBuildingException(
          $"{LocalizationManager.Instance.Translate("GUI.Report.MessageNoZones")}");
        return true;
      }

      exception = null;
      return false;
    }

    private void FilZoneList()
    {
      // The list is cleared first so a repeated build does not keep zones from an earlier run.
      _oneZoneChannelContentDescriptions.Clear();

      var eventTypes = new List<TreeItemType>
      {
        TreeItemType.Zone
      };

      List<CheckableChannelTreeViewModel> zones = this._channelsTreeBuilder.GetCheckedChannels(eventTypes);

      foreach (var zone in zones)
      {
        // Nodes whose description is not a zone description are skipped.
        var description = zone.Description as StaffActivityReportZoneChannelContentDescription;
        if (description == null)
          continue;

        this._oneZoneChannelContentDescriptions.Add(description);
      }
    }

    protected override StaffActivityReportState CreateReportState()
    {
      DateTime start = this._reportSettingsControl.StartTime;
      DateTime end = this._reportSettingsControl.EndTime;
      FilZoneList();
      return new StaffActivityReportState(start, end, _oneZoneChannelContentDescriptions);
    }

    protected override void BuildReportInBackgroundThread(StaffActivityReportState pluginReportState, IReportBuildingContext reportBuildingContext)
    {
      var arhivReader = _pluginClientToolSet.ArchiveEventsReader;
      // The callback lets the build stop when cancellation is requested. A null result is reported
      // as no data instead of being drawn.
      _actMonReportData = pluginReportState.Build(arhivReader, () => reportBuildingContext.ThrowIfCancellationRequested());
      if (_actMonReportData == null)
      {
        var message = LocalizationManager.Instance.Translate("GUI.Report.MessageNoData");
        throw new ReportBuildingException(message);
      }
      // Chart changes must happen on the UI thread, and success is raised only after drawing.
      reportBuildingContext.InvokeUiSync(
        () =>
        {
          this.RedrawChart(_actMonReportData.ReportData);
          this.RaiseSuccesCompletedSync();
        });
    }

    private void RedrawChart(Dictionary<Guid, Dictionary<Guid, ActivityMonitoringReportData>> dataContexts)
    {
      // Old series are cleared so each build shows only its own channel and zone pairs.
      _reportPresentationControl.LineChart.Series.Clear();

      foreach(var channelId in dataContexts.Keys)
      foreach (var zoneId in dataContexts[channelId].Keys)
      {
        var data = dataContexts[channelId][zoneId];
        // Creates one series per channel and zone pair, titled with the zone name. The Key and
        // Value paths bind to the pairs from data.ToDictionary().
        var lineSeries = new LineSeries
        {
          IndependentValuePath = "Key",
          DependentValuePath = "Value",
          Title = data.ZoneName,
          ItemsSource = data.ToDictionary()
        };

        _reportPresentationControl.LineChart.Series.Add(lineSeries);
      }
    }
    
    private void OnExportOccured(string fileName, string filter)
    {
      try
      {
        // The owning window is passed to the dialog. A null or false result means the user
        // cancelled, and nothing is exported.
        var current = AncestorHelper.FindAncestor<Window>(_reportPresentationControl.ReportContent);
        var saveFileDialog = new SaveFileDialog { FileName = fileName, Filter = filter };

        var dialogResult = saveFileDialog.ShowDialog(current);

        if (!(dialogResult ?? false))
          return;

        // The archive's channel list is passed along with the last built report data to produce
        // the HTML file.
        List<RawChannelInfo> channelsList = _pluginClientToolSet.ArchiveEventsReader.GetChannels();
        var exportData = new ActivityMonitoringReportExportData(
          _actMonReportData,
          channelsList,
          null);
        exportData.ExportToHtml(saveFileDialog.FileName);
      }
      catch (ArgumentNullException)
      {
        // An ArgumentNullException during export is shown to the user as no data and is not
        // logged.
        string message = LocalizationManager.Instance.Translate("GUI.Report.MessageNoData");
        this.ShowInfo(_reportPresentationControl.ReportContent, message);
      }
      catch (Exception exception)
      {
        // Any other failure is logged and shown with the save-dialog message.
        string message = LocalizationManager.Instance.Translate("GUI.Report.MessageNoSaveFileDialog");
        ExceptionHelper.Instance.LogException(exception, "SaveFileDialog" + message);
        this.ShowInfo(_reportPresentationControl.ReportContent, message);
      }
    }
  }
}
