/*
 * Shows the server status panel inside the main window and launches the client or the configurator
 * from it. Every InfoChanged update from the IInfoProvider re-enables the buttons and recolours
 * the status indicator. The colour comes from whether the server runs and whether self-diagnostics
 * report any active issue. The first complete update triggers a one-time autostart, and another
 * process can request a client start through an interprocess exchange. Launches hide the host
 * window and show it again if the launch fails. Cached wrappers around button properties write to
 * the controls only when a value actually changes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Media;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.GUI.SelfDiagnostics;
using Gardalor.SelfDiagnostics;
using Gardalor.SelfDiagnostics.Issues;
using Localization;

using DordeTec;

using GUISDK.Helpers;
using GUISDK.Themes;
using Color = System.Windows.Media.Color;


/// <summary>
/// Общая информация.
/// </summary>
public partial class StatusWindow: IMainWindowContent
{
	public event ClientWindowCloseDelegate ClientWindowClosed;

    /// <summary>
    /// Compares the current UI culture with a fresh ru-RU CultureInfo; CultureInfo equality
    /// compares the culture name, so a related culture such as ru-BY gives false.
    /// </summary>
    private static bool IsRussianLanguage => Equals(LocalizationManager.Instance.CurrentLanguage, new System.Globalization.CultureInfo("ru-RU"));
    private static bool IsEnglishLanguage => Equals(LocalizationManager.Instance.CurrentLanguage, new System.Globalization.CultureInfo("en-US"));
    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true in exactly two cases: a non-Russian,
    /// non-English environment with the UI in Russian, or a Russian/CIS environment with the UI in
    /// English.
    /// </summary>
    public bool ShowAdminManual => AppEnvironment.IsNonRussianNonEnglish() && IsRussianLanguage ||
                                   AppEnvironment.IsRussianCis() && IsEnglishLanguage;

    public StatusWindow(NvrShellController nvrHelper, 
		IInfoProvider standaloneInfoGetter, 
		IChannelsConfigReader channelsConfigReader, 
		ServerLoader serverSelfDiagnositcs)
	{
		// Only these two dependencies are checked; nvrHelper and standaloneInfoGetter are stored
		// as given.
		if (channelsConfigReader == null)
			throw new ArgumentNullException(nameof(channelsConfigReader));
	    if (serverSelfDiagnositcs == null)
	        throw new ArgumentNullException(nameof(serverSelfDiagnositcs));
        // Must run before the assignments below, which touch named XAML elements such as
        // IssuesContainer.
        InitializeComponent();

	    this.nvrHelper = nvrHelper;
		this.standaloneInfoGetter = standaloneInfoGetter;
		this.channelsConfigReader = channelsConfigReader;
	    this.serverSelfDiagnositcs = serverSelfDiagnositcs;
		// Another process can post a StartClientStandaloneNotify through this exchange; any other
		// event value is ignored by the handler.
		var exchange = new InterproccessEventsExchange(@"scexchange.bin");

		exchange.EventReceived += (_, e) =>
								  {
									  var switchStandaloneNotify = e.Value as StartClientStandaloneNotify;
									  if (switchStandaloneNotify != null)
									  {
										  // RunClientSpecial touches WPF elements and the
										  // dispatcher, so it is queued through
										  // GUIcommon.BeginInvokeIfRequired rather than called
										  // directly from the exchange handler.
										  GUIcommon.BeginInvokeIfRequired(new Action(RunClientSpecial));
									  }
								  };

		exchange.StartListen(createDirecory: false);
	    // Resolved issues are hidden, so the issues list starts with only unresolved ones.
	    var viewModel = new IssuesContainerViewModel(serverSelfDiagnositcs) { IsResolvedIssuesVisible = false };
	    IssuesContainer.DataContext = viewModel;
        // SetStatusText looks up the ancestor Window, which only exists once this control sits in
        // the visual tree, so these subscriptions and the first status text wait for Loaded.
        Loaded += (o, args) =>
	    {
	        this.standaloneInfoGetter.InfoChanged += OnGenericStandaloneInformationUpdate;
	        Window mainWindow = Application.Current.MainWindow;
	        mainWindow.PreviewKeyDown += MainWindow_PreviewKeyDown;
	        mainWindow.StateChanged += mainWindow_StateChanged;

            SetNvrModeState();
            // Placeholder text that stays until the first InfoChanged update replaces it through
            // SetStandaloneInformation.
            SetStatusText(Strings.DordeTec.StatusWindow.ProcessOfGettingData);
	    };
	}

	/// <summary>
	/// Refreshes the UI on every update, then performs the one-shot autostart once information
	/// retrieval is complete.
	/// </summary>
	private void OnGenericStandaloneInformationUpdate(IInfo genericStandaloneInformation)
	{
	    SetStandaloneInformation(genericStandaloneInformation);

		if (genericStandaloneInformation.IsRetriveInformationCompelte && doConfiguratorAutostart)
	    {
	        // Cleared before any launch, so later updates never autostart again, even when an
	        // existing configurator window was merely activated.
	        doConfiguratorAutostart = false;
            if (GUIcommon.ActivateConfiguratorWindowSpecial())
                return;
	        // The client starts only when the config exists and has at least one SecChannels
	        // entry; a missing config or an empty channel list opens the configurator instead.
	        if (channelsConfigReader.ConfigExists && channelsConfigReader.SecChannels.Any())
	            RunClientSpecial();
	        else
	            StartConfigurator();
        }
	}

    /// <summary>
    /// The tooltip and the status are compared separately, so a new description with an unchanged
    /// status still updates the tooltip. The uiServerStatus field starts at the enum's default
    /// value, so if the first computed status equals that default, the fill keeps its XAML value.
    /// </summary>
    private void SetRuntimeState(UiServerStatus uiServerStatus, string statusDescription)
	{
        if (this.statusDescription != statusDescription)
        {
            this.statusDescription = statusDescription;
            StatusIndicator.ToolTip = statusDescription;
        }

	    if (this.uiServerStatus == uiServerStatus)
	        return;

	    this.uiServerStatus = uiServerStatus;
	    ChangeErrorPathColor(uiServerStatus);
	}

    /// <summary>
    /// Maps the three statuses to lime green, red and the theme's yellow brush; any other value
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    private void ChangeErrorPathColor(UiServerStatus uiServerStatus)
    {
        switch (uiServerStatus)
        {
            case UiServerStatus.RunningAndCorrect:
                StatusIndicator.Fill = Brushes.LimeGreen;
                break;
            case UiServerStatus.Corrupted:
                StatusIndicator.Fill = Brushes.Red;
                break;
            case UiServerStatus.RunningAndHasIssue:
                StatusIndicator.Fill = StyleDictionary.YellowBrush;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(uiServerStatus), uiServerStatus, null);
        }
    }

	private void SetStandaloneInformation(IInfo genericStandaloneInformation)
	{
		// Configurator buttons are enabled on every update, while the run buttons follow
		// IsRetriveInformationCompelte.
		ButtonConfiguratorIsEnabled = true;
		ButtonConfiguratorNvrIsEnabled = true;

	    if (genericStandaloneInformation.IsRetriveInformationCompelte)
	    {
	        RunButtonIsEnabled = RunNvrButtonIsEnabled = true;
	    }
	    else
	    {
	        RunButtonIsEnabled = RunNvrButtonIsEnabled = false;
	    }

		// The issues expander is opened only on the first update, so a user who collapses it later
		// keeps it collapsed.
		if (firstRetriveInformation)
		{
			IssuesExpander.IsExpanded = true;
			firstRetriveInformation = false;
		}

	    // Example: server running and one issue whose GetIssueStatus is Active gives
	    // RunningAndHasIssue (yellow, tooltip ServerHasIssuesStatus). Server not running gives
	    // Corrupted (red, tooltip ErrorCodeDescription) whatever the issues.
	    UiServerStatus newUiServerStatus = genericStandaloneInformation.IsServerRunning
	        ? UiServerStatus.RunningAndCorrect
	        : UiServerStatus.Corrupted;
	    if (newUiServerStatus == UiServerStatus.RunningAndCorrect)
	    {
            if (serverSelfDiagnositcs.GetIssues().Any(t => t.GetIssueStatus() == IssueStatus.Active))
            {
                newUiServerStatus = UiServerStatus.RunningAndHasIssue;
            }
        }

	    string statusDescription = genericStandaloneInformation.ErrorCodeDescription;
        if (newUiServerStatus == UiServerStatus.RunningAndHasIssue)
        {
            statusDescription = Strings.GUI.SelfDiagnostics.ServerHasIssuesStatus;
        }

        SetRuntimeState(newUiServerStatus, statusDescription);
	    
        // Only the buttons of the visible mode get their default flags set, so Enter triggers that
        // mode's run button; the other mode's flags stay as they were.
        if (nvrHelper.IsNvrMode)
		{
            ButtonConfiguratorNvrIsDefault = false;
            RunNvrButtonIsDefault = true;
        }
        else
		{
			ButtonConfiguratorIsDefault = false;
            RunButtonIsDefault = true;
	    }

	    // Without an installed licence, the configurator button becomes the licence-install
	    // button.
	    SetConfiguratorButtonMode(!genericStandaloneInformation.IsLicenceInstalled);

        SetStatusText(genericStandaloneInformation.GetStatusDescription());
	}
    /// <summary>
    /// true shows the InstallLicence text and tooltip; false shows the configurator text and run
    /// hint.
    /// </summary>
    private void SetConfiguratorButtonMode(bool isInstallLicMode)
    {
        BConfiguratorTextBlock.Text = !isInstallLicMode ?
            Strings.DordeTec.StatusWindow.BrirarelConfigurator :
            Strings.DordeTec.StatusWindow.InstallLicence;

        BConfigurator.ToolTip = !isInstallLicMode ?
            Strings.DordeTec.StatusWindow.ConfiguratorRunButtonHint :
            Strings.DordeTec.StatusWindow.InstallLicenceTooltip;
    }

	private void SetStatusText(string text)
	{
		// Stored even while minimized, so mainWindow_StateChanged can show the latest text on
		// restore; with no ancestor Window, the text is stored but never displayed.
		statusText = text;

		//проверить свернуто ли окно. если свернуто, то не обновляем текст в строке состояния главного окна
        var auth = AncestorHelper.FindAncestor<Window>(this);
	    if (auth != null)
	    {
	        if (auth.WindowState == WindowState.Minimized)
	            return;

            StatusText.Text = statusText;
        }
	}

	private void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
	{
        var mainWindow = sender as Window;
        // Ignores keys unless this control is the main window's current content.
        if (!Equals(mainWindow?.Content, this))
            return;
		if (nvrHelper.IsNvrMode && nvrHelper.IsBrirarelShell)
	    {
	        // Requires the left-hand Ctrl and Alt together with W; the right-hand modifiers do not
	        // match.
	        bool isNeedSwitch = Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.W);
	        if (!isNeedSwitch)
	            return;
            SwitchHideShowStandaloneButton();
	        // Marked handled so the combination does not reach other handlers.
	        e.Handled = true;
	    }
	}

	private void mainWindow_StateChanged(object sender, EventArgs e)
	{
		var mw = sender as Window;
		// Restoring the window pushes the cached statusText that SetStatusText skipped while it
		// was minimized.
		if (mw == null || mw.WindowState == WindowState.Minimized)
			return;

		StatusText.Text = statusText;
	}

	/// <summary>
	/// Смена режима работы в случае запуска компонента NvrView
	/// </summary>
	private void SetNvrModeState()
	{
	    // In NVR mode the NVR grid replaces the standard one. The default shell shows the switch
	    // button with a hint, and the Brirarel shell hides it until Ctrl+Alt+W toggles it. With
	    // neither shell, the text and button visibility stay as set in XAML.
	    if (nvrHelper.IsNvrMode)
	    {
		    StandardModeGrid.Visibility = Visibility.Collapsed;
		    NvrModeGrid.Visibility = Visibility.Visible;
		    if (nvrHelper.IsDefaultShell)
		    {
		        NvrStatusText.Text = Strings.DordeTec.StatusWindow.NvrShellSwitchRunBackButtonHit;
		        ShellSwitchButton.Visibility = Visibility.Visible;
		    }
		    else if (nvrHelper.IsBrirarelShell)
		    {
		        NvrStatusText.Text = Strings.DordeTec.StatusWindow.NvrShellSwitchRunButtonHit;
		        ShellSwitchButton.Visibility = Visibility.Collapsed;
		    }
        }
	    else
	    {
	        StandardModeGrid.Visibility = Visibility.Visible;
	        NvrModeGrid.Visibility = Visibility.Collapsed;
        }
    }


	private void SwitchHideShowStandaloneButton()
	{
        // Any visibility other than Collapsed, including Hidden, becomes Collapsed.
        ShellSwitchButton.Visibility = ShellSwitchButton.Visibility == Visibility.Collapsed
			? Visibility.Visible
			: Visibility.Collapsed;
	}

	#region IsDefault & IsEnabled overriding

    /// <summary>
    /// A null cache means the control has not been read yet, so the getter seeds it from the
    /// control. The setter writes the control only on change; a null cache compares unequal to any
    /// bool, so the first set always writes. The properties below follow the same pattern.
    /// </summary>
    private bool? isEnabledButtonCfg = null;
	private bool ButtonConfiguratorIsEnabled
	{
		get
		{
			if (!isEnabledButtonCfg.HasValue)
				isEnabledButtonCfg = this.BConfigurator.IsEnabled;

			return isEnabledButtonCfg.Value;
		}
		set
		{
			if (isEnabledButtonCfg != value)
			{
				isEnabledButtonCfg = value;
				this.BConfigurator.IsEnabled = value;
			}
		}
	}

    /// <summary>
    /// Same caching as ButtonConfiguratorIsEnabled, for BConfigurator.IsDefault.
    /// </summary>
    private bool? isDefaultBCfg = null;
    private bool ButtonConfiguratorIsDefault
    {
        get
        {
            if (!isDefaultBCfg.HasValue)
                isDefaultBCfg = this.BConfigurator.IsDefault;

            return isDefaultBCfg.Value;
        }
        set
        {
            if (isDefaultBCfg != value)
            {
                isDefaultBCfg = value;
                this.BConfigurator.IsDefault = value;
            }
        }
    }

    /// <summary>
    /// Same caching for RunButton.IsEnabled; SetStandaloneInformation sets it together with
    /// RunNvrButtonIsEnabled.
    /// </summary>
    private bool? isEnabledRunButton = null;
    private bool RunButtonIsEnabled
    {
        get
        {
            if (!isEnabledRunButton.HasValue)
                isEnabledRunButton = this.RunButton.IsEnabled;

            return isEnabledRunButton.Value;
        }
        set
        {
            if (isEnabledRunButton != value)
            {
                isEnabledRunButton = value;
                this.RunButton.IsEnabled = value;
            }
        }
    }

    private bool? isDefaultRunButton = null;
    private bool RunButtonIsDefault
    {
        get
        {
            if (!isDefaultRunButton.HasValue)
                isDefaultRunButton = this.RunButton.IsDefault;

            return isDefaultRunButton.Value;
        }
        set
        {
            if (isDefaultRunButton != value)
            {
                isDefaultRunButton = value;
                this.RunButton.IsDefault = value;
            }
        }
    }

    /// <summary>
    /// Same caching for the NVR-mode configurator button.
    /// </summary>
    private bool? isEnabledButtonCfgNvr = null;
	private bool ButtonConfiguratorNvrIsEnabled
	{
		get
		{
			if (!isEnabledButtonCfgNvr.HasValue)
				isEnabledButtonCfgNvr = this.BConfiguratorNvr.IsEnabled;

			return isEnabledButtonCfgNvr.Value;
		}
		set
		{
			if (isEnabledButtonCfgNvr != value)
			{
				isEnabledButtonCfgNvr = value;
				this.BConfiguratorNvr.IsEnabled = value;
			}
		}
	}

    private bool? isDefaultBCfgNvr = null;
	private bool ButtonConfiguratorNvrIsDefault
	{
		get
		{
			if (!isDefaultBCfgNvr.HasValue)
				isDefaultBCfgNvr = this.BConfiguratorNvr.IsDefault;

			return isDefaultBCfgNvr.Value;
		}
		set
		{
			if (isDefaultBCfgNvr != value)
			{
				isDefaultBCfgNvr = value;
				this.BConfiguratorNvr.IsDefault = value;
			}
		}
	}

    private bool? isEnabledRunNvrButton = null;
    private bool RunNvrButtonIsEnabled
    {
        get
        {
            if (!isEnabledRunNvrButton.HasValue)
                isEnabledRunNvrButton = this.RunNvrButton.IsEnabled;

            return isEnabledRunNvrButton.Value;
        }
        set
        {
            if (isEnabledRunNvrButton != value)
            {
                isEnabledRunNvrButton = value;
                this.RunNvrButton.IsEnabled = value;
            }
        }
    }

    private bool? isDefaultRunNvrButton = null;
    private bool RunNvrButtonIsDefault
    {
        get
        {
            if (!isDefaultRunNvrButton.HasValue)
                isDefaultRunNvrButton = this.RunNvrButton.IsDefault;

            return isDefaultRunNvrButton.Value;
        }
        set
        {
            if (isDefaultRunNvrButton != value)
            {
                isDefaultRunNvrButton = value;
                this.RunNvrButton.IsDefault = value;
            }
        }
    }
	#endregion

	/// <summary>
	/// One handler shared by several buttons, matched by reference. Run buttons of both modes start
	/// the client and configurator buttons of both modes start the configurator; an unmatched
	/// sender shows an error message.
	/// </summary>
	private void bClick(object sender, RoutedEventArgs e)
	{
		var button = (Button) sender;

		if (Equals(button, RunButton) || Equals(button, RunNvrButton))
		    RunClientSpecial();
		else if (Equals(button, BConfigurator) || Equals(button, BConfiguratorNvr))
			StartConfigurator();
		else if (Equals(button, UserGuideButton))
            OnStartAdminManual();
		else if (Equals(button, ShellSwitchButton))
			nvrHelper.RequestManualShellSwitchAndReboot();
        else if (Equals(button, NvrBackButton))
			nvrHelper.RequestManualShutdown();
		else
			// ReSharper disable once LocalizableElement
			ErrorReporter.ShowError("opdfkopweklwfw[f[wp[");
	}

	private readonly NvrShellController nvrHelper;
	private readonly IInfoProvider standaloneInfoGetter;
	private readonly IChannelsConfigReader channelsConfigReader;
    private readonly ServerLoader serverSelfDiagnositcs;

    /// <summary>
    /// Last values applied by SetRuntimeState, used for its change checks.
    /// </summary>
    private UiServerStatus uiServerStatus;
    private string statusDescription;
    /// <summary>
    /// Lets SetStandaloneInformation expand the issues panel only once.
    /// </summary>
    private bool firstRetriveInformation = true;
    private string statusText = string.Empty;
    /// <summary>
    /// Cleared by the first complete information update, so the autostart happens at most once per
    /// instance.
    /// </summary>
    private bool doConfiguratorAutostart = true;
	
	/// <summary>
	/// Left empty; the main-window subscriptions are made in the Loaded handler of the constructor.
	/// </summary>
	void IMainWindowContent.ConnectEventHadlers(Window hostWindow)
	{
	}

	void IMainWindowContent.ReleaseEventHandlers(Window hostWindow)
	{
	}

	#region Запуск внутренних приложений

    /// <summary>
    /// Запуск конфигуратора
    /// </summary>
	private void StartConfigurator()
	{
        // An existing configurator window is activated instead of launching a new one, and the
        // host window stays visible.
        if (GUIcommon.ActivateConfiguratorWindowSpecial())
            return;
	    var launcher = new ExternalConfiguratorLauncher();
        // The host is hidden first, then the port and licence state are read now, before the
        // queued work runs; a missing licence is passed as an empty password.
        HideStartingWindowIfRequired();
	    var serverInfo = standaloneInfoGetter.GetInfo();
	    int port = serverInfo.ServerPort;
	    var isPasswordEmpty = !serverInfo.IsLicenceInstalled;
        // The launch is queued at the plugin dispatcher priority; if TryStartConfigurator fails,
        // the host window is shown again.
        Dispatcher.BeginInvoke(
            SDKCommon.DefaultPluginDispatcherPriority, new Action(() =>
            {
                if (!launcher.TryStartConfigurator(port, isPasswordEmpty))
                    ShowStartingWindowIfRequired();
            }));
    }

    /// <summary>
    /// Запуск клиента
    /// </summary>
	private void RunClientSpecial()
	{
		// An existing client window is activated instead of launching a new one.
		if (GUIcommon.ActivateClientWindowSpecial())
			return;

        HideStartingWindowIfRequired();
	    int serverPort = standaloneInfoGetter.GetInfo().ServerPort;
        ClientLauncher launcher = new ClientLauncher();
		// Authentication runs queued at the plugin priority; a failed Authenticate brings the host
		// window back.
		Dispatcher.BeginInvoke(
		    SDKCommon.DefaultPluginDispatcherPriority, new Action(() =>
            {
                if (!launcher.Authenticate(serverPort))
                    ShowStartingWindowIfRequired();
            }));
	}
	#endregion

    /// <summary>
    /// The host window stays visible in NVR mode or when IsSelfPackage is true; with no ancestor
    /// Window this does nothing.
    /// </summary>
    private void HideStartingWindowIfRequired()
    {
        if (nvrHelper.IsNvrMode)
            return;
        if (AppEnvironment.IsSelfPackage())
            return;
        var ancestor = AncestorHelper.FindAncestor<Window>(this);
        if (ancestor == null)
            return;
        ancestor.Hide();
    }

    /// <summary>
    /// Called after any failed launch, even when HideStartingWindowIfRequired left the window
    /// visible; setting Visible and activating also brings it to the front.
    /// </summary>
    private void ShowStartingWindowIfRequired()
    {
        var ancestor = AncestorHelper.FindAncestor<Window>(this);
        if (ancestor == null)
            return;
        ancestor.Visibility = Visibility.Visible;
        ancestor.Activate();
    }

    private void OnStartAdminManual()
    {
        // A null culture or any culture other than ru-RU, such as ru-BY, gets the English guide.
        // If the file is missing, the method returns silently.
        var fileName = IsNotRussianLanguage() ? @"Doc\BRIRAREL_User_Guide_en.pdf" : @"Doc\BRIRAREL_User_Guide_ru.pdf";
        var fullPath = Path.Combine(AppEnvironment.GetProgramPath(), fileName);
        if (!File.Exists(fullPath))
            return;

        // Disposing the Process releases only the handle; the viewer started for the PDF keeps
        // running.
        using (var process = new Process())
        {
            process.StartInfo.FileName = fullPath;
            process.Start();
        }
        // After opening the guide, the main window is hidden, except for a self package or NVR
        // mode.
        if (AppEnvironment.IsSelfPackage() || nvrHelper.IsNvrMode)
            return;
        if (Application.Current.MainWindow != null)
            Application.Current.MainWindow.Hide();
    }

    private static bool IsNotRussianLanguage()
    {
        // The name is upper-cased before comparing, so "ru-RU" and "RU-ru" both count as Russian;
        // a null culture counts as not Russian.
        return LocalizationManager.Instance.CurrentLanguage == null ||
               LocalizationManager.Instance.CurrentLanguage.Name.ToUpper() != "RU-RU";
    }
}
