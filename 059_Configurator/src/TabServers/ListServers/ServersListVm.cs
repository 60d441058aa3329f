/*
 * Builds the server list from the configuration, with one ServerItemVm per configured server, and
 * relays the items' name edits and context-menu actions outward. Selection is held in
 * SelectedServer and IsAllServersActive, each of which clears the other, and the search component
 * can also set the selection. OnStorageIdWasChanged, OnServerUpdatingStatusChanged and
 * OnFullServerStateChanged push outside state into the matching items. Unbind and make-main go
 * through ServersOperationHelper. Attaching a server is allowed while the license limit is not
 * reached, and first tries to fix the storage server's local address.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.Helpers;
using Gardalor.Network;
using Gardalor.SelfDiagnostics;
using Common;
using Configurator.Common;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization.Strings.Configurator;
using Localization.Strings.GUI;

namespace Configurator.TabServers.ListServers
{
  using ConfigStorage = Localization.Strings.Configurator.ConfigStorage;
  using ServerSettingsEditor = Localization.Strings.Configurator.ServerSettingsEditor;
  using ChannelCheckTree = Localization.Strings.GUI.ChannelCheckTree;

  internal class ServersListVm : BaseViewModel
  {
    /// <summary>
    /// Raised with the selected item, or with a new header item when all servers are chosen.
    /// </summary>
    public event Action<ServerItemVm> SelectedServerChanged;

    public event Action<ServerItemVm> EditingStarted;

    /// <summary>
    /// Raised only when the updated server is the currently selected one.
    /// </summary>
    public event Action ServerStateChanged;

    public event Action<string> NameChanged;

    /// <summary>
    /// isFakeConnect suppresses the background license check in OnStorageIdWasChanged.
    /// </summary>
    public ServersListVm(
      CommonConfig config,
      ConfiguratorServerInfo configuratorServerInfo,
      IUserInteractiveService userInteractiveService,
      IWaitDialog waitDialog,
      IServerOperationsExecutor serverOperationsExecutor,
      IAdvancedConfigProvider configProvider,
      IConfiguratorSwitch configuratorSwitch,
      AuthHistoryController authHistoryController,
      IAuthenticationService authenticationService,
      IWindowPresenter windowPresenter,
      bool isFakeConnect)
    {
      _isFakeConnect = isFakeConnect;
      _config = config;
      _configuratorServerInfo = configuratorServerInfo;
      _userInteractiveService = userInteractiveService;
      _waitDialog = waitDialog;
      _serverOperationsExecutor = serverOperationsExecutor;
      _configProvider = configProvider;
      _configuratorSwitch = configuratorSwitch;
      _authHistoryController = authHistoryController;
      _authenticationService = authenticationService;
      _windowPresenter = windowPresenter;

      Servers = new ObservableCollection<ServerItemVm>();
      SearchVm = new SearchVm { DefaultText = ChannelCheckTree.SearchOnNameAndIp };

      // Stays null until CheckLicenseParameters decides. AttachSystemCommand itself is not tied to
      // this value here.
      AttachSystemCommandIsEnabled = null;

      AttachSystemCommand = new RelayCommand(AttachSystem);
      ShowServersInfoCommand = new RelayCommand(ShowServersInfo);

      IsStorageNotAvailable = false;
      // The current user is found from the connection credentials. A junior admin gets items whose
      // make-main action stays disabled. The lookup does not depend on the server, so every item
      // gets the same flag.
      foreach (var server in _config.Servers)
      {
        var authInfo = _configuratorServerInfo.Credentials.AuthInfo;
        var currentUser = config.FindUserByAuthInfo(authInfo);
        bool isSupport = currentUser.Group.IsJuniorAdmin;
        var serverItemVm = new ServerItemVm(server, isSupport);
        serverItemVm.NameChanged += NotifyServerNameChanged;
        serverItemVm.ContextMenuActionExecuted += OnContextMenuActionExecuted;
        Servers.Add(serverItemVm);
      }

      // Created after the list is filled; choosing a search result sets SelectedServer.
      _serversSearcher = new ServersSearcher(Servers, SearchVm);
      _serversSearcher.SearchItemSelected += SelectSearchedItem;
    }

    public ObservableCollection<ServerItemVm> Servers
    {
      get { return NotifyPropertyGet(() => Servers); }
      private set { NotifyPropertySet(() => Servers, value); }
    }

    public ServerItemVm SelectedServer
    {
      get { return NotifyPropertyGet(() => SelectedServer); }
      set
      {
        // Setting null raises nothing. Setting an item notifies listeners and then clears
        // IsAllServersActive, whose setter does nothing more for false.
        NotifyPropertySet(() => SelectedServer, value);

        if (SelectedServer != null)
        {
          SelectedServerChanged?.Invoke(SelectedServer);
        }
        
        if (value != null)
        {
          IsAllServersActive = false;
        }
      }
    }

    public SearchVm SearchVm { get; }

    public ICommand ShowServersInfoCommand
    {
      get { return NotifyPropertyGet(() => ShowServersInfoCommand); }
      private set { NotifyPropertySet(() => ShowServersInfoCommand, value); }
    }

    public ICommand AttachSystemCommand
    {
      get { return NotifyPropertyGet(() => AttachSystemCommand); }
      private set { NotifyPropertySet(() => AttachSystemCommand, value); }
    }

    public bool? AttachSystemCommandIsEnabled
    {
      get { return NotifyPropertyGet(() => AttachSystemCommandIsEnabled); }
      private set { NotifyPropertySet(() => AttachSystemCommandIsEnabled, value); }
    }

    public bool IsAllServersActive
    {
      get { return NotifyPropertyGet(() => IsAllServersActive); }
      set
      {
        NotifyPropertySet(() => IsAllServersActive, value);

        // Clearing SelectedServer to null raises nothing, so listeners only see the new header
        // item, whose SecServer is null.
        if (value)
        {
          SelectedServer = null;
          var selectedServerVm = new ServerItemVm();

          SelectedServerChanged?.Invoke(selectedServerVm);
        }
      }
    }

    public bool IsStorageNotAvailable
    {
      get { return NotifyPropertyGet(() => IsStorageNotAvailable); }
      set
      {
        if (IsStorageNotAvailable == value)
        {
          return;
        }
        NotifyPropertySet(() => IsStorageNotAvailable, value);

      }
    }

    /// <summary>
    /// Header items are skipped because they have no SecServer. IsMainServer is set before
    /// IsInitialized, so the unbind item ends up enabled only on servers other than the storage
    /// server.
    /// </summary>
    public void OnStorageIdWasChanged(Guid storageId)
    {
      foreach (var server in Servers)
      {
        if (server.IsHeader)
        {
          continue;
        }
        var isStorage = server.SecServer.Id == storageId;
        
        server.IsUpdating = false;
        server.IsMainServer = isStorage;
        server.IsInitialized = true;
      }

      
      // Runs on a thread-pool thread, so AttachSystemCommandIsEnabled is set from there.
      if (!_isFakeConnect)
      {
        Task.Run(() =>
        {
          CheckLicenseParameters();
        });
      }
    }

    /// <summary>
    /// The limit comes from the license of the server this configurator is connected to. Example:
    /// MaxServers 4 with 3 servers configured enables attaching, and 4 configured disables it; an
    /// unknown connected server id also disables it.
    /// </summary>
    public void CheckLicenseParameters()
    {
      var server = _config.Servers.FirstOrDefault(a => a.Id == _configuratorServerInfo.ServerId);

      if (server == null)
      {
        AttachSystemCommandIsEnabled = false;
        return;
      }

      int maxServer = server.LicParams.MaxServers;
      var currentServersCount = _config.ServersCount;

      AttachSystemCommandIsEnabled = currentServersCount < maxServer;
    }

    public void OnServerUpdatingStatusChanged(Guid serverId, bool isUpdating)
    {
      // Header items are skipped because their SecServer is null; unknown ids are ignored.
      var server = Servers.FirstOrDefault(s => !s.IsHeader && s.SecServer.Id == serverId);
      if (server != null)
      {
        server.IsUpdating = isUpdating;
      }
    }

    public void OnFullServerStateChanged(Guid serverId, FullServerState fullServerState)
    {
      try
      {
        var serverItemVm = Servers.FirstOrDefault(s => s.SecServer.Id == serverId);
        serverItemVm?.SetServerState(fullServerState);
        // An unknown id leaves serverItemVm null, so the comparison is false and nothing is
        // raised. Any exception is logged and not rethrown.
        if (SelectedServer != null && SelectedServer.SecServer.Id == (serverItemVm?.SecServer.Id))
        {
          ServerStateChanged?.Invoke();
        }
      }
      catch (Exception error)
      {
        error._LogError("error happens while trying update full server state");
      }
    }

    private void NotifyServerNameChanged(string value)
    {
      NameChanged?.Invoke(value);
    }

    private void SelectSearchedItem(ServerItemVm serverItemVm)
    {
      SelectedServer = serverItemVm;
    }

    /// <summary>
    /// Unbind and make-main act on SelectedServer, not on the item carried by the action. They are
    /// passed to ServersOperationHelper with its id, the dialogs and the configurator switch.
    /// Configure hands the clicked item to EditingStarted.
    /// </summary>
    private async void OnContextMenuActionExecuted(ServerConfigureAction serverConfigureAction)
    {
      switch (serverConfigureAction.ContextMenuAction)
      {
        case ContextMenuAction.ItemSelectedAndWarningActionExecuted:
          await ServersOperationHelper.DoActionAndRestartConfiguratorAfterSuccessAsync(DetachSelectedServer,
            SelectedServer.SecServer.Id, _userInteractiveService, _waitDialog, _configuratorServerInfo, _configuratorSwitch);
          break;
        case ContextMenuAction.ItemSelectedAndActionExecuted:
          await ServersOperationHelper.DoActionAndRestartConfiguratorAfterSuccessAsync(MakeSelectedServerMain,
            SelectedServer.SecServer.Id, _userInteractiveService, _waitDialog, _configuratorServerInfo, _configuratorSwitch);
          break;
        case ContextMenuAction.ItemSelectedAndCustomActionExecuted:
          EditingStarted?.Invoke(serverConfigureAction.ServerItemVm);
          break;
      }
    }

    private async void AttachSystem(object o)
    {
      // Without a main item, which means before OnStorageIdWasChanged has run, attaching does
      // nothing.
      var mainServer = Servers.FirstOrDefault(server => server.IsMainServer);
      if (mainServer == null)
      {
        return;
      }
      _waitDialog.Show(true);
      // The address fix runs off the UI thread while the wait dialog is shown. On failure an info
      // message naming the main server is shown and binding is skipped.
      var isFixed = await TryFixStorageLocalAddressIfNeedAsync();
      _waitDialog.Close();
      
      if (!isFixed)
      {
        var msg = String.Format(ConfigStorage.ErrorNeedChangeIpFirst, mainServer.Name);
        _userInteractiveService.ShowInfo(msg);
        return;
      }
      _serverOperationsExecutor.BindSystem(_configProvider, _configuratorServerInfo, _config, _authHistoryController,
        _authenticationService, _userInteractiveService, _waitDialog, _configuratorSwitch);
    }

    /// <summary>
    /// Открепление сервера от конфигурации.
    /// </summary>
    private void DetachSelectedServer()
    {
      if (SelectedServer == null)
      {
        return;
      }

      var isConfigChanged = false;

      // Face analytics is checked only for this edition. A channel has face analysis disabled in
      // _config if the configuration would no longer hold either on the detached server or on the
      // remaining ones, and isConfigChanged records that a save is needed.
      if (SelectedServer.SecServer.LicParams.ProductEdition == ProductEditions.ProfessionalWithFaceDetector)
      {
        var isConfigApplicableOnDetachedServer =
          _config.IsConfigApplicableOnDetachedServer(SelectedServer.SecServer);

        if (!isConfigApplicableOnDetachedServer)
        {
          var channelIds = _config.GetChannelsWithFaceOnDetachedServer(SelectedServer.SecServer);

          foreach (var channelId in channelIds)
          {
            AnalyticDisabler.DisableFaceAnalysts(_config, channelId);
            isConfigChanged = true;
          }
        }

        var isConfigApplicableWithoutDetachedServer =
          _config.IsConfigApplicableWithoutDetachedServer(SelectedServer.SecServer);

        if (!isConfigApplicableWithoutDetachedServer)
        {
          var channelIds = _config.GetChannelsWithFaceWithoutOneServer(SelectedServer.SecServer);

          foreach (var channelId in channelIds)
          {
            AnalyticDisabler.DisableFaceAnalysts(_config, channelId);
            isConfigChanged = true;
          }
        }
      }

      // The wait dialog is told to expect three long-operation steps for the detach.
      _waitDialog.PrepareForLongOperations(3, MultiServersOperationsStrings.DetachingServer + SelectedServer.Name);
      _waitDialog.StartLongOperation(ServersTab.CheckIntegrityBeforeDetach);

      #region проверки

      var secServerToCheckOptions = SelectedServer.SecServer;

      var networkProtocol = _configuratorServerInfo.Credentials.NetworkProtocol;

      var configurationUrls = secServerToCheckOptions.GetServerUrls(networkProtocol);

      // This provider targets the detached server's own URLs with the current protocol and
      // credentials, and is handed to the bindings check.
      var advancedConfigProviderOfDetachedServer = new AdvancedConfigProvider(configurationUrls,
                                                                              _configuratorServerInfo.Credentials.AuthInfo);

      //проверка что открепление сервера не вызовет нарушения целостности конфигурации.
      ServersOperationHelper.CheckNetworkLicense(_userInteractiveService, secServerToCheckOptions);
      ServersOperationHelper.CheckChannelsBindingsAndSaveConfigIfNeed(secServerToCheckOptions, _configProvider, _config,
        _configuratorServerInfo, advancedConfigProviderOfDetachedServer, _userInteractiveService);
      ServersOperationHelper.CheckChannelBindings(_config, _userInteractiveService, secServerToCheckOptions);
      #endregion
      // Face-analytics changes are saved after the checks and before the detach request.
      if (isConfigChanged)
      {
        _configProvider.SaveConfig(_config);
      }
      _configProvider.DetachServer(secServerToCheckOptions.Id, _waitDialog);
    }

    private void MakeSelectedServerMain()
    {
      if (SelectedServer == null)
      {
        return;
      }
      var secServer = SelectedServer.SecServer;
      // .Result blocks until the state is known. A missing or unavailable server throws with a
      // localized message before the wait dialog is prepared.
      var serverState = ServersOperationHelper.GetActualServerStateAsync(secServer.Id, _configProvider, _config).Result;
      if (serverState == ServerState.NotExist)
      {
        throw new Exception(Localization.Strings.ConfigStorage.Errors.ServerMissingInConfigurationError);
      }
      if (serverState == ServerState.Unavailable)
      {
        throw new Exception(ServerSettingsEditor.ServerUnavailable);
      }
      // The wait dialog is told to expect eleven long-operation steps for the relocation.
      _waitDialog.PrepareForLongOperations(11, MultiServersOperationsStrings.RelocatingStorageServer(SelectedServer.Name));
      _configProvider.MakeServerMain(secServer.Id, _config, _waitDialog, _userInteractiveService, _serverOperationsExecutor);
    }

    private async Task<bool> TryFixStorageLocalAddressIfNeedAsync()
    {
      // Task.Run keeps the provider call off the calling thread while the wait dialog is shown.
      return await Task.Run(() => _configProvider.TryFixStorageLocalAddressIfNeedAsync(_config));
    }

    private void ShowServersInfo(object obj)
    {
      // The state window is built from the whole configuration and shown with an OK button only.
      var checkServersStatesVm = new CheckServersStatesVm(CheckServersStatesForm.WindowTitle, _config);
      var options = new WindowPresenterOptions(false, WindowBottomButtons.Ok, WindowPresenterColorScheme.Default, true);
      _windowPresenter.ShowOkCancel(checkServersStatesVm, options);
    }
    private readonly CommonConfig _config;
    private readonly bool _isFakeConnect;
    private readonly ConfiguratorServerInfo _configuratorServerInfo;
    private readonly IUserInteractiveService _userInteractiveService;
    private readonly IWaitDialog _waitDialog;
    private readonly IServerOperationsExecutor _serverOperationsExecutor;
    private readonly IAdvancedConfigProvider _configProvider;
    private readonly IConfiguratorSwitch _configuratorSwitch;
    private readonly AuthHistoryController _authHistoryController;
    private readonly IAuthenticationService _authenticationService;
    private readonly IWindowPresenter _windowPresenter;
    private readonly ServersSearcher _serversSearcher;
  }
}
