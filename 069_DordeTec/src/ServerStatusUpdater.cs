/*
 * Polls server status once per second on the plugin dispatcher and raises InfoChanged after each
 * poll. It starts with a NullServerInfo and replaces it with a fresh ServerInfoView whenever a
 * poll runs. The timer is created in the constructor but does not run until StartUpdates.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;

public class ServerStatusUpdater : IInfoProvider
{
  private readonly IServerInfoGetter _serverInfoGetter;
  private readonly ServerStatusTimer _timer;
  private IInfo _info;

  public event InfoReceivedHandler InfoChanged;

  public IInfo GetInfo()
  {
    return _info;
  }

  public void StopUpdates()
  {
    _timer.Stop();
  }

  public void StartUpdates()
  {
    _timer.Start();
  }

  public ServerStatusUpdater(
    ITimerFactory serverTimerFactory,
    IServerInfoGetter serverInfoGetter)
  {
    if (serverTimerFactory == null)
      throw new ArgumentNullException(nameof (serverTimerFactory));
    if (serverInfoGetter == null)
      throw new ArgumentNullException(nameof (serverInfoGetter));
    _serverInfoGetter = serverInfoGetter;
    _info = new NullServerInfo();
    _timer = serverTimerFactory.CreateTimer(TimeSpan.FromSeconds(1.0), SDKCommon.DefaultPluginDispatcherPriority,
      OnTimerTick, PluginDispatcher.GetDispatcher());
  }

  private void OnTimerTick(object sender, EventArgs e)
  {
    try
    {
      // While the server is not visible, the tick does nothing: _info keeps its last value and no
      // event is raised.
      if (!ServerVisibilityChecker.IsServerVisible())
        return;
      ServerInfo serverInfo = _serverInfoGetter.GetServerInfo();
      _info = new ServerInfoView(serverInfo);
      Gardalor.GUI.GUIcommon.BeginInvokeIfRequired(RaiseInfoChanged);
    }
    catch (Exception ex)
    {
      // Exceptions are logged here, so a failed poll only skips that tick.
      ErrorReporter.LogError(ex, "asopkoskqwoskqo");
    }
  }

  private void RaiseInfoChanged()
  {
    // Sends _info as it is when the queued call runs, which may be newer than the tick that queued
    // it.
    InfoChanged?.Invoke(_info);
  }
}
