/*
 * Lists the servers from a CommonConfig and checks each one in a BackgroundWorker, showing a
 * status per row. On Loaded the config comes from a CheckServersStatesVm data context, and rows
 * are built with empty status. The worker asks each server for its config info and reports a
 * CheckChange twice per server: first a checking status, then the result. ProgressChanged applies
 * each change to the matching rows. Unloading cancels the run, and loading again while the worker
 * is busy queues a restart for when the current run completes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Network;
using Gardalor.Util;
using GUISDK.Helpers;
using Localization;

namespace Configurator.TabServers
{
	public partial class CheckServersStates : UserControl
	{
		#region Private fields

		/// <summary>
		/// Bound as the list's ItemsSource; rows are changed only from StartChecking and
		/// ProgressChanged.
		/// </summary>
		private readonly	  ObservableCollection<CheckDataSource> _checkSrcList = new ObservableCollection<CheckDataSource>();
		private readonly BackgroundWorker _worker = new BackgroundWorker();
		private CommonConfig _commonConfig;
		/// <summary>
		/// Set when a new run is requested while the worker is busy; read and cleared by the
		/// completion handler.
		/// </summary>
		private bool _restartPending;

		#endregion Private fields

		#region Constructors

		public CheckServersStates()
		{
			InitializeComponent();
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;
		}

		#endregion Constructors

		#region Private methods

		private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
		{
			// Clearing the flag keeps a run cancelled by unloading from restarting. Cancellation
			// is checked only between servers, so a request already in progress still finishes.
			_restartPending = false;
			_worker.CancelAsync();
		}

		private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			// Without a CheckServersStatesVm data context nothing is listed or checked.
			var checkServersStatesVm = DataContext as CheckServersStatesVm;
			if (checkServersStatesVm == null)
			{
				return;
			}
			StartChecking(checkServersStatesVm.CommonConfig);
		}
			
		private void StartChecking(CommonConfig config)
		{
			_commonConfig = config;
			_checkSrcList.Clear();
			
			foreach (var item in config.Servers)
			{
				var checkElem = new CheckDataSource
				{
					ServerId = item.Id,
					ServerName = item.Name,
					Status = ""
				};
				_checkSrcList.Add(checkElem);				
			}

			LvServers.ItemsSource = _checkSrcList;
			_worker.WorkerReportsProgress = true;
			_worker.WorkerSupportsCancellation = true;
			// Handlers are detached before being attached, so a second Loaded event does not attach
			// them twice. If the worker is still busy, the run starts again when it completes.
			_worker.DoWork -= worker_DoWork;
			_worker.ProgressChanged -= worker_ProgressChanged;
			_worker.RunWorkerCompleted -= worker_RunWorkerCompleted;
			_worker.DoWork += worker_DoWork;
			_worker.ProgressChanged += worker_ProgressChanged;
			_worker.RunWorkerCompleted += worker_RunWorkerCompleted;
			if (_worker.IsBusy)
			{
				_restartPending = true;
				return;
			}
			_worker.RunWorkerAsync();
		}

		/// <summary>
		/// Starts the queued run that StartChecking could not start while the worker was busy.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (_restartPending)
			{
				_restartPending = false;
				_worker.RunWorkerAsync();
			}
		}

		void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			var checkChange = e.UserState as CheckChange;
			if (checkChange != null)
			{
				foreach (var checkElem in _checkSrcList)
				{
					// The loop does not stop at the first match, so every row with this server id
					// is updated.
					if (checkElem.ServerId == checkChange.ServerId)
					{
						checkElem.Status = checkChange.NewStatus;
					}
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread and reports through ReportProgress only. With three servers
		/// the percentages are 0, 33, 33, 66, 66 and 100. An empty server list reports nothing.
		/// </summary>
		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			int serversCount = _commonConfig.ServersCount;
			int servNum = 0;

			foreach (var server in _commonConfig.Servers)
			{
				if(_worker.CancellationPending)
				{
					return;
				}

				_worker.ReportProgress(100 * servNum / serversCount, new CheckChange(server.Id, Strings.Configurator.CheckServersStatesForm.InCheckingStatus));

				var protocol = NetworkProtocol.Http;
				ServerUrls urls = server.GetServerUrls(protocol);
				string resStr;
				try
				{
					var configInfo = (ServerInfo)ServerRequestShell.GetSingleModelObject(new ServerInfoRequest(urls));

					// An empty ConfigId means the server is not configured; a different id means
					// it belongs to another configuration; otherwise the row shows the config name
					// and its time stamp in local time.
					if (configInfo.ConfigId == Guid.Empty)
					{
						resStr = Strings.Configurator.CheckServersStatesForm.ServerIsNotConfigured;
					}
					else if (configInfo.ConfigId != _commonConfig.Id)
					{
						resStr = Strings.Configurator.CheckServersStatesForm.ServerBelongsToAnotherSystem;
					}
					else
					{
						resStr = string.Format(Strings.Configurator.CheckServersStatesForm.ServerInfo, configInfo.ConfigName, configInfo.ConfigTimeStamp.ToLocalTime());
					}
				}
				catch (ServerLicenseException)
				{
					resStr = Strings.Common.MsgIncorrectLicense;
				}
				catch (ServerArchiveFilesCorrupted)
				{
					resStr = Strings.Common.MsgArchiveFilesCorrupted;
				}
				catch (Gardalor.ClientServer.ClientLib.ServerConnectionException)
				{
					resStr = Strings.Common.MsgServerUnavailable;
				}
				catch (Exception ex)
				{
                    HandleExceptionsHelper.OfferSend(ex);
					resStr = Strings.Common.MsgServerUnavailable;
				}
				servNum += 1;
				_worker.ReportProgress(100 * servNum / serversCount,  new CheckChange(server.Id, resStr));
			}
		}

		#endregion Private methods

		#region For own

		private class CheckDataSource : BaseViewModel
		{
			public Guid ServerId
			{
				get { return NotifyPropertyGet(() => ServerId); }
				set { NotifyPropertySet(() => ServerId, value); }
			}

			public string ServerName
			{
				get { return NotifyPropertyGet(() => ServerName); }
				set { NotifyPropertySet(() => ServerName, value); }
			}

			public string Status
			{
				get { return NotifyPropertyGet(() => Status); }
				set { NotifyPropertySet(() => Status, value); }
			}
		}

		private class CheckChange
		{
			public Guid ServerId { get; private set; }
			public string NewStatus { get; private set; }

			public CheckChange(Guid serverId, string newStatus)
			{
				ServerId = serverId;
				NewStatus = newStatus;
			}
		}

#endregion


	}
}
