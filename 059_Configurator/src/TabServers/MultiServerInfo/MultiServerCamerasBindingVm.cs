/*
 * Backs the multi-server camera binding table and its automatic redistribution. Loading builds the
 * server combo-box lists from the config first, then builds one row per security channel on a
 * worker thread and adds the rows to CameraBindingItems. Redistribution goes through
 * AutoCamerasDistributionLogic. If that fails, the shared errors dialog is shown, and cancelling
 * it restores the saved bindings and reloads the table. If it succeeds, an optional
 * reserved-server pass runs under a wait dialog and the table is reloaded.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.Common;
using Configurator.TabCameras.TabConnection;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization;
using RelayCommand = Gardalor.GUI.RelayCommand;


namespace Configurator.TabServers.MultiServerInfo
{
  class MultiServerCamerasBindingVm : BaseViewModel
  {
    #region var

    private readonly CommonConfig _commonConfig;
    private readonly IWindowPresenter _windowPresenter;
    private readonly IUserInteractiveService _userInteractiveService;
    private readonly AutoCamerasDistributionLogic _autoCamerasDistributionLogic;
    /// <summary>
    /// Created once and reused for every failed run; its cancel event is subscribed only here.
    /// </summary>
    private readonly AutoCamerasDistributionErrorsVm _autoCamerasDistributionErrorsVm;
    private readonly IWaitDialog _waitDialog;
    private readonly IPlatformDisabledFeaturesDialogPresenter _disabledFeaturesDialogPresenter;

    /// <summary>
    /// FillServersLists replaces these four fields with new collections, so rows built afterwards
    /// share the new lists. UpdateServerNames edits the items of whatever lists the fields hold at
    /// that moment.
    /// </summary>
    private System.Collections.ObjectModel.ObservableCollection<SecServerComboboxItem> _generalServersList;
    private System.Collections.ObjectModel.ObservableCollection<SecServerComboboxItem> _reservingServersList;
    private System.Collections.ObjectModel.ObservableCollection<SecServerComboboxItem> _replicationServersList;
    private System.Collections.ObjectModel.ObservableCollection<SecServerComboboxItem> _videoAnalyticsServersList;

    #endregion

    #region constructor

    public MultiServerCamerasBindingVm(
      IChannelServerProvider channelServerProvider,
      CommonConfig commonConfig,
      IWindowPresenter windowPresenter,
      IUserInteractiveService userInteractiveService,
      IWaitDialog waitDialog,
      IPlatformDisabledFeaturesDialogPresenter disabledFeaturesDialogPresenter)
    {
      ChannelServerProvider = channelServerProvider;

      _commonConfig = commonConfig;
      _windowPresenter = windowPresenter;
      _userInteractiveService = userInteractiveService;
      _waitDialog = waitDialog;
      _disabledFeaturesDialogPresenter = disabledFeaturesDialogPresenter;

      RedistributeCamerasCommand = new RelayCommand(RedistributeCameras);

      _autoCamerasDistributionLogic = new AutoCamerasDistributionLogic(_commonConfig, channelServerProvider);
      _autoCamerasDistributionErrorsVm = new AutoCamerasDistributionErrorsVm();
      _autoCamerasDistributionErrorsVm.SuccesfullyCancel += OnAutoCamerasDistributionErrorsVmCancel;

      _generalServersList = new System.Collections.ObjectModel.ObservableCollection<SecServerComboboxItem>();
      _reservingServersList = new System.Collections.ObjectModel.ObservableCollection<SecServerComboboxItem>();
      _replicationServersList = new System.Collections.ObjectModel.ObservableCollection<SecServerComboboxItem>();
      _videoAnalyticsServersList = new System.Collections.ObjectModel.ObservableCollection<SecServerComboboxItem>();

      CameraBindingItems = new System.Collections.ObjectModel.ObservableCollection<CameraBindingItemVm>();
      // Going through the property setter writes the same value back to the config, so the config
      // is unchanged.
      ConsiderTimeZones = _commonConfig.ConsiderTimeZones;
    }

    #endregion    
    
    public bool ConsiderTimeZones
    {
      get { return NotifyPropertyGet(() => ConsiderTimeZones); }
      set
      {
        NotifyPropertySet(() => ConsiderTimeZones, value);
        // The config is updated on every set, with no separate apply step.
        _commonConfig.ConsiderTimeZones = value;
      }
    }


    public System.Collections.ObjectModel.ObservableCollection<CameraBindingItemVm> CameraBindingItems
    {
      get { return NotifyPropertyGet(() => CameraBindingItems); }
      set { NotifyPropertySet(() => CameraBindingItems, value); }
    }
    public CameraBindingItemVm SelectedCameraBindingItem
    {
      get { return NotifyPropertyGet(() => SelectedCameraBindingItem); }
      set { NotifyPropertySet(() => SelectedCameraBindingItem, value); }
    }
    /// <summary>
    /// True while FillTableCameras is building rows, false once it has finished.
    /// </summary>
    public bool IsLoaded
    {
      get { return NotifyPropertyGet(() => IsLoaded); }
      set { NotifyPropertySet(() => IsLoaded, value); }
    }
    public ICommand RedistributeCamerasCommand
    {
      get { return NotifyPropertyGet(() => RedistributeCamerasCommand); }
      private set { NotifyPropertySet(() => RedistributeCamerasCommand, value); }
    }
    public IChannelServerProvider ChannelServerProvider { get; }

    /// <summary>
    /// async void, so callers cannot await it, and both redistribution paths continue without
    /// waiting. Rows are cleared and the server lists rebuilt before any row is created, because
    /// each new row is handed the list fields as they stand.
    /// </summary>
    public async void FillTableCameras()
    {
      CameraBindingItems.Clear();
      IsLoaded = true;

      FillServersLists();

      var bindingItemsList = await GetCameraBindingItems();

      // The list was built inside Task.Run. The additions are passed to
      // Invoking.BeginInvokeIfRequired instead of being made on CameraBindingItems directly.
      Invoking.BeginInvokeIfRequired(
        () =>
        {
          foreach (CameraBindingItemVm item in bindingItemsList)
          {
            CameraBindingItems.Add(item);
          }
        });

      IsLoaded = false;
    }

    /// <summary>
    /// Only renames existing combo-box items whose ServerId matches a server in the given list.
    /// Unmatched items keep their name, and no items are added or removed.
    /// </summary>
    public void UpdateServerNames(System.Collections.Generic.List<SecServer> servers)
    {
      UpdateServerComboboxItems(_generalServersList, servers);
      UpdateServerComboboxItems(_replicationServersList, servers);
      UpdateServerComboboxItems(_reservingServersList, servers);
      UpdateServerComboboxItems(_videoAnalyticsServersList, servers);
    }

    #region private methods

    #region filling cameras data

    private async Task<System.Collections.Generic.List<CameraBindingItemVm>> GetCameraBindingItems()
    {
      // Runs on the thread pool. An exception stops the loop and is logged, but the rows built
      // before it are still returned, so the table may list only some channels.
      return await Task.Run(() =>
        {
          var items = new System.Collections.Generic.List<CameraBindingItemVm>();
        
          try
          {
            foreach (SecChannel camera in _commonConfig.ChannelsConfig.SecChannels)
            {
              bool isGeneralServerDefined;
              // These provider calls are used only for their out flags, which say whether each
              // role is defined. The servers passed to the row come from the CommonConfig lookups
              // below.
              ChannelServerProvider.GetServerByChannelId(camera.Id, out isGeneralServerDefined);
              
              bool isReplicationServerDefined;
              ChannelServerProvider.GetReplicationServer(camera.Id, out isReplicationServerDefined);

              bool isReservingServerDefined;
              ChannelServerProvider.GetReservingServer(camera.Id, out isReservingServerDefined);

              bool isVideoAnalyticsServerDefined;
              ChannelServerProvider.GetVideoAnalyticsServer(camera.Id, out isVideoAnalyticsServerDefined);

              SecServer generalServer = _commonConfig.GetServerByChannel(camera.Id);
              SecServer reservingServer = _commonConfig.GetReservingServerByChannel(camera.Id);
              SecServer replicationServer = _commonConfig.GetReplicationServerByChannel(camera.Id);
              SecServer videoAnalyticsServer = _commonConfig.GetVideoAnalyticsServerByChannel(camera.Id);

              var item = new CameraBindingItemVm(
                _commonConfig,
                camera,
                generalServer,
                reservingServer,
                replicationServer,
                videoAnalyticsServer,
                _generalServersList,
                _reservingServersList,
                _replicationServersList,
                _videoAnalyticsServersList,
                _disabledFeaturesDialogPresenter,
                isGeneralServerDefined,
                isReservingServerDefined,
                isReplicationServerDefined,
                isVideoAnalyticsServerDefined);

              items.Add(item);
            }
          }
          catch (Exception ex)
          {
            LoggerObj.Error(ex, "error while fill cameras table (multi server)");
          }

          return items;
        });
    }

    private void FillServersLists()
    {
      // Projected before the invoke; the combo-box collections themselves are created inside
      // InvokeIfRequired.
      var servers = _commonConfig.Servers
        .Select(server => new SecServerProvider(server))
        .ToList();

      Invoking.InvokeIfRequired(() =>
        {
          //Заполнение листов для комбо-боксов
          var serverComboboxItemsGetter = new ServerComboboxItemsGetter();

          _generalServersList =
            serverComboboxItemsGetter.GetMainServerComboboxItems(servers);
          _reservingServersList =
            serverComboboxItemsGetter.GetReservationServerComboboxItems(servers);
          _replicationServersList =
            serverComboboxItemsGetter.GetReplicationServerComboboxItems(servers);
          _videoAnalyticsServersList =
            serverComboboxItemsGetter.GetVideoAnalyticsServerComboboxItems(servers);
        });
    }

    private void UpdateServerComboboxItems(
      System.Collections.ObjectModel.ObservableCollection<SecServerComboboxItem> items,
      System.Collections.Generic.List<SecServer> servers)
    {
      foreach (var item in items)
      {
        Guid serverId = item.ServerId;

        // Matching is by Id; if several servers share an Id, the first one in the list is used.
        SecServer server = servers.FirstOrDefault(secServer => secServer.Id == serverId);
        if (server != null)
          item.Name = server.Name;
      }
    }

    #endregion
    #region redistributing cameras

    private async void RedistributeCameras(object o)
    {
      // Automatic distribution is refused when any server is a replication server. The user gets
      // an info message and the bindings stay as they are.
      if (
        _commonConfig.Servers.ToList()
          .Any(
            server =>
              server.IsReplicationServer))
      {
        string message = Strings.Configurator.ServersConfigEditor.AutoChannelsDistributionImp;
        _userInteractiveService.ShowInfo(message);
        return;
      }

      // The user must confirm before any binding is touched.
      if (_userInteractiveService.CanDistributeCamerasBetweenServersAutomatically())
      {
        await DistributeCamerasBetweenServersAsync();
      }
    }

    private async Task DistributeCamerasBetweenServersAsync()
    {
      System.Collections.Generic.List<string> errors;
      // A failed run has already detached the channels. The errors dialog offers only Cancel, and
      // cancelling it puts the saved bindings back through
      // OnAutoCamerasDistributionErrorsVmCancel.
      if (!_autoCamerasDistributionLogic.TryAutoDistributeCamerasBetweenServers(out errors))
      {
        _autoCamerasDistributionErrorsVm.Errors = errors;

        var presenterOptions = new WindowPresenterOptions(
          false,
          WindowBottomButtons.Cancel,
          WindowPresenterColorScheme.Default,
          getResultSync:true);

        _windowPresenter.ShowOkCancel(_autoCamerasDistributionErrorsVm, presenterOptions);
      }
      else
      {
        // The reserved-server pass is asked about separately, and the table is refilled whether or
        // not it runs.
        if (_userInteractiveService.CanDistributeCamerasBetweenReservedServersAutomatically())
        {
          await DistributeCamerasBetweenReservedServersAsync();
        }

        FillTableCameras();
      }
    }

    private async Task DistributeCamerasBetweenReservedServersAsync()
    {
      // The wait dialog is shown before the await and closed in finally, so it closes even when
      // the pass throws. The exception is logged and not rethrown, so the caller still refills the
      // table.
      _waitDialog.ShowAndRun(
        1,
        Strings.Configurator.Autodistribution.AutoDistributionWaitDialogMessage,
        true,
        string.Empty);

      try
      {
        await _autoCamerasDistributionLogic.DistributeCamerasBetweenReservedServersAsync();
      }
      catch (Exception e)
      {
        LoggerObj.Error(e, "Can't distribute cameras between reserved servers");
      }
      finally
      {
        _waitDialog.Close();
      }
    }

    #endregion

    /// <summary>
    /// Restores the bindings saved at the start of the failed run and reloads the table so its rows
    /// match them.
    /// </summary>
    private void OnAutoCamerasDistributionErrorsVmCancel()
    {
      _autoCamerasDistributionLogic.RestoreCamerasBindings();
      FillTableCameras();
    }

    #endregion
  }
}
