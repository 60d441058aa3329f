/// <summary>
/// Placeholder server info that reports no state: empty texts, no warning, every status check
/// false, port 8080 and authentication required. ServerStatusUpdater holds this object until its
/// first successful poll, so GetInfo never returns null before server data arrives.
/// </summary>
public class NullServerInfo :
  IInfo
{
  public string GetStateDescription()
  {
    return string.Empty;
  }

  public bool HasWarning()
  {
    return false;
  }

  public string GetStateText()
  {
    return string.Empty;
  }

  public int GetServerPort()
  {
    return 8080;
  }

  public bool IsAcceptingClients()
  {
    return false;
  }

  public bool IsLocalServer => false;

  public bool IsOffline()
  {
    return false;
  }

  public bool IsNotRunning()
  {
    return false;
  }

  public bool IsServerRemote => false;

  public bool IsOnline()
  {
    return false;
  }

  public string GetStatusDetails()
  {
    return string.Empty;
  }

  public string GetText() => GetStateText();

  public int ServerPort => GetServerPort();

  public bool IsRetriveInformationCompelte => false;

  public bool IsServerRunning => false;

  public bool IsLicenceInstalled => false;

  public bool NewServerMode => false;

  public bool RequiresAuthentication => true;

  public string ErrorCodeDescription => GetStatusDetails();

  public string StatusMessage => GetStateText();

  public string GetStatusDescription() => GetStateDescription();
}
