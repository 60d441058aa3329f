/*
 * Wraps one configured server record as a row view model, or, through the parameterless
 * constructor, a header row with no record. The row exposes the server's name, address, operating
 * system, time zone and connection, storage and issue state, and builds four context-menu items.
 * Unbind needs an initialized server that is not main. Make-main needs a Connect storage status
 * and is blocked if disabled at construction. Configure needs a Connect or ArchiveFilesCorrupted
 * status. Unbind, make-main and configure clicks are re-raised as ContextMenuActionExecuted with
 * this item attached, while rename only sets IsInEditMode; name edits are written back into the
 * record and raised as NameChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Gardalor.Config;
using static Gardalor.PlatformDependent.PlatformInfo;
using Gardalor.SelfDiagnostics;
using GUISDK;
using GUISDK.Helpers;
using TimeZoneConverter;
using Localization.Strings.GUI.Tracker;
using Localization.Strings.Configurator;

namespace Configurator.TabServers.ListServers
{
  using ConfigStorage = Localization.Strings.Configurator.ConfigStorage;

  internal class ServerItemVm : BaseViewModel
  {
    #region Events

    /// <summary>
    /// Raised by the Name setter after the new value has been copied into SecServer; it does not
    /// fire when the new name equals the current one.
    /// </summary>
    public event Action<string> NameChanged;

    /// <summary>
    /// Raised for the unbind, make-main and configure items, carrying the menu action together with
    /// this item so a listener can tell which row was clicked.
    /// </summary>
    public event Action<ServerConfigureAction> ContextMenuActionExecuted;

    #endregion

    /// <summary>
    /// isMakeServerMainActionDisabled keeps the make-main item disabled whatever storage status
    /// arrives later. A null secServer leaves Name, Address and TimeZone unset and the operating
    /// system Unknown.
    /// </summary>
    public ServerItemVm(SecServer secServer, bool isMakeServerMainActionDisabled)
    {
      _isMakeServerMainActionDisabled = isMakeServerMainActionDisabled;

      SecServer = secServer;
      if (secServer == null)
      {
        OperatingSystem = PlatformOperatingSystem.Unknown;
      }
      else
      {
        Address = $"{secServer.Ip} : {secServer.Port}";
        Name = secServer.Name;
        OperatingSystem = secServer.PlatformInformation.OperatingSystem;
        string timeZoneId = secServer.TimeZoneId;
        if (!String.IsNullOrWhiteSpace(timeZoneId))
        {
          // TZConvert.TryGetTimeZoneInfo accepts both Windows and IANA ids; an id the system
          // cannot resolve goes to _FailFast.
          if (!TimeZoneConverter.TZConvert.TryGetTimeZoneInfo(timeZoneId, out var timeZoneInfo))
          {
            $"The system does not have time zone with id ={secServer.TimeZoneId}. {{89C4C689-5F27-4D0F-B194-A962AA2F068B}}"
              ._FailFast();
          }
          // Stored through NotifyPropertySet rather than the TimeZone setter, so loading does not
          // convert the zone back to IANA and rewrite SecServer.TimeZoneId.
          NotifyPropertySet(() => TimeZone, timeZoneInfo);
        }
      }

      // Both statuses start as Disconnect until SetServerState reports real ones. The menu fields
      // are still null here, so the ServerOnOffStatus setter checks _goToArchiveItem for null, and
      // the ServerStorageStatus setter only reaches its item for Connect.
      ServerOnOffStatus = ServerOnOffStatus.Disconnect;
      ServerStorageStatus = ServerStorageStatus.Disconnect;

      ContextMenuItems = new ObservableCollection<ContextMenuItem>();

      // Unbind starts disabled and is switched on only by IsInitialized.
      _deleteServerItem = ContextMenuItem.CreateContextMenuItem(ConfigStorage.ButtonUnbindServer, ContextMenuAction.ItemSelectedAndWarningActionExecuted);
      _deleteServerItem.IsEnabled = false;
      _deleteServerItem.ActionExecuted += OnActionExecuted;
      ContextMenuItems.Add(_deleteServerItem);

      // Make-main starts disabled and is switched on when ServerStorageStatus becomes Connect.
      _makeServerMainItem =
        ContextMenuItem.CreateContextMenuItem(ConfigStorage.MainCurrentMainButton,
          ContextMenuAction.ItemSelectedAndActionExecuted);
      _makeServerMainItem.IsEnabled = false;
      _makeServerMainItem.ActionExecuted += OnActionExecuted;
      ContextMenuItems.Add(_makeServerMainItem);

      // Rename stays enabled and is handled locally by RenameExecute instead of being forwarded to
      // the list.
      var changeServerNameItem = ContextMenuItem.CreateContextMenuItem(BindingUtils.Rename,
        ContextMenuAction.ItemSelectedAndEditTextActionExecuted);
      changeServerNameItem.ActionExecuted += RenameExecute;
      ContextMenuItems.Add(changeServerNameItem);

      _goToArchiveItem = ContextMenuItem.CreateContextMenuItem(ConfigStorage.ConfigureSelectedServer,
        ContextMenuAction.ItemSelectedAndCustomActionExecuted);
      // Evaluates to false here because the status was just set to Disconnect; later changes come
      // from the ServerOnOffStatus setter.
      _goToArchiveItem.IsEnabled = (ServerOnOffStatus == ServerOnOffStatus.Connect ||
                                    ServerOnOffStatus == ServerOnOffStatus.ArchiveFilesCorrupted);
      _goToArchiveItem.ActionExecuted += OnActionExecuted;
      ContextMenuItems.Add(_goToArchiveItem);
    }

    /// <summary>
    /// ServersListVm also passes a new instance of this header item to SelectedServerChanged when
    /// all servers are chosen, so listeners get an item whose SecServer is null.
    /// </summary>
    public ServerItemVm()
      : this(null, false)
    {
      IsHeader = true;
    }

    public ObservableCollection<ContextMenuItem> ContextMenuItems { get; }

    public string Name
    {
      get { return NotifyPropertyGet(() => Name); }
      set
      {
        // An unchanged value returns early, so neither SecServer nor NameChanged sees a no-op
        // edit.
        if (Name == value)
        {
          return;
        }

        NotifyPropertySet(() => Name, value);
        if (SecServer != null)
        {
          SecServer.Name = value;
        }

        NameChanged?.Invoke(value);
      }
    }

    public bool IsMainServer
    {
      get { return NotifyPropertyGet(() => IsMainServer); }
      set
      {
        NotifyPropertySet(() => IsMainServer, value);
        // Becoming main disables unbinding, but becoming non-main does not enable it again; only
        // IsInitialized does that.
        if (value)
        {
          _deleteServerItem.IsEnabled = false;
        }
      }
    }

    public bool IsHeader
    {
      get { return NotifyPropertyGet(() => IsHeader); }
      set { NotifyPropertySet(() => IsHeader, value); }
    }

    public bool IsInEditMode
    {
      get { return NotifyPropertyGet(() => IsInEditMode); }
      set { NotifyPropertySet(() => IsInEditMode, value); }
    }

    public bool IsUpdating
    {
      get { return NotifyPropertyGet(() => IsUpdating); }
      set
      {
        // True is accepted only the first time; false is always accepted. Example: setting true,
        // false, true leaves the value false.
        if (value && _firstUpdateWasDone)
        {
          return;
        }

        NotifyPropertySet(() => IsUpdating, value);
        if (value)
        {
          _firstUpdateWasDone = true;
        }
      }
    }

    public bool IsInitialized
    {
      get { return NotifyPropertyGet(() => IsInitialized); }
      set
      {
        NotifyPropertySet(() => IsInitialized, value);
        // Unbind availability is recomputed from IsMainServer, so IsMainServer has to be set
        // before this, as OnStorageIdWasChanged does.
        if (value && !IsMainServer)
        {
          _deleteServerItem.IsEnabled = true;
        }
        else
        {
          _deleteServerItem.IsEnabled = false;
        }
      }
    }

    public bool AnyIssues
    {
      get { return NotifyPropertyGet(() => AnyIssues); }
      private set { NotifyPropertySet(() => AnyIssues, value); }
    }

    public string Address
    {
      get { return NotifyPropertyGet(() => Address); }
      private set { NotifyPropertySet(() => Address, value); }
    }

    public PlatformOperatingSystem OperatingSystem
    {
      get { return NotifyPropertyGet(() => OperatingSystem); }
      private set { NotifyPropertySet(() => OperatingSystem, value); }
    }

    public SecServer SecServer { get; }

    public ServerOnOffStatus ServerOnOffStatus
    {
      get
      {
        return NotifyPropertyGet(() => ServerOnOffStatus);
      }
      private set
      {
        NotifyPropertySet(() => ServerOnOffStatus, value);
        if (_goToArchiveItem != null)
        {
          _goToArchiveItem.IsEnabled = (value == ServerOnOffStatus.Connect ||
                                        value == ServerOnOffStatus.ArchiveFilesCorrupted);
        }
      }
    }

    public ServerStorageStatus ServerStorageStatus
    {
      get
      {
        return NotifyPropertyGet(() => ServerStorageStatus);
      }
      private set
      {
        NotifyPropertySet(() => ServerStorageStatus, value);
        // This only ever enables the item; a later non-Connect status leaves make-main enabled.
        if (value == ServerStorageStatus.Connect && !_isMakeServerMainActionDisabled)
        {
          _makeServerMainItem.IsEnabled = true;
        }
      }
    }

    public TimeZoneInfo TimeZone
    {
      get { return NotifyPropertyGet(() => TimeZone); }
      set
      {
        NotifyPropertySet(() => TimeZone, value);
        if (SecServer == null)
        {
          return;
        }
        // Null clears the stored id. Otherwise the zone's Windows id is converted to IANA before
        // it is stored, and a failed conversion is logged and also clears the id.
        if (value == null)
        {
          SecServer.TimeZoneId = null;
          return;
        }
        try
        {
          var ianaZoneId = TZConvert.WindowsToIana(value.Id);
          SecServer.TimeZoneId = ianaZoneId;
        }
        catch (Exception e)
        {
          e._LogError("It is not possible to convert the time zone identifier from Windows to IANA. {C3364532-51EA-4718-89B1-85413BD5835A}");
          SecServer.TimeZoneId = null;
        }
      }
    }

    public void SetServerState(FullServerState fullServerState)
    {
      ServerOnOffStatus = fullServerState.ServerOnOffStatus;
      ServerStorageStatus = fullServerState.ServerStorageStatus;
      AnyIssues = GetIssuesStatus(fullServerState.Issues);
    }

    private bool GetIssuesStatus(System.Collections.Generic.List<SelfDiagnosticsIssue> issues)
    {
      if (issues == null)
      {
        return false;
      }

      // True when at least one issue is not in TherapyCompleted status; an empty list gives false,
      // the same as null.
      if (!issues.Any(t => t.SelfDiagnosticsIssueStatus != SelfDiagnosticsIssueStatus.TherapyCompleted))
      {
        return false;
      }
      return true;
    }

    private void RenameExecute(ContextMenuAction contextMenuAction)
    {
      IsInEditMode = true;
    }

    private void OnActionExecuted(ContextMenuAction contextMenuAction)
    {
      var serverConfigureAction = new ServerConfigureAction(contextMenuAction, this);
      ContextMenuActionExecuted?.Invoke(serverConfigureAction);
    }

    private readonly ContextMenuItem _deleteServerItem;
    private readonly ContextMenuItem _makeServerMainItem;
    private readonly ContextMenuItem _goToArchiveItem;
    /// <summary>
    /// Set by the first true value of IsUpdating and never reset.
    /// </summary>
    private bool _firstUpdateWasDone;
    private readonly bool _isMakeServerMainActionDisabled;
  }
}
