using Gardalor;
using Gardalor.Config;
using Gardalor.Configurator;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.GUI.Themes;
using Gardalor.SelfDiagnostics.Issues;
using Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Visibility = System.Windows.Visibility;

internal class CommandLineHandler : ICommandHandler
{
	/// <summary>
	/// Both commands take the same three optional positional parameters (user, password, extra
	/// arguments), each stripped of quotes and left empty when absent. Any other function name
	/// throws UnknownCommandException. Example: parameters ["\"admin\"", "x"] give user admin, pass
	/// x and empty extra arguments.
	/// </summary>
	public void ExcecuteCommand(CommandLine command)
	{
		string[] parameters = command.GetParams();
		if (command.GetFunctionName() == "-run_client")
		{
			string user = string.Empty;
			string pass = string.Empty;
			string additionalCommandLineArgs = string.Empty;
			if (parameters.Length != 0)
			{
				user = this.ExtractQuotedValue(parameters[0]);
			}
			if (parameters.Length > 1)
			{
				pass = this.ExtractQuotedValue(parameters[1]);
			}
			if (parameters.Length > 2)
			{
				additionalCommandLineArgs = this.ExtractQuotedValue(parameters[2]);
			}
			this.RunClient(user, pass, additionalCommandLineArgs);
			return;
		}
		if (command.GetFunctionName() == "-run_config")
		{
			string user = string.Empty;
			string pass = string.Empty;
			string additionalCommandLineArgs = string.Empty;
			if (parameters.Length != 0)
			{
				user = this.ExtractQuotedValue(parameters[0]);
			}
			if (parameters.Length > 1)
			{
				pass = this.ExtractQuotedValue(parameters[1]);
			}
			if (parameters.Length > 2)
			{
				additionalCommandLineArgs = this.ExtractQuotedValue(parameters[2]);
			}
			this.RunConfigurator(user, pass, additionalCommandLineArgs);
			return;
		}
		throw new UnknownCommandException(command);
	}

	/// <summary>
	/// Connects as UserType.program to the fixed local address and port 8080, and passes the extra
	/// arguments unchanged to StartServerProcess.
	/// </summary>
	private void RunClient(string user, string pass, string additionalCommandLineArgs)
	{
		ServerConnection connection = new ServerConnection("127.0.0.1", 8080, user, pass, UserType.program);
		ClientLauncher launcher = new ClientLauncher();
		launcher.StartServerProcess(connection, additionalCommandLineArgs);
	}

	private void RunConfigurator(string user, string pass, string additionalCommandLineArgs)
	{
		StartConfiguratorHelper.LaunchConfigurator(new ServerConnection("127.0.0.1", 8080, user, pass, UserType.program), additionalCommandLineArgs);
	}

	/// <summary>
	/// Returns the text between the first and second double quote, or the input unchanged when it
	/// has no quote. Example: say "hi" there splits into [say , hi,  there] and yields hi. Ab"c
	/// splits into [ab, c] and yields c.
	/// </summary>
	private string ExtractQuotedValue(string s)
	{
		string[] strArray = s.Split(new char[]
		{
			'"'
		});
		if (strArray.Length < 2)
		{
			return s;
		}
		return strArray[1];
	}
}

public partial class StandaloneWindow : DxHostWindow, IDisposable, IAuthRequester, IAuthResponder
{
	private readonly NvrShellController _nvrShellController;

	private readonly TrayIconManager _trayIconManager;

	private readonly ServerStatusUpdater _statusUpdater;

	/// <summary>
	/// Set just before base.Close by CloseServer and ForceClose, and overwritten by the demo
	/// confirmation in Closing. While it is false, Closing cancels the close and hides the window
	/// instead.
	/// </summary>
	private bool _isClosingAllowed;

	/// <summary>
	/// When true, ActivateWindow hides the window again about three seconds after it first appears.
	/// </summary>
	private readonly bool _startHidden;

	private readonly InterproccessEventsExchange _eventsExchange;

	private readonly IAuthorizator _authorizator;

	private readonly IChannelsConfigReader _channelsConfigReader;

