/*
 * Builds the view model behind the info panel for one analytic, plus the row types and template
 * selector used to display it. If the analytic is available, the constructor selects the channels
 * with the analytic enabled and the scheduled tasks for its id. FillItems then fills InfoItems in
 * a fixed order: a count row for cameras with the analytic, a count row for those that are not
 * disabled, one camera view model per enabled camera, and a report-count row when reports are
 * enabled. The selector chooses the camera template for CameraVm items and the info-string
 * template for everything else. ToCameraGoing from each camera view model is forwarded through
 * this view model's own event until Dispose detaches it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Gardalor.ScheduledReports;
using GUISDK.Helpers;
using Localization;



namespace Configurator.TabVideoAnalytics
{
  public partial class AnalyticInfo : UserControl
  {
    public AnalyticInfo()
    {
      InitializeComponent();
    }
  }



  internal class AnalyticInfoChannelsString : BaseViewModel
  {
    public string Name
    {
      get { return NotifyPropertyGet(() => Name); }
      set { NotifyPropertySet(() => Name, value); }
    }
    public int CamerasCount
    {
      get { return NotifyPropertyGet(() => CamerasCount); }
      set { NotifyPropertySet(() => CamerasCount, value); }
    }
  }



  /// <summary>
  /// Label-and-number row added by FillItems; the selector displays it with InfoStringItemTemplate.
  /// </summary>
  internal class AnalyticInfoStringVm : BaseViewModel
  {
    public string Name
    {
      get { return NotifyPropertyGet(() => Name); }
      set { NotifyPropertySet(() => Name, value); }
    }
    public int Count
    {
      get { return NotifyPropertyGet(() => Count); }
      set { NotifyPropertySet(() => Count, value); }
    }
  }



  internal class AnalyticInfoTemplateSelector : DataTemplateSelector
  {
    public DataTemplate CameraItemTemplate { get; set; }
    public DataTemplate InfoStringItemTemplate { get; set; }

    /// <summary>
    /// Only CameraVm items get the camera template; string rows and null get
    /// InfoStringItemTemplate.
    /// </summary>
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      if (item is CameraVm)
        return CameraItemTemplate;

      return InfoStringItemTemplate;
    }
  }



  internal class AnalyticInfoVm : BaseViewModel, System.IDisposable
  {
    #region constructors

    public AnalyticInfoVm(IEnumerable<Gardalor.Config.SecChannel> channels
      , System.Guid analyticId
      , IEnumerable<Gardalor.Schedule.AnalyticScheduledTask> analyticScheduledTasks
      , ICamerasInAnalyticsViewModelsFactory camerasInAnalyticsViewModelsFactory
      , DeviceInfoProvider deviceInfoProvider
      , bool areReportsEnabled
      , bool isAnalyticAvailable)
    {
      AnalyticId = analyticId;

      // The collection is created before the availability check, so an unavailable analytic still
      // exposes an empty list to bindings and to Dispose, not null.
      InfoItems = new ObservableCollection<BaseViewModel>();
      IsAnalyticAvailable = isAnalyticAvailable;
      GoToWebsiteCommand = new Gardalor.GUI.RelayCommand(GoToWebsite);

      // When the analytic is unavailable, no rows are built and no camera events are subscribed.
      if (!IsAnalyticAvailable)
        return;

      // Both filters are deferred LINQ queries, so FillItems re-runs IsAnalyticEnabled each time
      // it enumerates camerasWithAnalytic.
      var camerasWithAnalytic = channels.Where(ch => ch.IsAnalyticEnabled(analyticId));
      var analyticTasks = analyticScheduledTasks.Where(task => task.AnalyticId == AnalyticId);
      
      FillItems(camerasWithAnalytic
        , analyticTasks
        , camerasInAnalyticsViewModelsFactory
        , deviceInfoProvider
        , areReportsEnabled);
    }

    #endregion
    #region GoToWebsiteCommand

    public System.Windows.Input.ICommand GoToWebsiteCommand { get; }

    #endregion

    #region InfoItems

    public ObservableCollection<BaseViewModel> InfoItems
    {
      get { return NotifyPropertyGet(() => InfoItems); }
      set { NotifyPropertySet(() => InfoItems, value); }
    }

    #endregion
    #region GoToCameraSettings

    /// <summary>
    /// Carries the channel id passed up by whichever camera row raised its own ToCameraGoing.
    /// </summary>
    public event System.Action<System.Guid> ToCameraGoing;

    public System.Guid AnalyticId { get; }

    #endregion
    #region IsAnalyticAvailable

    public bool IsAnalyticAvailable { get; }

    #endregion
    

    /// <summary>
    /// Only CameraVm rows hold a subscription to this view model, so the string rows are skipped.
    /// </summary>
    public void Dispose()
    {
      foreach (var item in InfoItems)
      {
        var camera = item as CameraVm;

        if (camera != null) 
          camera.ToCameraGoing -= RaiseToCameraGoing;
      }
    }

    #region private methods

    private void FillCameras(IEnumerable<Gardalor.Config.SecChannel> enabledCameras
      , ICamerasInAnalyticsViewModelsFactory camerasInAnalyticsViewModelsFactory
      , DeviceInfoProvider deviceInfoProvider)
    {
      foreach (var channel in enabledCameras)
      {
        var cameraVm = camerasInAnalyticsViewModelsFactory.CreateCameraVm(channel
          , deviceInfoProvider
          , AnalyticId);

        // This handler keeps a reference from each camera view model back to this one until
        // Dispose removes it.
        cameraVm.ToCameraGoing += RaiseToCameraGoing;

        InfoItems.Add(cameraVm);
      }
    }

    /// <summary>
    /// The null-conditional call means a camera request with no listener attached is dropped
    /// silently.
    /// </summary>
    private void RaiseToCameraGoing(System.Guid channelId)
    {
      ToCameraGoing?.Invoke(channelId);
    }

    private void FillItems(
      IEnumerable<Gardalor.Config.SecChannel> camerasWithAnalytic
      , IEnumerable<Gardalor.Schedule.AnalyticScheduledTask> analyticScheduledTasks
      , ICamerasInAnalyticsViewModelsFactory camerasInAnalyticsViewModelsFactory
      , DeviceInfoProvider deviceInfoProvider
      , bool areReportsEnabled)
    {
      // The enabled cameras are a subset of camerasWithAnalytic; with 5 channels using the
      // analytic and 2 of them disabled, the rows read 5, then 3, followed by three camera rows.
      var enabledCameras = camerasWithAnalytic.Where(c => !c.IsDisabled);

      InfoItems.Add(new AnalyticInfoStringVm()
      {
        Name = Strings.Configurator.VideoAnalytics.CamerasWithAnalytic,
        Count = camerasWithAnalytic.Count()
      });

      InfoItems.Add(new AnalyticInfoStringVm()
      {
        Name = Strings.Configurator.VideoAnalytics.EnabledCameras,
        Count = enabledCameras.Count()
      });

      FillCameras(enabledCameras
        , camerasInAnalyticsViewModelsFactory
        , deviceInfoProvider);

      // The report row comes after the camera rows, and only when reports are enabled; it counts
      // every task already filtered by AnalyticId.
      if(areReportsEnabled)
        InfoItems.Add(new AnalyticInfoStringVm()
        {
          Name = Strings.Configurator.VideoAnalytics.ReportsWithAnalytic,
          Count = analyticScheduledTasks.Count()
        });
    }

    #endregion

    #region private methods

    /// <summary>
    /// The command parameter is ignored; a failure to start the browser is logged and swallowed, so
    /// the command never throws to the UI.
    /// </summary>
    private void GoToWebsite(object obj)
    {
      try
      {
        System.Diagnostics.Process.Start(Configurator.TabCameras.TabAnalyze.PluginLicensing.ContactInformationProvider.RequestFormMainLink);
      }
      catch (System.Exception ex)
      {
        LoggerFactory.LogException(ex, "Error on open link in browser");
      }
    }

    #endregion
  }
}
