/*
 * Adapts a server status snapshot, which may be null, to IInfo. A null snapshot or Undefined state
 * gives neutral answers: empty texts, false checks and port 8080. The derived properties combine
 * the state checks below, so the meaning of a state depends on which of them it satisfies.
 */
using Gardalor;
using Gardalor.ClientServer;
using GUISDK.Helpers;

public class ServerInfoView : IInfo
{
  private readonly ServerInfo _serverInfo;

  public ServerInfoView(ServerInfo serverInfo)
  {
    _serverInfo = serverInfo;
  }

  public string GetStateDescription()
  {
    return _serverInfo == null || _serverInfo.ServerState == ServerStates.Undefined
      ? string.Empty
      : _serverInfo.ServerState.GetLocalizedDescription();
  }

  public bool HasWarning()
  {
    return ServerStateFormatter.HasWarning(_serverInfo);
  }

  public string GetStateText()
  {
    return _serverInfo == null || _serverInfo.ServerState == ServerStates.Undefined
      ? string.Empty
      : _serverInfo.ServerState.GetLocalizedDescription();
  }

  public int GetServerPort()
  {
    ServerInfo server = _serverInfo;
    // Falls back to 8080 when there is no snapshot, the same port NullServerInfo reports.
    return server?.ServerPort ?? 8080;
  }

  public bool IsAcceptingClients()
  {
    ServerInfo server = _serverInfo;
    return server != null && server.ServerState == ServerStates.AcceptingClients;
  }

  public bool IsOffline()
  {
    ServerInfo server = _serverInfo;
    return server != null && server.ServerState == ServerStates.Offline;
  }

  public bool IsNotRunning()
  {
    ServerInfo server = _serverInfo;
    if (server == null)
      return false;
    ServerStates serverState = server.ServerState;
    // Offline, Stopped and ErrorStarting count as not running; a null snapshot also returns false
    // here.
    return serverState == ServerStates.Offline ||
           serverState == ServerStates.Stopped ||
           serverState == ServerStates.ErrorStarting;
  }

  public bool IsOnline()
  {
    ServerInfo server = _serverInfo;
    // True for every state except Offline, including Stopped and ErrorStarting.
    return server != null && server.ServerState != ServerStates.Offline;
  }

  public string GetStatusDetails()
  {
    return ServerStateFormatter.FormatDetails(_serverInfo);
  }

  public string GetText() => GetStateText();

  public int ServerPort => GetServerPort();

  public bool IsRetriveInformationCompelte => _serverInfo != null;

  /// <summary>
  /// With Stopped, IsOnline is true and IsNotRunning is true, so this is false. With
  /// AcceptingClients, it is true. With Offline or null, it is false.
  /// </summary>
  public bool IsServerRunning => IsOnline() && !IsNotRunning();

  public bool IsLicenceInstalled => _serverInfo != null && _serverInfo.IsNvrLicenseValidExtendedCheck();

  /// <summary>
  /// IsServerRunning is true only with a snapshot present, so ConfigName is read only when
  /// _serverInfo is non-null. A running server with no config name counts as new.
  /// </summary>
  public bool NewServerMode => IsServerRunning && string.IsNullOrEmpty(_serverInfo.ConfigName);

  /// <summary>
  /// A new, unconfigured running server needs no authentication. In every other case, including no
  /// snapshot, authentication is required.
  /// </summary>
  public bool RequiresAuthentication => !NewServerMode;

  public string ErrorCodeDescription => GetStatusDetails();

  public string StatusMessage => GetStateText();

  public string GetStatusDescription() => GetStateDescription();
}