	public void Dispose()
	{
	}

	public event IssueHandler IssueReported;

	public event IssueHandler IssueLogged;

	/// <summary>
	/// Reacts only to ShowStatusWindowNotify events with a non-empty initiator path in the same
	/// directory as this executable, compared case-sensitively. The window is shown through
	/// BeginInvokeIfRequired, so this handler does not wait for it. Exceptions are reported, not
	/// rethrown.
	/// </summary>
	private void OnInterprocessEvent(object sender, EventArg<InterprocessEventBase> e)
	{
		try
		{
			ShowStatusWindowNotify showStatusWindowNotify = e.Value as ShowStatusWindowNotify;
			if (showStatusWindowNotify == null)
			{
				return;
			}
			if (string.IsNullOrEmpty(showStatusWindowNotify.InitiatorFullPath))
			{
				return;
			}
			string directoryName = Path.GetDirectoryName(showStatusWindowNotify.InitiatorFullPath);
			string directoryName2 = Path.GetDirectoryName(AppEnvironment.GetExecutablePath());
			if (!string.Equals(directoryName, directoryName2, StringComparison.InvariantCulture))
			{
				return;
			}
			GUIcommon.BeginInvokeIfRequired(new Action(this.ShowWindow));
		}
		catch (Exception ex)
		{
			ErrorReporter.ReportException(ex, "sdjiosjqwidhsqwuidhuqwdhiwshdiq");
		}
	}

	/// <summary>
	/// Waits 1 s, activates the window, waits 2 s more, optionally hides it, and only then starts
	/// status updates. Because the method is async void, exceptions must be caught here; nothing
	/// awaits it to receive them. Any sender other than a StandaloneWindow is ignored.
	/// </summary>
	private async void ActivateWindow(object sender, RoutedEventArgs e)
	{
		try
		{
			if (!(sender is StandaloneWindow))
			{
				return;
			}
			await Task.Delay(1000);
			this.Activate();
			await Task.Delay(2000);
			if (this._startHidden)
			{
				this.Hide();
			}
			this._statusUpdater.StartUpdates();
		}
		catch (Exception ex)
		{
			ErrorReporter.ReportException(ex, "stwndld");
		}
	}

	/// <summary>
	/// Passes the demo program name, or an empty string outside demo mode, as the format argument
	/// of the version string.
	/// </summary>
	private static string GetWindowTitle()
	{
		string text = AppEnvironment.IsDemoVersion() ? Strings.DordeTec.StatusWindow.DemoVersionProgramName : string.Empty;
		text = LocalizationFormatter.Format(ProcessInfoProvider.GetVersionString(), text);
		return text;
	}

	private void OnShowRequested(object sender, EventArgs e)
	{
		GUIcommon.InvokeIfRequired(new Action(this.ShowWindow));
	}

	/// <summary>
	/// Stops listening for interprocess events, then sets the flag so the Closing handler lets this
	/// close proceed.
	/// </summary>
	private void CloseServer()
	{
		this._eventsExchange.StopListen();
		this._isClosingAllowed = true;
		base.Close();
	}

	public void ForceClose()
	{
		// With the flag set, Closing lets the close go ahead instead of hiding the window; in
		// demo mode the confirmation dialog still decides.
		this._isClosingAllowed = true;
		base.Close();
	}

	private void ShowWindow()
	{
		base.Visibility = Visibility.Visible;
		base.Activate();
	}

	/// <summary>
	/// Outside new-server mode, authenticates against the local address on the port the status
	/// updater reports. This window acts as both requester and responder, so TryAuthorize decides
	/// whether the credentials may shut the server down. The service is disposed on both the
	/// success path and the failure path.
	/// </summary>
	private void OnExitRequested(object sender, EventArgs e)
	{
		try
		{
			if (!GUIcommon.ConfirmDlg(this, Strings.DordeTec.StatusWindow.ExitConfirm))
			{
				return;
			}
			IInfo info = this._statusUpdater.GetInfo();
			if (info.NewServerMode)
			{
				this.CloseServer();
				return;
			}
			string serverAddress = ServerAddressFormatter.Format("127.0.0.1", info.ServerPort);
			ServerConnection credentials;
			IAuthenticationService authenticationService = AuthenticationServiceFactory.Create();
			AuthenticationRequest request = new AuthenticationRequest(Strings.Configurator.ConfigStorage.StandNameClose, serverAddress);
			if (!authenticationService.Authenticate(this, this, request, out credentials))
			{
				authenticationService.Dispose();
				return;
			}
			authenticationService.Dispose();
			this.CloseServer();
		}
		catch (Exception ex)
		{
			ErrorReporter.ReportException(ex, "lkdoqwdkqpwkdp[qwkdp[");
		}
	}

