/*
 * Dialog for entering a new host for one server. The input is pre-filled from the auth history and
 * from the given host unless that host is localhost. A 100 ms timer keeps recomputing
 * IsCorrectServerUrl from the current input. The change command runs SaveServerIp inside a wait
 * dialog, then writes the new Ip into the shared CommonConfig and closes with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Authentication;
using Gardalor.GUI.WaitDialog;
using Gardalor.Util;
using GUI;

namespace Configurator.ConfigStorage
{
	/// <summary>
	/// Логика взаимодействия для ChangeServerIpWindow.xaml
	/// </summary>
	public partial class ChangeServerIpWindow
	{
		private readonly AdvancedConfigProvider _connectedConfigProvider;
		private readonly Guid _serverId;
		/// <summary>
		/// This is the caller's own instance, which is changed after a successful save, so the
		/// caller sees the new Ip.
		/// </summary>
		private readonly CommonConfig _commonConfig;

		public ICommand ChangeServerHostCommand
		{
			get { return (ICommand)GetValue(ChangeServerHostCommandProperty); }
			set { SetValue(ChangeServerHostCommandProperty, value); }
		}

		public static readonly DependencyProperty ChangeServerHostCommandProperty =
			DependencyProperty.Register("ChangeServerHostCommand", typeof(ICommand), typeof(ChangeServerIpWindow), new PropertyMetadata(null));

		public ICommand CancelCommand
		{
			get { return (ICommand)GetValue(CancelCommandProperty); }
			set { SetValue(CancelCommandProperty, value); }
		}

		public static readonly DependencyProperty CancelCommandProperty =
			DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(ChangeServerIpWindow), new PropertyMetadata(null));

		public bool IsCorrectServerUrl
		{
			get { return (bool)GetValue(IsCorrectServerUrlProperty); }
			set { SetValue(IsCorrectServerUrlProperty, value); }
		}

		public static readonly DependencyProperty IsCorrectServerUrlProperty =
			DependencyProperty.Register("IsCorrectServerUrl", typeof(bool), typeof(ChangeServerIpWindow), new PropertyMetadata(false));

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the handler
		/// marshals its work to the UI thread.
		/// </summary>
		private readonly System.Timers.Timer _timerServerFinder = new System.Timers.Timer();

		public ChangeServerIpWindow(AdvancedConfigProvider connectedConfigProvider, Guid serverId, CommonConfig commonConfig,
									string serverHost, string serverUrl, AuthInfo authInfo)
		{
			_connectedConfigProvider = connectedConfigProvider;
			_serverId = serverId;
			_commonConfig = commonConfig;
			InitializeComponent();

			ChangeServerHostCommand = new RelayCommand(ChangeServerHost);
			CancelCommand = new RelayCommand(o =>
			{
				DialogResult = false;
			});

			var authHistory = new AuthHistoryController();
			authHistory.LoadServersHistory();
			ServerInfoView.Initialize(authHistory, new List<string>());
			ServerInfoView.FillAdaptersListAndSetFirst(serverUrl, authInfo);
			// A localhost or empty host is not filled in, so the value set by
			// FillAdaptersListAndSetFirst stays.
			if (!string.IsNullOrEmpty(serverHost) && !UrlHelper.IsLocalHostUrl(serverHost))
				ServerInfoView.ServerUrlText = serverHost;

			_timerServerFinder.Interval = 100;
			_timerServerFinder.Elapsed += CheckIsCorrectServerUrl;
			_timerServerFinder.Start();
		}
			
		public void SetServerHost(string serverHost)
		{
			ServerInfoView.ServerUrlText = serverHost;
		}

		/// <summary>
		/// метод который начинает изменение сервера при нажатии кнопки
		/// </summary>
		private void ChangeServerHost(object obj)
		{
			// The host is read once, when the command runs. The returned action captures that
			// value.
			string changedServerHost = UrlHelper.GetHostFromUrl(ServerInfoView.ServerUrl);
			ConfiguratorStorageHelper.WaitDialogWithTryCatch(ChangeServerIp(changedServerHost),
				() =>
				{
					DialogResult = true;
				},
				this, false);
		}

		/// <summary>
		/// проверка корректна ли запись сервера моей и делает ли ее корректной то есть в Ок попадет только корректная запись
		/// </summary>
		private void CheckIsCorrectServerUrl(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
		{
			// The dependency property must be set on the window's dispatcher thread, not on the
			// timer's thread.
			GUIcommon.BeginInvokeIfRequired(() =>
			{
				try
				{
					string newServerHost = UrlHelper.GetHostFromUrl(ServerInfoView.ServerUrl);
					// Empty and localhost hosts are invalid, and any parsing exception also counts
					// as invalid.
					IsCorrectServerUrl = !UrlHelper.IsLocalHostUrl(newServerHost) && !string.IsNullOrEmpty(newServerHost);
				}
				catch (Exception)
				{
					IsCorrectServerUrl = false;
				}
			});
		}

		/// <summary>
		/// Метод для изменения хоста сервера
		/// </summary>
		private WaitDialogAction ChangeServerIp(string newServerIp)
		{
			// The wait dialog runs this delegate later, and it returns null.
			return host =>
			{
				WaitDialogHelper dialogHelper = new WaitDialogHelper(3, string.Empty);
				_connectedConfigProvider.SaveServerIp(_serverId, newServerIp,
				                                      _commonConfig, dialogHelper);
				// The config is updated only after SaveServerIp returns. An exception from it
				// skips this loop and leaves the config unchanged.
				foreach (SecServer server in _commonConfig.Servers.Where(secServer => secServer.Id == _serverId))
				{
					server.Ip = newServerIp;
				}
				return null;
			};
		}
	}
}
