/*
 * Dialog code for editing a shared MonitoringInfo: the monitoring address, the password, the push
 * interval and which servers are monitored. The constructor copies the current values into
 * dependency properties and builds one ServerForMonitoring row per server. Address edits are
 * parsed at once by the change callback, and toggled check boxes rewrite the server list straight
 * away, so both reach MonitoringInfo before Apply. ApplySettings writes the remaining values back
 * and closes the dialog. The email settings window and the connection test both build a
 * MonitoringEmailSettingsVm from the address and password currently on screen.
 */
namespace Configurator
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
#region non-encripted namespases

    #region SDK
    using global::Gardalor.Config;
    using global::Gardalor.GUI;
    using global::Gardalor.Util;
    using global::GUISDK.Controls;
    #endregion

    #region external
    using global::Configurator.Monitoring;
    using global::Localization.Strings;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    #endregion

#endregion
    public partial class MonitoringSettings
    {
        /// <summary>
        /// The MonitoringInfo passed in and edited in place. The address callback and
        /// CheckMonitoring write to it before Apply is pressed.
        /// </summary>
        private readonly MonitoringInfo _monitoringInfo;
        /// <summary>
        /// Registers ApplyCommand; the constructor sets it to a RelayCommand wrapping
        /// ApplySettings.
        /// </summary>
        public static readonly DependencyProperty ApplyCommandProperty =
            DependencyProperty.Register("ApplyCommand",
                                        typeof(ICommand),
                                        typeof(MonitoringSettings),
                                        new PropertyMetadata(null));
        public ICommand ApplyCommand
        {
            get { return (ICommand)GetValue(ApplyCommandProperty); }
            set { SetValue(ApplyCommandProperty, value); }
        }
        /// <summary>
        /// Defaults to true. The address callback sets it to false when the typed address cannot be
        /// parsed and back to true when it can, and ApplySettings reads it.
        /// </summary>
        public static readonly DependencyProperty MonitoringAddressCorrectProperty =
            DependencyProperty.Register("MonitoringAddressCorrect",
                                        typeof(bool),
                                        typeof(MonitoringSettings),
                                        new PropertyMetadata(true));

        public bool MonitoringAddressCorrect
        {
            get { return (bool)GetValue(MonitoringAddressCorrectProperty); }
            set { SetValue(MonitoringAddressCorrectProperty, value); }
        }
        /// <summary>
        /// Holds the password as edited. The empty default is replaced in the constructor by
        /// MonitoringInfo.MonitoringPass.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.Register("Password",
                                        typeof(string),
                                        typeof(MonitoringSettings),
                                        new PropertyMetadata(""));
        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }

        /// <summary>
        /// The default address is used only until the constructor assigns the stored URL. Each
        /// later change runs PropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty MonitoringAddressProperty =
            DependencyProperty.Register("MonitoringAddress",
                                        typeof(string),
                                        typeof(MonitoringSettings),
                                        new PropertyMetadata("localHost:8889", PropertyChangedCallback));

        /// <summary>
        /// Normalises a changed address into MonitoringInfo.MonitoringUrl by extracting the host
        /// and port and formatting them again.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject e,
                                                    DependencyPropertyChangedEventArgs args)
        {
            var newValue = (string)args.NewValue;
            MonitoringSettings window = e as MonitoringSettings;
            // Returns quietly if the callback fires on any object other than this dialog.
            if (window == null)
                return;
            try
            {
                var host = UrlHelper.GetHostFromUrl(newValue);
                // Passes 8889 as the fallback port argument, which matches the port in the
                // registered default address.
                var port = UrlHelper.GetPortFromUrl(newValue, 8889);
                var url = UrlFormatter.FormatUrl(host, port);
                window._monitoringInfo.MonitoringUrl = url;
                window.MonitoringAddressCorrect = true;
            }
            catch (Exception)
            {
                // Any exception from parsing or formatting marks the address as invalid.
                // MonitoringUrl then keeps the last value that parsed.
                window.MonitoringAddressCorrect = false;
                return;
            }
        }

        public string MonitoringAddress
        {
            get { return (string)GetValue(MonitoringAddressProperty); }
            set { SetValue(MonitoringAddressProperty, value); }
        }

        public MonitoringInfo MonitoringInfo { get { return _monitoringInfo; } }

        /// <summary>
        /// Rows shown in LbMonitorningChannels. When a check-all row is present, it sits at index 0
        /// and has ServerId Guid.Empty.
        /// </summary>
        readonly ObservableCollection<ServerForMonitoring>
            _serversToMonitoring = new ObservableCollection<ServerForMonitoring>();
        public MonitoringSettings(MonitoringInfo monitoringInfo, System.Collections.Generic.List<SecServer> servers)
        {
            // Must be assigned before MonitoringAddress is set, because the change callback writes
            // into _monitoringInfo.
            _monitoringInfo = monitoringInfo;
            InitializeComponent();
            Password = _monitoringInfo.MonitoringPass;
            // The callback runs only if the stored URL differs from the default, and then writes
            // back the normalised form.
            MonitoringAddress = _monitoringInfo.MonitoringUrl;
            LbMonitorningChannels.ItemsSource = _serversToMonitoring;
            var pushInterval = _monitoringInfo.MonitoringPushIntervalMs;
            ApplyCommand = new RelayCommand(ApplySettings);
            // Selects the interval item whose Tag string equals the stored value. For example,
            // 5000 selects the item tagged "5000".
            foreach (ComboBoxItem cbi in ComboBoxPushInterval.Items)
            {
                if ((string)cbi.Tag == pushInterval.ToString())
                {
                    cbi.IsSelected = true;
                }
            }

            // If no tag matched, the first item is selected, so ApplySettings always has a
            // SelectedItem to read.
            if (ComboBoxPushInterval.SelectedItem == null)
            {
                ComboBoxPushInterval.SelectedItem = ComboBoxPushInterval.Items[0];
            }

            // Stays true only if every server's Id is already in ServerForMonitoring. This value
            // becomes the initial state of the check-all row.
            var allSelected = true;
            foreach (var server in servers)
            {
                var f = monitoringInfo.ServerForMonitoring.Any(a => a == server.Id);
                if (!f)
                {
                    allSelected = false;
                }
                _serversToMonitoring.Add(new ServerForMonitoring
                {
                    ServerId = server.Id,
                    ServerName = server.Name,
                    ServerUrl = "     [" + server.GetServerUrl() + "]",
                    UsedForMonitoring = f
                });
            }

            // With three or fewer servers, no check-all row is added. For an empty server list,
            // allSelected is therefore never used.
            if (_serversToMonitoring.Count < 4)
                return;
            // The check-all row is marked with Guid.Empty. ApplySettings skips it, and
            // CheckMonitoring treats it as the toggle for every row.
            _serversToMonitoring.Insert(0, new ServerForMonitoring
            {
                ServerId = Guid.Empty,
                ServerName = "",
                ServerUrl = Localization.Strings.Configurator.Monitoring.CheckUnckeckAll,
                UsedForMonitoring = allSelected
            });
        }
        /// <summary>
        /// Copies the dialog values into MonitoringInfo. Setting DialogResult then closes the
        /// window when it was opened with ShowDialog.
        /// </summary>
        private void ApplySettings(object o)
        {
            _monitoringInfo.MonitoringPass = Password;
            // When the address parses, this stores the text as typed, replacing the normalised URL
            // that the change callback wrote; otherwise the last good URL is kept.
            if (MonitoringAddressCorrect)
                _monitoringInfo.MonitoringUrl = MonitoringAddress;
            // Rebuilds the list from the checked rows. Guid.Empty is filtered out so that the
            // check-all row is never stored as a server.
            _monitoringInfo.ServerForMonitoring.Clear();
            foreach (ServerForMonitoring sfm in _serversToMonitoring.Where(a => a.UsedForMonitoring).ToList())
            {
                if (sfm.ServerId != Guid.Empty)
                    _monitoringInfo.ServerForMonitoring.Add(sfm.ServerId); //сервера, которые надо мониторить
            }

            // Int32.Parse throws FormatException if the selected item's Tag is not an integer
            // string.
            string tag = (string)((ComboBoxItem)ComboBoxPushInterval.SelectedItem).Tag;
            _monitoringInfo.MonitoringPushIntervalMs = Int32.Parse(tag);
            DialogResult = true;
        }

        private void CheckMonitoring(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox == null)
                return;
            // For a server row, the stored list is replaced with the Ids of all rows whose
            // UsedForMonitoring is currently set.
            if (((ServerForMonitoring)checkBox.DataContext).ServerId != Guid.Empty)
            {
                var listSfm = _serversToMonitoring.Where(a => a.UsedForMonitoring).ToList();
                _monitoringInfo.ServerForMonitoring.Clear();
                foreach (ServerForMonitoring sfm in listSfm)
                {
                    _monitoringInfo.ServerForMonitoring.Add(sfm.ServerId); //сервера, которые надо мониторить
                }
            }
            else
            {
                // For the check-all row, every row, including the check-all row itself, is set to
                // match that box's checked state. Afterwards the stored list is rebuilt from the
                // rows that are set, so unchecking leaves it empty.
                if (checkBox.IsChecked == true)
                {
                    foreach (ServerForMonitoring serverForMonitoring in _serversToMonitoring)
                    {
                        serverForMonitoring.UsedForMonitoring = true;
                    }
                }
                else
                {
                    foreach (ServerForMonitoring serverForMonitoring in _serversToMonitoring)
                    {
                        serverForMonitoring.UsedForMonitoring = false;
                    }
                }
                var listSfm = _serversToMonitoring.Where(a => a.UsedForMonitoring).ToList();
                _monitoringInfo.ServerForMonitoring.Clear();
                foreach (ServerForMonitoring sfm in listSfm)
                {
                    _monitoringInfo.ServerForMonitoring.Add(sfm.ServerId); //сервера, которые надо мониторить
                }
            }
        }
        /// <summary>
        /// Opens the email settings window only after the view model has loaded. As an async void
        /// handler, any exception is caught here and logged rather than thrown to the dispatcher.
        /// </summary>
        private async void ConfigureMonitoringEmail_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var monitoringEmailSettingsView = new MonitoringEmailSettingsView();
                var monitoringEmailSettingsVm = new MonitoringEmailSettingsVm(MonitoringAddress, Password);
                // Errors reported by the view model are shown through the view's ShowMessage.
                monitoringEmailSettingsVm.ErrorHappend += monitoringEmailSettingsView.ShowMessage;
                var result = await monitoringEmailSettingsVm.Load();
                // When loading fails, a message box is shown and no window is opened.
                if (!result)
                {
                    McMessageBox.Show(this, Localization.Strings.Configurator.Monitoring.ErrorGetEmailSettings,
                                      "");
                    return;
                }
                monitoringEmailSettingsView.DataContext = monitoringEmailSettingsVm;
                var mcStyledWindow = new McStyledWindow
                {
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Content = monitoringEmailSettingsView,
                    Title = Localization.Strings.Configurator.Monitoring.EmailSettingsWindowHeader,
                    Owner = GUIcommon.FindActiveWindow()
                };
                // The window closes when the view model raises ApplySettings.
                monitoringEmailSettingsVm.ApplySettings += mcStyledWindow.Close;
                mcStyledWindow.ShowDialog();
            }
            catch (Exception exception)
            {
                ExceptionLogger.LogError(exception, "Ошибка при открытии окна настроек email мониторинга");
            }
        }

        /// <summary>
        /// Uses a successful Load with the current address and password as the connection test. The
        /// result selects either the success message or the failure message.
        /// </summary>
        private async void TestConnection_OnClick(object sender, RoutedEventArgs e)
        {
            var monitoringEmailSettingsVm = new MonitoringEmailSettingsVm(MonitoringAddress, Password);
            var result = await monitoringEmailSettingsVm.Load();

            McMessageBox.Show(this,
                              result
                                  ? Localization.Strings.Configurator.Monitoring.CheckConnectionSuccessMessage
                                  : Localization.Strings.Configurator.Monitoring.CheckConnectionFailureMessage,
                              Localization.Strings.Configurator.Monitoring.CheckConnectionTitle);
        }
    }
}