	/// <summary>
	/// Returns true only for an authenticated, unblocked user whose group can shut down, with a
	/// distinct message for each failure. If the authorizator throws, subscribers to IssueReported
	/// get an eModelAuthenticationFailed issue tagged with the caller's process id.
	/// </summary>
	public bool TryAuthorize(ServerConnection credentials)
	{
		User user;
		try
		{
			user = this._authorizator.TryGetAuthenticatedUser(credentials.GetCredentials());
		}
		catch (Exception)
		{
			IssueHandler issueReported = this.IssueReported;
			if (issueReported != null)
			{
				DiagnosticIssue issue = new DiagnosticIssue(IssueCode.eModelAuthenticationFailed);
				issue.SetProcessId(credentials.GetProcessId());
				issueReported(issue);
			}
			GUIcommon.ShowInfo(null, Strings.Configurator.ConfigStorage.ErrorCheckUser, new object[0]);
			return false;
		}
		if (user == null)
		{
			GUIcommon.ShowInfo(null, Strings.Common.MsgWrongAuthentificate, new object[0]);
			return false;
		}
		if (user.IsBlocked)
		{
			GUIcommon.ShowInfo(Strings.ConfigStorage.Errors.UserBlocked);
			return false;
		}
		if (!user.Group.CanShutdown)
		{
			GUIcommon.ShowInfo(this, Strings.DordeTec.StatusWindow.UserHasNoRights, new object[0]);
			return false;
		}
		return true;
	}

	/// <summary>
	/// In demo mode, a confirmed dialog sets the flag, so even an ordinary close then proceeds. An
	/// allowed close shows the wait cursor and stops updates and the visibility checker. Otherwise
	/// the close is cancelled. A user without shutdown rights is told so. In NVR mode nothing
	/// further happens. In all other cases the window hides and the tray logs the current status
	/// message.
	/// </summary>
	private void StandaloneWindow_Closing(object sender, CancelEventArgs e)
	{
		if (AppEnvironment.IsDemoVersion())
		{
			this._isClosingAllowed = GUIcommon.ConfirmDlg(this, Strings.DordeTec.StatusWindow.DemoVersionCloseConfirm);
			if (!this._isClosingAllowed)
			{
				e.Cancel = true;
				return;
			}
			DemoDialogs.ShowDemoQuestionary(this);
		}
		if (this._isClosingAllowed)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			this._statusUpdater.StopUpdates();
			ServerVisibilityChecker.Stop();
			return;
		}
		e.Cancel = true;
		User currentUser = UserSession.CurrentUser;
		if (currentUser != null && !currentUser.Group.CanShutdown)
		{
			GUIcommon.ShowInfo(this, Strings.GUI.MainWindow.UserHaveNoRightsToCloseClient, new object[]
			{
				currentUser.Name
			});
			return;
		}
		if (this._nvrShellController.IsNvrMode)
		{
			return;
		}
		base.Hide();
		this._trayIconManager.Log(this._statusUpdater.GetInfo().StatusMessage);
	}

	/// <summary>
	/// Only in NVR mode: takes the Win32 handle from the window's HwndSource and hands it to
	/// SetupNvrWindow. A missing source or a zero handle skips this step, and failures are logged
	/// only.
	/// </summary>
	private static void StandaloneWindow_SourceInitialized(object sender, EventArgs e)
	{
		try
		{
			StandaloneWindow window = (StandaloneWindow)sender;
			if (!window._nvrShellController.IsNvrMode)
			{
				return;
			}
			HwndSource source = (HwndSource)PresentationSource.FromVisual(window);
			if (source == null)
			{
				return;
			}
			IntPtr handle = source.Handle;
			if (handle == IntPtr.Zero)
			{
				return;
			}
			WindowHandleHelper.SetupNvrWindow(handle);
		}
		catch (Exception ex)
		{
			ErrorReporter.GetDefaultLogger().LogException(ex, "Standalone Source Initialized fail.");
		}
	}
}

