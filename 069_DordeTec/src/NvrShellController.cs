using Common.Windows.Util;
using System;
using System.Windows;
using System.Windows.Media;

/// <summary>
/// Switches the Winlogon shell between Explorer and the NVR process, and ends the app before
/// shutdown or reboot. Every public action is a no-op unless the controller is in NVR mode.
/// </summary>
public class NvrShellController : 
  IAuthRequester,
  IAuthResponder
{
  private const string ExplorerProcessName = "explorer";
  private readonly IInfoProvider _infoProvider;
  private readonly AppTerminator _appTerminator;
  private readonly Gardalor.Config.IAuthorizator _authorizator;
  private readonly ISystemControlService _systemControlService;
  private UserShell _currentShell;
  private readonly bool _isNvrMode;
  private UserShell CurrentShell
  {
    get => this._currentShell;
    set => this._currentShell = value;
  }

  public bool IsNvrMode => this._isNvrMode;

  public NvrShellController(
    bool isNvr,
    IInfoProvider standaloneInfoGetter,
    AppTerminator appTerminator,
    Gardalor.Config.IAuthorizator authorizator,
    ISystemControlService systemControlService)
  {
    this._isNvrMode = isNvr;
    this._infoProvider = standaloneInfoGetter;
    this._appTerminator = appTerminator;
    this._authorizator = authorizator;
    this._systemControlService = systemControlService;
    // Outside NVR mode the constructor changes nothing, and CurrentShell keeps its default value.
    if (!this.IsNvrMode)
      return;
    DeleteStandaloneScheduledTask();
    // Writes an empty marker file on every start in NVR mode, replacing any file already there.
    System.IO.File.WriteAllText(FilePaths.NvrModeMarkerFile, "");
    try
    {
      string winlogonShell = WindowsShellHelper.GetWinlogonShell().ToLower();
      string explorerName = ExplorerProcessName.ToLower();
      // The shell value is compared in lower case, so checks ignore case. A value containing
      // "explorer" counts as Alternate even if it names other programs too.
      if (winlogonShell.Contains(explorerName))
      {
        this.CurrentShell = UserShell.Alternate;
      }
      else
      {
        string nvrShellName = ProcessNames.NvrShellProcess.ToLower();
        if (winlogonShell.Contains(nvrShellName))
        {
          this.CurrentShell = UserShell.Login;
        }
        else
        {
          // For any other shell value, CurrentShell is left unchanged and a later switch follows
          // whatever state it holds.
          ErrorReporter.LogWarning(string.Format(
            "invalid winlogon shell {0} ", winlogonShell));
        }
      }
    }
    catch (Exception ex)
    {
      ErrorReporter.LogError(ex,
        "set windows shell for brirarel nvr");
    }
  }

  public bool IsDefaultShell
  {
    get
    {
      // Both Default and Alternate mean an Explorer-style shell.
      return this.CurrentShell == UserShell.Default ||
             this.CurrentShell == UserShell.Alternate;
    }
  }

  public bool IsBrirarelShell =>
    this.CurrentShell == UserShell.Login;

  public event IssueHandler ShutdownRequested;

  public event IssueHandler RebootRequested;

  private readonly Gardalor.IMcLogger _logger =
    ErrorReporter.GetLogger();

  public void RequestManualShutdown()
  {
    if (!this.IsNvrMode || !this.RequestAuthentication())
      return;
    // The after-exit action is registered before Terminate, so shutdown runs only once the app has
    // finished ending.
    this._appTerminator.SetAfterExitAction(
      new Action(this.ShutdownSystem));
    this._appTerminator.Terminate(0,
      "manually nvr shutdown");
  }

  public void RequestManualShellSwitchAndReboot()
  {
    if (!this.IsNvrMode || !this.RequestAuthentication())
      return;
    // Shell settings are written before the app ends. Most take effect only after the reboot that
    // follows.
    this.PrepareShellSwitch();
    this._appTerminator.SetAfterExitAction(
      new Action(this.RebootSystem));
    this._appTerminator.Terminate(0, "manually nvr switch shell and reboot");
  }

  public bool TryAuthorize(ServerConnection credentials)
  {
    Gardalor.Config.User user;
    try
    {
      user = this._authorizator.TryGetAuthenticatedUser(
        credentials.GetCredentials());
    }
    catch (Exception)
    {
      // A failed lookup is reported to the user as a check error, not thrown.
      Gardalor.GUI.GUIcommon.ShowInfo((Visual) null, Localization.Strings.Configurator.ConfigStorage.ErrorCheckUser);
      return false;
    }

    if (user == null)
    {
      Gardalor.GUI.GUIcommon.ShowInfo(Localization.Strings.Common.MsgWrongAuthentificate);
      return false;
    }

    if (user.IsBlocked)
    {
      Gardalor.GUI.GUIcommon.ShowInfo(Localization.Strings.ConfigStorage.Errors.UserBlocked);
      return false;
    }

    // The same CanShutdown right covers both shutdown and the shell-switch reboot.
    if (user.Group.CanShutdown)
      return true;
    this.ShowNoRightsMessage(true);
    return false;
  }

  private void ShowNoRightsMessage(bool reboot)
  {
    string info = !reboot
      ? Localization.Strings.DordeTec.StatusWindow.NvrUserHasNoRightsShutdown
      : Localization.Strings.DordeTec.StatusWindow.NvrUserHasNoRightsShutdownReboot;
    Gardalor.GUI.GUIcommon.ShowInfo(System.Windows.Application.Current.MainWindow, info);
  }

  private void PrepareShellSwitch() =>
    this.SwitchShell();

  private void SwitchShell()
  {
    // Each step has its own try block, so one failing step does not stop the ones after it.
    // Failures are only logged, and the reboot still happens.
    if (this.CurrentShell == UserShell.Alternate ||
        this.CurrentShell == UserShell.Default)
    {
      try
      {
        if (!WindowsShellHelper.TrySetWinlogonShell(
          WindowsShellHelper.GetBrirarelShellValue()))
          throw new Exception("Не удалось установить значение Windows Shell");
        ErrorReporter.LogInfo(string.Format(
          "Значение Shell установлено:{0}",
          WindowsShellHelper.GetBrirarelShellValue()));
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, string.Empty);
      }

      try
      {
        WindowsShellHelper.SetSecurityPolicies(true);
        ErrorReporter.LogInfo(string.Format(
          "Политики безопасности активированны:{0}",
          WindowsShellHelper.GetBrirarelShellValue()));
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, string.Empty);
      }

      try
      {
        WindowsShellHelper.SetFirewallDisabled(true);
        ErrorReporter.LogInfo(string.Format(
          "Деактивирую Firewall, изменения вступять в силу после перезагрузки:{0}",
          WindowsShellHelper.GetBrirarelShellValue()));
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, string.Empty);
      }

      try
      {
        WindowsShellHelper.AddToAutoRun();
        ErrorReporter.LogInfo(string.Format(
          "Ставлю Brirarel в AutoRun, изменения вступять в силу после перезагрузки:{0}",
          WindowsShellHelper.GetBrirarelShellValue()));
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, string.Empty);
      }
    }
    else
    {
      // Any shell state other than the three known ones leaves the system untouched.
      if (this.CurrentShell != UserShell.Login)
        return;
      try
      {
        if (!WindowsShellHelper.TrySetWinlogonShell(
          WindowsShellHelper.GetExplorerShellValue()))
          throw new Exception("Не удалось установить значение Windows Shell");
        ErrorReporter.LogInfo(string.Format(
          "Значение Shell установлено:{0}",
          WindowsShellHelper.GetExplorerShellValue()));
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, string.Empty);
      }

      try
      {
        WindowsShellHelper.SetSecurityPolicies(false);
        ErrorReporter.LogInfo(string.Format(
          "Политики безопасности деактивированы:{0}",
          WindowsShellHelper.GetExplorerShellValue()));
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, string.Empty);
      }

      try
      {
        WindowsShellHelper.SetFirewallDisabled(true);
        ErrorReporter.LogInfo(string.Format(
          "Деактивирую Firewall, изменения вступять в силу после перезагрузки:{0}",
          WindowsShellHelper.GetExplorerShellValue()));
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, string.Empty);
      }

      try
      {
        WindowsShellHelper.AddToAutoRun();
        ErrorReporter.LogInfo(string.Format(
          "Ставлю Brirarel в AutoRun, изменения вступять в силу после перезагрузки:{0}",
          WindowsShellHelper.GetExplorerShellValue()));
      }
      catch (Exception ex)
      {
        ErrorReporter.LogError(ex, string.Empty);
      }
    }
  }

  private static void DeleteStandaloneScheduledTask()
  {
    try
    {
      // Version 6.2.9200 is the build of Windows 8. Older systems skip the task deletion.
      if (!(Environment.OSVersion.Version >= new Version(6, 2, 9200, 0)))
        return;
      string args = string.Empty;
      args = Environment.Is64BitOperatingSystem
        ? "/Delete /TN BrirarelStandalone64 /F"
        : "/Delete /TN BrirarelStandalone32 /F";
      // Runs schtasks silently; the last argument is 60000 milliseconds, or 60 seconds.
      Gardalor.Util.ProcessHelper.LaunchProgrammSilently("schtasks", args, false, 60000);
    }
    catch (Exception ex)
    {
      ErrorReporter.LogError(ex, "NVR delete sch task");
    }
  }

  private bool RequestAuthentication()
  {
    IInfo systemInfo = this._infoProvider.GetInfo();
    // When the server needs no authentication, shutdown and reboot go ahead without asking for
    // credentials.
    if (!systemInfo.RequiresAuthentication)
      return true;
    // The credentials start out empty for the local server on its configured port; the dialog
    // fills them in.
    ServerConnection credentials = new ServerConnection()
    {
      Address = "127.0.0.1",
      Port = systemInfo.ServerPort
    };
    credentials.GetCredentials().UserName = string.Empty;
    credentials.GetCredentials().Password = string.Empty;
    ServerConnection result = credentials;
    IAuthenticationService authenticationService =
      Gardalor.GUI.Authentication.AuthenticationServiceFactory.Create();
    AuthenticationRequest backgroundContent =
      new AuthenticationRequest(Localization.Strings.Configurator.ConfigStorage.ClosingNvr, result.GetConnectionInfo());
    return authenticationService.Authenticate(this,
      this, backgroundContent, out result);
  }

  private void ShutdownSystem()
  {
    this._logger.LogInfo("nvr turn off");
    this._systemControlService.Shutdown();
  }

  private void RebootSystem()
  {
    this._logger.LogInfo("nvr reboot");
    this._systemControlService.Reboot();
  }
}
