using System;
using System.Windows.Forms;

/// <summary>
/// Owns the tray icon and its three-item context menu. Every member tolerates the icon never being
/// created, because construction may skip it or fail.
/// </summary>
public class TrayIconManager : IDisposable, ILogSink
{
  private NotifyIcon _notifyIcon;
  private ContextMenu _contextMenu;
  private MenuItem _showWindowMenuItem;
  private MenuItem _separatorMenuItem;
  private MenuItem _stopExitMenuItem;

  public event EventHandler StopExitRequested;

  public event EventHandler ShowRequested;

  private bool _disposed;

  public TrayIconManager()
  {
    // When the debug flag disables the tray, no icon or menu exists. Log and Dispose then have
    // nothing to act on.
    if (Gardalor.DebugParams.Instance.DebugVisualizationParams.DisableIconTray)
      return;
    this.InitializeNotifyIcon();
  }

  public void Log(string text)
  {
    if (string.IsNullOrEmpty(text))
    {
      ErrorReporter.LogInfo(
        "Invalid text then show balloon in tray");
    }
    else
    {
      // The icon is null if creation was skipped or threw. Non-empty text is then dropped without
      // being logged.
      if (this._notifyIcon == null)
        return;
      this._notifyIcon.BalloonTipText = text;
      // The timeout is given in milliseconds; Windows may hold the balloon longer or shorter than
      // this.
      this._notifyIcon.ShowBalloonTip(1000);
    }
  }

  public void Dispose()
  {
    // A second call does nothing, so calling Dispose more than once is harmless.
    if (this._disposed)
      return;
    if (this._notifyIcon != null)
    {
      this._notifyIcon.MouseDoubleClick -=
        new MouseEventHandler(this.NotifyIcon_MouseDoubleClick);
      // The menu is detached from the icon before either is disposed, so the icon no longer refers
      // to a disposed menu.
      this._notifyIcon.ContextMenu = (ContextMenu) null;
      this._notifyIcon.Icon = (System.Drawing.Icon) null;
      this._notifyIcon.Dispose();
      this._notifyIcon = (NotifyIcon) null;
    }
    if (this._contextMenu != null)
    {
      // The items are cleared from the menu first. Each item is then disposed below on its own
      // field, after its Click handler is removed.
      this._contextMenu.MenuItems.Clear();
      this._contextMenu.Dispose();
      this._contextMenu = (ContextMenu) null;
    }
    if (this._separatorMenuItem != null)
    {
      this._separatorMenuItem.Dispose();
      this._separatorMenuItem = (MenuItem) null;
    }
    if (this._stopExitMenuItem != null)
    {
      this._stopExitMenuItem.Click -= new EventHandler(this.StopExitMenuItem_Click);
      this._stopExitMenuItem.Dispose();
      this._stopExitMenuItem = (MenuItem) null;
    }
    if (this._showWindowMenuItem != null)
    {
      this._showWindowMenuItem.Click -= new EventHandler(this.ShowWindowMenuItem_Click);
      this._showWindowMenuItem.Dispose();
      this._showWindowMenuItem = (MenuItem) null;
    }
    GC.SuppressFinalize(this);
    this._disposed = true;
  }

  private void InitializeNotifyIcon()
  {
    try
    {
      this._notifyIcon = new NotifyIcon()
      {
        Icon = DordeTec.Properties.Resources.Brirarel,
        BalloonTipIcon = ToolTipIcon.Info,
        BalloonTipTitle = Localization.Strings.SystemTray.ToolTipHint,
        Text = Localization.Strings.SystemTray.ToolTipHint,
        Visible = !AppEnvironment.IsHiddenMode()
      };
      this._contextMenu = new ContextMenu();
      this._showWindowMenuItem = new MenuItem(Localization.Strings.DordeTec.StatusWindow.ShowWindowMenuItem);
      this._separatorMenuItem = new MenuItem("-");
      this._stopExitMenuItem = new MenuItem(Localization.Strings.DordeTec.StatusWindow.StopNExitMenuItem);
      this._contextMenu.MenuItems.Add(this._showWindowMenuItem);
      this._contextMenu.MenuItems.Add(this._separatorMenuItem);
      this._contextMenu.MenuItems.Add(this._stopExitMenuItem);
      this._notifyIcon.ContextMenu = this._contextMenu;
      this._showWindowMenuItem.Click += new EventHandler(this.ShowWindowMenuItem_Click);
      this._stopExitMenuItem.Click += new EventHandler(this.StopExitMenuItem_Click);
      // If anything above throws, the fields built so far stay set. Dispose's null checks cover
      // that partial state.
      this._notifyIcon.MouseDoubleClick += new MouseEventHandler(this.NotifyIcon_MouseDoubleClick);
    }
    catch (Exception ex)
    {
      ErrorReporter.LogError(ex, "Initialize NotifyIcon in tray");
    }
  }

  private void ShowWindowMenuItem_Click(object sender, EventArgs e)
  {
    this.RaiseShowRequested();
  }

  private void NotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
  {
    // Only a left-button double click raises ShowRequested; other buttons are ignored.
    if (e.Button != MouseButtons.Left)
      return;
    this.RaiseShowRequested();
  }

  private void RaiseShowRequested()
  {
    // The delegate is copied to a local first, so a handler removed between the null check and the
    // call cannot cause a null call.
    EventHandler eventHandler = this.ShowRequested;
    if (eventHandler == null)
      return;
    eventHandler(this, EventArgs.Empty);
  }

  private void StopExitMenuItem_Click(object sender, EventArgs e)
  {
    EventHandler eventHandler = this.StopExitRequested;
    if (eventHandler == null)
      return;
    eventHandler(this, EventArgs.Empty);
  }
}