public partial class ClientApplication : Application
{
	private PluginDispatcher _pluginDispatcher;

	/// <summary>
	/// Cancels every session ending. Only a system shutdown runs the extra shutdown operations and
	/// shuts the dispatcher down with code 0; other reasons are simply cancelled.
	/// </summary>
	private void Application_SessionEnding(object sender, SessionEndingCancelEventArgs e)
	{
		e.Cancel = true;
		if (e.ReasonSessionEnding != ReasonSessionEnding.Shutdown)
		{
			return;
		}
		SessionShutdownHandler.AdditionalOperationOnShutdown();
		this._pluginDispatcher.Shutdown(0, "ApplicationSessionEnding");
	}

	/// <summary>
	/// Styles are applied before the main window is created, and the command handler is registered
	/// after it. OnRunCompleted receives the run result once the UI exists.
	/// </summary>
	private void Application_Startup(object sender, StartupEventArgs e)
	{
		SensorScreenHelper.FixWpfTabletSupportProblems();
		GuiSdkStyleDictionary.ApplyTemplates(System.Windows.Application.Current);
		ApplicationHost appHost = new ApplicationHost();
		this._pluginDispatcher = PluginDispatcher.Create<ServerSetupHandler>(appHost, new StartupOptions(e.Args, true));
		this._pluginDispatcher.CreateMainWindow();
		CommandDispatcher.RegisterHandler(new CommandLineHandler());
		this._pluginDispatcher.RunAfterUiCreated(new Action<int>(this.OnRunCompleted));
	}

	/// <summary>
	/// Does nothing if Startup never assigned the dispatcher.
	/// </summary>
	private void Application_Exit(object sender, ExitEventArgs e)
	{
		PluginDispatcher pluginDispatcher = this._pluginDispatcher;
		if (pluginDispatcher == null)
		{
			return;
		}
		pluginDispatcher.Shutdown(0, "ApplicationExit");
	}

	/// <summary>
	/// When res is 12, only client processes are killed, and Application_Exit is then unsubscribed
	/// so the later exit skips Shutdown. Every process is killed before any is awaited, so they
	/// terminate together. Each is then given up to 60 s to exit and disposed.
	/// </summary>
	private void OnRunCompleted(int res)
	{
		if (res != 12)
		{
			ErrorReporter.GetLogger("Application").LogInfo("Exit App With Killing Guardian And Client");
		}
		ProcessFinder processFinder = PluginDispatcher.GetInstance().GetProcessFinder();
		List<Process> processes = Enumerable.ToList<Process>(processFinder.FindProcesses(new ProcessNameFilter(ProcessNames.Client)));
		if (res != 12)
		{
			processes.AddRange(processFinder.FindProcesses(new ProcessNameFilter(ProcessNames.Guardian)));
		}
		foreach (Process process in processes)
		{
			process.Kill();
		}
		foreach (Process process in processes)
		{
			if (!process.HasExited)
			{
				process.WaitForExit(60000);
			}
			process.Dispose();
		}
		if (res == 12)
		{
			GUIcommon.InvokeIfRequired(new Action(this.UnsubscribeExit));
		}
	}

	/// <summary>
	/// Marking the exception handled keeps the dispatcher running instead of ending the process;
	/// the exception is only logged as fatal.
	/// </summary>
	private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs args)
	{
		ErrorReporter.LogFatal(string.Format("Необработанное исключение.\n{0}", args.Exception));
		args.Handled = true;
	}

	private void UnsubscribeExit()
	{
		base.Exit -= this.Application_Exit;
	}
}
