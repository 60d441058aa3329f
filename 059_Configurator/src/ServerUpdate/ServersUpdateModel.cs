/*
 * Drives server updates from the configurator: an installer file is unpacked, turned into prepared
 * packages per server type, sent to chosen servers, and then installed or rolled back through
 * server requests. Upload progress is one 0–100 value, with unpacking filling the first half and
 * package preparation the second. Per-server status comes from a background data collector that
 * refreshes a dictionary keyed by server id, shared with user actions under _lockObj. User actions
 * set a freeze time for a server so collector refreshes leave its state alone until that time
 * passes. Construction through CreateAndRun is expected, because Initialize creates the dictionary
 * and collector that Dispose, GetUpdateStatus and the per-server methods read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.DynamicDataCollecting;
using Gardalor.FileSystem;
using Gardalor.GUI;
using static Gardalor.PlatformDependent.PlatformInfo;
using Gardalor.Server;
using Gardalor.ServerUpdate;
using Gardalor.ServerUpdate.Requests;
using Configurator.ServerUpdate.FileSystem;
using GUISDK.Helpers;

namespace Configurator.ServerUpdate
{
	internal class ServersUpdateModel : IDisposable, IServersUpdateModel
	{
		private readonly Gardalor.IMcLogger _logger = Logger.CreateLogger("ServerUpdate");
		private readonly object _lockObj = new object();

		/// <summary>
		/// Server list used for every id lookup and handed to the collector; SetServers replaces
		/// it.
		/// </summary>
		private IEnumerable<SecServer> _servers;
		private readonly ServerCredentials _credentials;
		private UpdateUploadStates _updateUploadState = UpdateUploadStates.NotStarted;
		private int _updateUploadProgress;
		private string _uploadedUpdateVersion;
		/// <summary>
		/// Status of each server as callers see it; SetServers replaces it wholesale and
		/// DataCollectorOnDataUpdated replaces single entries, both under _lockObj.
		/// </summary>
		private Dictionary<Guid, ServerUpdateInfo> _serversUpdateInfoDict;
		/// <summary>
		/// Source of the periodic per-server refreshes; recreated whenever the server list changes.
		/// </summary>
		private DynamicDataAutoCollector<ServerUpdateInfo> _dataCollector;
		/// <summary>
		/// Last send progress reported per server id; GetUpdateStatus hands out a copy.
		/// </summary>
		private readonly Dictionary<Guid, int> _downloadUpdateProgress;
		/// <summary>
		/// Per server, the moment until which collector refreshes are ignored; written only by
		/// OverrideServerUpdateState.
		/// </summary>
		private readonly Dictionary<Guid, DateTime> _serverUpdateInfoFreezeTimes;
		private readonly ServerUpdatePacketSender _serverUpdatePacketSender;
		private readonly UpdatePacketPreparer _updatePacketPreparer;
		private readonly UpdateUnpacker _updateUnpacker;
		/// <summary>
		/// Stays Guid.Empty until the background request in GetLocalServerId returns a ServerInfo,
		/// so IsCurrentServer is false for real ids until then.
		/// </summary>
		private Guid _currentServerId;

		// Âðåìÿ çàìîðàæèâàíèÿ ñîáñòâåííîãî ñòàòóñà îáíîâëåíèÿ ñåðâåðà åñëè ñåðâåð æäàë åãî ñëèøêîì äîëãî
		//  Íàïðèìåð ìû îáíàðóæèëè ÷òî ñåðâåð ãîòîâ ê îáíîâëåíèþ, îáíîâèëè åãî ÑÀÑ îáúåêò â êîíôèãóðàòîðå è â äàííîì ñîñòîÿíèè îí îò ñåðâåðà ïðèõîäèò íåêîòîðîå âðåìÿ
		// Äàííîå çàìîðàæèâàíèå ñáðàñûâàåòñÿ åñëè ñòàòóñû ðàçëè÷àþòñÿ
		private const int DefaultFreezeTimeStateSeconds = 15;

		/// <summary>
		/// Raised with a fresh snapshot on upload state changes and on state overrides;
		/// progress-only changes do not raise it, so progress is seen by calling GetUpdateStatus.
		/// </summary>
		public event Action<OverallUpdateStatus> UpdateStatusChanged;

		/// <summary>
		/// Wires the unpacker, package preparer and sender to this model's handlers but creates
		/// neither the status dictionary nor the collector; Initialize does that.
		/// </summary>
		public ServersUpdateModel(IEnumerable<SecServer> allServers, ServerCredentials credentials)
		{
			_servers = allServers;
			_credentials = credentials;
			if (allServers == null)
			{
				throw new ArgumentNullException(nameof(allServers));
			}

			// Runs without being awaited, so the constructor returns before the local server id is
			// known.
			Task.Run(GetLocalServerId);

			_downloadUpdateProgress = new Dictionary<Guid, int>();
			_serverUpdateInfoFreezeTimes = new Dictionary<Guid, DateTime>();

			// Both folders sit under the update directory: the unpacker writes installer files to
			// the first, and the preparer reads them as its source and writes packages to the
			// second.
			var installerFilesDir = Path.Combine(Settings.Ds.UpdateDir, "CommonInstallerFiles");
			var preparedUpdatePackagesDir = Path.Combine(Settings.Ds.UpdateDir, "PreparedUpdatePackages");
			var currentServerEdition = GetCurrentServerEdition();

			_updateUnpacker = new UpdateUnpacker(installerFilesDir, currentServerEdition);
			_updateUnpacker.UpdateUnpackSuccess += UpdateUnpackSuccess;
			_updateUnpacker.UpdateUnpackError += UpdateUnpackError;
			_updateUnpacker.UpdateUnpackProgressChanged += UpdateUnpackProgressChanged;

			var sourceDirectoryWrapper = new DirectoryWrapper(installerFilesDir);
			var destinationDirectoryWrapper = new DirectoryWrapper(preparedUpdatePackagesDir);
			var fileArchiver = new FileArchiver();

			_updatePacketPreparer = new UpdatePacketPreparer(sourceDirectoryWrapper, destinationDirectoryWrapper, fileArchiver)
			{ 
				Logger = _logger 
			};
			_updatePacketPreparer.PreparingProgressChanged += UpdatePacketPreparerOnPreparingProgressChanged;
			_updatePacketPreparer.PreparingCanceled += UpdatePacketPreparerOnPreparingCanceled;

			_serverUpdatePacketSender = new ServerUpdatePacketSender();
			_serverUpdatePacketSender.SendingCompleted += ServerUpdatePacketSenderOnSendingCompleted;
			_serverUpdatePacketSender.ProgressChanged += ServerUpdatePacketSenderOnSendingProgressChanged;
		}

		/// <summary>
		/// Builds the model and runs Initialize, which checks for existing packages and starts
		/// status collection.
		/// </summary>
		public static ServersUpdateModel CreateAndRun(IEnumerable<SecServer> allServers, ServerCredentials credentials)
		{
			var serverUpdateModel = new ServersUpdateModel(allServers, credentials);
			serverUpdateModel.Initialize();

			return serverUpdateModel;
		}

		private bool _disposed;
		/// <summary>
		/// Runs once; later calls return at the flag. Detaches the component handlers, disposes the
		/// collector and cancels any running unpack, so _dataCollector must already exist.
		/// </summary>
		public void Dispose()
		{
			if (_disposed)
			{
				return;
			}

			_disposed = true;
			_updatePacketPreparer.PreparingProgressChanged -= UpdatePacketPreparerOnPreparingProgressChanged;
			_updatePacketPreparer.PreparingCanceled -= UpdatePacketPreparerOnPreparingCanceled;
			_updateUnpacker.UpdateUnpackSuccess -= UpdateUnpackSuccess;
			_updateUnpacker.UpdateUnpackError -= UpdateUnpackError;
			_updateUnpacker.UpdateUnpackProgressChanged -= UpdateUnpackProgressChanged;
			_serverUpdatePacketSender.SendingCompleted -= ServerUpdatePacketSenderOnSendingCompleted;
			_serverUpdatePacketSender.ProgressChanged -= ServerUpdatePacketSenderOnSendingProgressChanged;
			_dataCollector.Dispose();
			_updateUnpacker.CancelUnpack();
		}

		/// <summary>
		/// Rebuilds the status dictionary for the new list, keeping entries of servers still
		/// present. Example: old servers A and B, new servers B and C give B its existing info, C a
		/// new Unknown entry, and A is dropped. The old collector is detached and disposed first so
		/// its refreshes stop reaching this model.
		/// </summary>
		public void SetServers(List<SecServer> servers)
		{
			if (_dataCollector != null)
			{
				_dataCollector.DataUpdated -= DataCollectorOnDataUpdated;
				_dataCollector.Dispose();
			}

			_servers = servers;
			lock (_lockObj)
			{
				var rebuiltDict = new Dictionary<Guid, ServerUpdateInfo>();
				foreach (var server in _servers)
				{
					ServerUpdateInfo existingInfo;
					if (_serversUpdateInfoDict != null && _serversUpdateInfoDict.TryGetValue(server.Id, out existingInfo))
					{
						rebuiltDict[server.Id] = existingInfo;
					}
					else
					{
						rebuiltDict[server.Id] = new ServerUpdateInfo{
							ServerId = server.Id,
							ServerName = server.Name,
							ServerUpdateState = ServerUpdateStates.Unknown
						};
					}
				}
				_serversUpdateInfoDict = rebuiltDict;
			}
			// The new collector watches only the new server list.
			_dataCollector = new DynamicDataAutoCollector<ServerUpdateInfo>(
				new ServerUpdateInfoDynamicReceiver(_credentials, _servers)); // Âðåìÿ æèçíè êýøà äåôîëòîâîå
			_dataCollector.DataUpdated += DataCollectorOnDataUpdated;
		}

		private void Initialize()
		{
			// Runs before statuses are built so packages prepared in an earlier session count as
			// Uploaded at once.
			CheckCurrentUploadState();

			_serversUpdateInfoDict = new Dictionary<Guid, ServerUpdateInfo>();
			foreach (var server in _servers)
			{
				_serversUpdateInfoDict.Add(server.Id, new ServerUpdateInfo{
					ServerId = server.Id,
					ServerName = server.Name,
					ServerUpdateState = ServerUpdateStates.Unknown
				});
			}

			_dataCollector = new DynamicDataAutoCollector<ServerUpdateInfo>(
				new ServerUpdateInfoDynamicReceiver(_credentials, _servers)); // Âðåìÿ æèçíè êýøà äåôîëòîâîå
			_dataCollector.DataUpdated += DataCollectorOnDataUpdated;
		}

		/// <summary>
		/// If ready packages are found, their version is taken over and the state becomes Uploaded;
		/// otherwise the package folder is cleared and the state stays NotStarted. Raises no event.
		/// </summary>
		private void CheckCurrentUploadState()
		{
			_updateUploadState = UpdateUploadStates.NotStarted;
			var foundReadyPackages = _updatePacketPreparer.SearchReadyPackages();
			if (foundReadyPackages)
			{
				_uploadedUpdateVersion = _updatePacketPreparer.PreparedPackagesVersion;
				_updateUploadState = UpdateUploadStates.Uploaded;
			}
			else
			{
				_updatePacketPreparer.ClearDestinationFolder();
			}
		}

		/// <summary>
		/// Asks the server at a fixed local address for its info; on a non-ServerInfo result the id
		/// stays unchanged.
		/// </summary>
		private void GetLocalServerId()
		{
			var request = new ServerInfoRequest(new ServerUrls("http://127.0.0.1:8080"));
			var resultObj = request.Do() as ServerInfo;

			if (resultObj != null)
			{
				_currentServerId = resultObj.ServerId;
			}
		}
		#region Ïóáëè÷íûé èíòåðôåéñ

		/// <summary>
		/// The list and progress dictionary are copies, so callers cannot change the model's
		/// collections, though the ServerUpdateInfo objects in the list are the same instances the
		/// model holds.
		/// </summary>
		public OverallUpdateStatus GetUpdateStatus()
		{
			return new OverallUpdateStatus{
				UpdateUploadState = _updateUploadState,
				UpdateUploadProgress = _updateUploadProgress,
				ServersUpdateInfo = new List<ServerUpdateInfo>(_serversUpdateInfoDict.Values),
				UploadedUpdateVersion = _uploadedUpdateVersion,
				DownloadUpdateProgress = new Dictionary<Guid, int>(_downloadUpdateProgress),
			};

		}

		/// <summary>
		/// Resets progress, announces InProgress and unpacks on the thread pool; the following
		/// preparation step is started by UpdateUnpackSuccess, not by this method.
		/// </summary>
		public async Task UploadUpdate(string commonInstallerFilePath)
		{
			_updateUploadProgress = 0;
			ChangeUpdateUploadState(UpdateUploadStates.InProgress);

			await Task.Run(() => _updateUnpacker.Unpack(commonInstallerFilePath));
		}

		/// <summary>
		/// Announces Canceling first. While unpacking, the unpack is cancelled and the folder check
		/// resets the state to NotStarted or Uploaded; while preparing, the PreparingCanceled
		/// handler resets it later. If neither is running, the state stays Canceling.
		/// </summary>
		public async Task CancelUpload()
		{
			ChangeUpdateUploadState(UpdateUploadStates.Canceling);

			if (_updateUnpacker.CurrentUpdatingState == UnpackUpdatingState.Updating)
			{
				await Task.Run(_updateUnpacker.CancelUnpack);
				CheckCurrentUploadState();
				return;
			}

			if (_updatePacketPreparer.IsPreparingProcessing)
			{
				_updatePacketPreparer.CancelPreparing();
			}
		}

		/// <summary>
		/// Returns null for an unknown id and for any failure of the request, which is logged.
		/// </summary>
		public async Task<ServerInfo> GetServerInfo(Guid serverId)
		{
			return await Task.Run(() =>
			{
				try
				{
					var foundServer = FindSecServerById(serverId);
					if (foundServer == null)
					{
						return null;
					}
					var serverUrls = foundServer.GetServerUrls(_credentials.NetworkProtocol);
					var serverInfoRequest = new ServerInfoRequest(serverUrls);
					return (ServerInfo)serverInfoRequest.DoAndGet();
				}
				catch (Exception ex)
				{
					Logger.LogExceptionCatch(ex, @"Error trying to find out information about the server in CAS");
					return null;
				}
			});
		}
		#endregion
		#region Âñïîìîãàòåëüíûå ìåòîäû

		/// <summary>
		/// True when the server's version is higher than the version downloaded to it, e.g. "5.2"
		/// against "5.1". System.Version throws on null or malformed strings, and the indexer
		/// throws for an id not in the dictionary.
		/// </summary>
		public bool CheckIfDowngrade(Guid serverId)
		{
			var serverUpdateInfo = _serversUpdateInfoDict[serverId];
			var serverVersion = new Version(serverUpdateInfo.ServerVersion);
			var downloadedUpdateVersion = new Version(serverUpdateInfo.DownloadedUpdateVersion);

			return serverVersion > downloadedUpdateVersion;
		}

		public bool IsCurrentServer(Guid serverId)
		{
			return serverId == _currentServerId;
		}

		/// <summary>
		/// True if at least one server has auto update enabled; false for an empty list.
		/// </summary>
		public bool IsAnyServerSupportAutoUpdate()
		{
			return _servers.Any(server => !PlatformDisabledFeatureChecker
				.IsFeatureDisabled(PlatformDisabledFeatures.AutoUpdate, server));
		}

		/// <summary>
		/// Returns an empty string when no server has that id.
		/// </summary>
		public string GetServerIpById(Guid serverId)
		{
			var server = FindSecServerById(serverId);
			if (server == null)
			{
				return string.Empty;
			}
			return server.Ip;
		}
		#endregion
		#region Çàãðóçêà îáíîâëåíèÿ íà ñåðâåð

		/// <summary>
		/// Sends the prepared package to one server. The state is frozen with int.MaxValue seconds
		/// so refreshes cannot overwrite UpdateDownloading while the send starts; the
		/// sending-started handler shortens it to the default freeze, and a failure sets a zero
		/// freeze so the next refresh shows the real state before rethrowing.
		/// </summary>
		public async Task DownloadUpdateToServer(Guid serverId)
		{
			var server = FindSecServerById(serverId);

			_downloadUpdateProgress[serverId] = 0;

			OverrideServerUpdateState(serverId, ServerUpdateStates.UpdateDownloading, int.MaxValue);
			// Subscribed per call and removed in finally, so this handler is attached only while a
			// send is in progress.
			_serverUpdatePacketSender.SendingToServerStarted += ServerUpdatePacketSenderOnSendingStarted;

			try
			{
				var serverType = _serversUpdateInfoDict[serverId].ServerType;
				// The package is picked by the server type last reported for that server.
				var preparedPackage = _updatePacketPreparer.GetPreparedPackage(serverType);
				await _serverUpdatePacketSender.SendUpdatePacketToServerAsync(
					server, _credentials.AuthInfo, preparedPackage, _credentials.NetworkProtocol);
			}
			catch (Exception)
			{
				OverrideServerUpdateState(serverId, ServerUpdateStates.UpdateDownloading, 0);
				throw;
			}
			finally
			{
				_serverUpdatePacketSender.SendingToServerStarted -= ServerUpdatePacketSenderOnSendingStarted;
			}
		}

		/// <summary>
		/// Replaces the open-ended freeze from DownloadUpdateToServer with
		/// DefaultFreezeTimeStateSeconds.
		/// </summary>
		private void ServerUpdatePacketSenderOnSendingStarted(SecServer server)
		{
			OverrideServerUpdateState(server.Id, ServerUpdateStates.UpdateDownloading, DefaultFreezeTimeStateSeconds);
		}

		public void CancelDownloadToServer(Guid serverId)
		{
			_serverUpdatePacketSender.CancelDownloadToServer(serverId);
		}

		/// <summary>
		/// Shows Installing for the freeze time, then sends the run-update request; an error
		/// returned by the request is thrown and surfaces through the awaited task.
		/// </summary>
		public async Task InstallUpdate(Guid serverId)
		{
			var server = FindSecServerById(serverId);

			OverrideServerUpdateState(serverId, ServerUpdateStates.Installing, DefaultFreezeTimeStateSeconds);

			var serverUrls = server.GetServerUrls(_credentials.NetworkProtocol);
			var command = new RunServerUpdateRequest(serverUrls, _credentials.AuthInfo);
			await Task.Run(() =>
			{
				var error = command.DoAndGetErrorIfHave();
				if (error != null)
				{
					throw error;
				}
			});
		}

		/// <summary>
		/// Sends the revert request with the configured credentials; on an authentication failure
		/// it retries once with the default AuthInfo. Any remaining error sets Unknown with a
		/// 2-second freeze and is rethrown.
		/// </summary>
		public async Task UndoUpdate(Guid serverId)
		{
			var server = FindSecServerById(serverId);

			OverrideServerUpdateState(serverId, ServerUpdateStates.Rolling, DefaultFreezeTimeStateSeconds);

			var serverUrls = server.GetServerUrls(_credentials.NetworkProtocol);
			var command = new RunServerRevertRequest(serverUrls, _credentials.AuthInfo);

			Exception error = null;
			await Task.Run(() => { error = command.DoAndGetErrorIfHave();});

			// Only an authentication failure triggers the retry; other errors go straight to the
			// final check.
			if (error != null && error is ServerNotAuthentificatedException)
			{
				_logger.LogInfo($"Did not go to the rollback command on the server " +
					$"{server.GetServerUrl()} with current logic password." +
					"Authentication error." +
					"Let's try with default.");
				var newCommand = new RunServerRevertRequest(serverUrls, Gardalor.AuthInfo.GetDefault());
				await Task.Run(() => { error = newCommand.DoAndGetErrorIfHave();});

				if (error != null && error is ServerNotAuthentificatedException)
				{
					_logger.LogInfo($"Rollback error on server {server.GetServerUrl()}." +
						$"Failed to be authenticated incl." +
						$"and with default logic password.");
				}
			}

			if (error != null)
			{
				// The short freeze lets the next collector refresh replace Unknown with the
				// server's actual state soon after.
				OverrideServerUpdateState(serverId, ServerUpdateStates.Unknown, 2);
				throw error;
			}
		}
		#endregion
		#region Îáðàáîò÷èêè ñîáûòèé èíòåðôåéñîâ

		/// <summary>
		/// Sets the state without taking _lockObj and raises UpdateStatusChanged with a new
		/// snapshot.
		/// </summary>
		private void ChangeUpdateUploadState(UpdateUploadStates newState)
		{
			_updateUploadState = newState;

			UpdateStatusChanged?.Invoke(GetUpdateStatus());
		}

		/// <summary>
		/// Runs package preparation on the thread pool. A failure is logged, shown to the user on
		/// the GUI thread and resets the state to NotStarted. Either way, the GUI-thread step then
		/// checks IsPackagesReady, and only then records the version, marks Uploaded and clears the
		/// installer folder in the background.
		/// </summary>
		private void UpdateUnpackSuccess(UpdateUnpackedEventArgs unpackedEventArgs)
		{
			var updateVersion = unpackedEventArgs.UpdateVersion;
			var updateServerEdition = unpackedEventArgs.UpdateServerEdition;
			var currentServerEdition = unpackedEventArgs.CurrentServerEdition;

			Task.Run(async () =>
			{
				try
				{
					await _updatePacketPreparer.PrepareAllPackagesAsync(updateVersion, updateServerEdition, currentServerEdition);
				}
				catch (Exception ex)
				{
					Logger.LogExceptionCatch(ex, "error while PrepareAllPackagesAsync");
					Invoking.BeginInvokeIfRequired(() => // show msgbox in GUI thread
					{
						GUIcommon.ShowInfo(Localization.Strings.Configurator.ServerUpdate.IncorrectPacketError);
					});
					ChangeUpdateUploadState(UpdateUploadStates.NotStarted);
				}
				Invoking.BeginInvokeIfRequired(() =>
				{
					if (_updatePacketPreparer.IsPackagesReady)
					{
						_uploadedUpdateVersion = updateVersion;
						ChangeUpdateUploadState(UpdateUploadStates.Uploaded);

						Task.Factory.StartNew(_updateUnpacker.TryClearCommonInstallerFolder);
					}
				});
			});
		}

		/// <summary>
		/// Runs through the dispatcher of the raising thread. An error of None is ignored; any
		/// other resets the state to NotStarted and then throws the exception from inside Invoke.
		/// </summary>
		private void UpdateUnpackError(UpdateUnpackException updateUnpackException)
		{
			Dispatcher.CurrentDispatcher.Invoke(() =>
			{
				if (updateUnpackException.UnpackUpdatingError == UnpackUpdatingError.None)
				{
					return;
				}

				ChangeUpdateUploadState(UpdateUploadStates.NotStarted);

				throw updateUnpackException;
			});
		}

		/// <summary>
		/// Starts clearing the installer folder in the background, resets the state to NotStarted
		/// and forgets the uploaded version.
		/// </summary>
		private void UpdatePacketPreparerOnPreparingCanceled()
		{
			Dispatcher.CurrentDispatcher.Invoke(() =>
			{
				// Îòìåíà àïäåéòà - ïîñëå òîãî êàê ÷èñòèì, è ñòàòóñîì ãîòîâíîñòè
				Task.Factory.StartNew(_updateUnpacker.TryClearCommonInstallerFolder);

				ChangeUpdateUploadState(UpdateUploadStates.NotStarted);
				_uploadedUpdateVersion = null;
			});
		}

		private void UpdateUnpackProgressChanged(int progress)
		{
			Dispatcher.CurrentDispatcher.Invoke(() =>
			{
				// Maps unpack progress to the first half of the bar: 80 becomes 40.
				_updateUploadProgress = progress / 2; // 50% - çàãðóçêà, 50% - ðàñïàê
			});
		}

		private void UpdatePacketPreparerOnPreparingProgressChanged(int progress)
		{
			Dispatcher.CurrentDispatcher.Invoke(() =>
			{
				// Maps preparation progress to the second half: 30 becomes 50 + 15 = 65.
				_updateUploadProgress = 50 + (progress / 2);
			});
		}

		/// <summary>
		/// Sets the state and clears the error for a known server, then records the freeze end; the
		/// freeze is recorded even for ids not in the dictionary. The event is raised outside the
		/// lock.
		/// </summary>
		private void OverrideServerUpdateState(Guid serverId, ServerUpdateStates serverUpdateState, int freezeSeconds = 5)
		{
			lock (_lockObj)
			{
				if (_serversUpdateInfoDict.ContainsKey(serverId))
				{
					_serversUpdateInfoDict[serverId].ServerUpdateState = serverUpdateState;
					_serversUpdateInfoDict[serverId].Error = ServerUpdateErrors.NoErrors;
				}

				_serverUpdateInfoFreezeTimes[serverId] = DateTime.Now.AddSeconds(freezeSeconds);
			}

			UpdateStatusChanged?.Invoke(GetUpdateStatus());
		}

		/// <summary>
		/// On success, promotes a server to IsReadyForUpdate with the uploaded version only if it
		/// is still UpdateDownloading, so a state changed meanwhile is kept. A cancelled send sets
		/// Ready, and a send exception is rethrown to the raiser.
		/// </summary>
		private void ServerUpdatePacketSenderOnSendingCompleted(SendPacketToServerResult sendPacketToServerResult)
		{
			if (sendPacketToServerResult == null)
			{
				throw new ArgumentNullException(nameof(sendPacketToServerResult));
			}

			if (sendPacketToServerResult.IsSuccess)
			{
				var serverId = sendPacketToServerResult.TargetServerId;
				lock (_lockObj)
				{
					var serverUpdateInfo = _serversUpdateInfoDict[serverId];
					if (serverUpdateInfo.ServerUpdateState == ServerUpdateStates.UpdateDownloading)
					{
						serverUpdateInfo.ServerUpdateState = ServerUpdateStates.IsReadyForUpdate;
						serverUpdateInfo.DownloadedUpdateVersion = _uploadedUpdateVersion;
					}
				}
			}

			if (sendPacketToServerResult.Cancelled)
			{
				var serverId = sendPacketToServerResult.TargetServerId;
				lock (_lockObj)
				{
					_serversUpdateInfoDict[serverId].ServerUpdateState = ServerUpdateStates.Ready;
				}
			}

			if (sendPacketToServerResult.Exception != null)
			{
				throw sendPacketToServerResult.Exception;
			}
		}

		/// <summary>
		/// Stores the latest progress under the lock; no event is raised.
		/// </summary>
		private void ServerUpdatePacketSenderOnSendingProgressChanged(SendPacketToServerProgress sendPacketToServerProgress)
		{
			if (sendPacketToServerProgress == null)
			{
				throw new ArgumentNullException(nameof(sendPacketToServerProgress));
			}

			var serverId = sendPacketToServerProgress.TargetServerId;
			var progress = sendPacketToServerProgress.Progress;
			lock (_lockObj)
			{
				_downloadUpdateProgress[serverId] = progress;
			}
		}

		/// <summary>
		/// Takes the collected entry, or builds an Unknown placeholder if the collector has none;
		/// First throws if the id is not in the server list. Frozen servers are skipped entirely.
		/// </summary>
		private void DataCollectorOnDataUpdated(Guid serverId)
		{
			var collectedDataMap = _dataCollector.CollectedDataMap();
			ServerUpdateInfo serverUpdateInfo;
			if (collectedDataMap.ContainsKey(serverId))
			{
				serverUpdateInfo = collectedDataMap[serverId];
			}
			else
			{
				var foundServer = _servers.First(server => server.Id == serverId);
				serverUpdateInfo = new ServerUpdateInfo{
					ServerId = serverId,
					ServerName = foundServer.Name,
					ServerUpdateState = ServerUpdateStates.Unknown
				};
			}

			lock (_lockObj)
			{
				if (_serverUpdateInfoFreezeTimes.ContainsKey(serverId)
					&& _serverUpdateInfoFreezeTimes[serverId] > DateTime.Now)
				{
					return;
				}

				// Forces the stored entry to carry the id it is stored under.
				serverUpdateInfo.ServerId = serverId;

				// A server reporting ready is shown as Ready with its downloaded version cleared
				// unless a package is uploaded and its version matches, e.g. server ready with
				// "5.1" while "5.2" is uploaded.
				if (serverUpdateInfo.ServerUpdateState == ServerUpdateStates.IsReadyForUpdate)
				{
					if (_updateUploadState != UpdateUploadStates.Uploaded
						|| !VersionLogicHelper.VersionsAreEqual(_uploadedUpdateVersion, serverUpdateInfo.DownloadedUpdateVersion))
					{
						serverUpdateInfo.ServerUpdateState = ServerUpdateStates.Ready;
						serverUpdateInfo.DownloadedUpdateVersion = string.Empty;
					}
				}
			
				_serversUpdateInfoDict[serverId] = serverUpdateInfo;
			}
		}
		#endregion
		#region Ïðèâàòíûå âñïîìîãàòåëüíûå ìåòîäû

		/// <summary>
		/// Returns null when no server has the id.
		/// </summary>
		private SecServer FindSecServerById(Guid serverId)
		{
			return _servers.FirstOrDefault(secServer => secServer.Id == serverId);
		}

		/// <summary>
		/// Blank edition setting gives Trial, "ultra" in any letter case gives Ultra, and any other
		/// value gives Business.
		/// </summary>
		private ServerEditions GetCurrentServerEdition()
		{
			var currentServerEditionString = Settings.Wt.ServerProductEdition();
			if (string.IsNullOrWhiteSpace(currentServerEditionString))
			{
				return ServerEditions.Trial;
			}

			if (currentServerEditionString.Equals("ultra", StringComparison.OrdinalIgnoreCase))
			{
				return ServerEditions.Ultra;
			}

			return ServerEditions.Business;
		}
		#endregion
	}
}
