/*
 * Shows and edits the server chosen in the servers tab: its camera table, its license parameters,
 * its state and its address editor. A selection goes through ChangeSelectedServer, which first
 * runs SetSelectedServer to store the item, set IsHeaderSelected and start the camera table
 * refill, and then rebuilds the license and server-info view models from the data the server info
 * collector has gathered. Selecting the header lists every channel and clears those view models
 * instead. Link raises CameraChanged for the chosen camera, while Detach asks the user, unbinds
 * the channel in CommonConfig and refills the table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.DynamicDataCollecting;
using Gardalor.GUI;
using Configurator.Common;
using Configurator.TabServers.ListCameras;
using Configurator.TabServers.ListServers;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabServers.OneServerInfo
{
	internal class SelectedServerInfoVm : BaseViewModel, IDisposable
	{
		/// <summary>
		/// Prompt text for each binding type shown in the detach question; ToVideoAnalyticsServer
		/// has no entry, so DetachExecuted passes an empty string for it.
		/// </summary>
		private readonly Dictionary<BindingToServerType, string> _bindingTypeStringMap = new Dictionary<BindingToServerType, string>
		{
			{BindingToServerType.ToRegular, Localization.Strings.Configurator.ServersTab.FromMainServer},
			{BindingToServerType.ToReservedServer, Localization.Strings.Configurator.ServersTab.FromReservingServer},
			{BindingToServerType.ToReplicationServer, Localization.Strings.Configurator.ServersTab.FromReplicationServer}
		};

		private readonly IUserInteractiveService _userInteractiveService;

		private readonly IDynamicDataCollector<ServerInfo> _serverInfoDataCollector;

		private readonly IServersViewModelsFactory _serversViewModelsFactory;

		/// <summary>
		/// Guard the setters of LicParamsVm and ServerInfoViewModel; only the assignment is locked,
		/// not the getters.
		/// </summary>
		private readonly object _licParamsLocker = new object();
		private readonly object _serverInfoLocker = new object();
		/// <summary>
		/// Channel ids shown in the camera table, recomputed by UpdateAllowedChannels whenever the
		/// selection or the table changes.
		/// </summary>
		private List<Guid> _allowedChannelIds;

		/// <summary>
		/// False while the license view model was built from CommonConfig because the collector had
		/// nothing for the server; the next real data then forces a rebuild of that view model.
		/// </summary>
		private bool _hasServerInfoAlreadyComeFromServer;

		/// <summary>
		/// Last server info applied, used to detect a restart or a new config revision and handed
		/// to the address editor.
		/// </summary>
		private ServerInfo _oldServerInfo;

		/// <summary>
		/// Belongs to the newest camera table refill; each refill cancels the previous one so a
		/// slower, stale result cannot overwrite the table.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;

		internal SelectedServerInfoVm(CommonConfig commonConfig, IChannelServerProvider channelServerProvider, IUserInteractiveService userInteractiveService,
										IServersViewModelsFactory serversViewModelsFactory, bool canConfigureCameras)
		{
			_userInteractiveService = userInteractiveService;
			_serversViewModelsFactory = serversViewModelsFactory;

			CommonConfig = commonConfig;
			ChannelServerProvider = channelServerProvider;
			// CollectData is started here so that collected server info can already be present
			// when the first selection asks for it.
			var serversConfigsDataCollectors = new ServersConfigsDataCollectors(commonConfig.Servers);
			_serverInfoDataCollector = serversConfigsDataCollectors.ServersInfoDataCollector;
			serversConfigsDataCollectors.CollectData();
			CamerasList = new ObservableCollection<TableCamerasItemVm>();
			// Runs FillTableCamerasAsync, which creates _cancellationTokenSource, so Dispose can
			// rely on it being set.
			SetSelectedServer(new ServerItemVm());

			DetachCommand = new RelayCommand(DetachExecuted);
			LinkCommand = new RelayCommand(LinkExecuted);
			CanConfigureCameras = canConfigureCameras;
			_hasServerInfoAlreadyComeFromServer = false;

			// Keeps only the system zones whose ids TimeZoneConverter lists as known Windows ids.
			SystemTimeZones = TimeZoneInfo.GetSystemTimeZones().Where(tz => TimeZoneConverter.TZConvert.KnownWindowsTimeZoneIds.Contains(tz.Id)).ToList();
		}

		public ICommand LinkCommand { get; }

		public ICommand DetachCommand { get; }

		public CommonConfig CommonConfig { get; }

		public IChannelServerProvider ChannelServerProvider { get; }

		public event Action<Guid> CameraChanged;

		public event Action NewLicenseKeyWasInstalled;

		public ObservableCollection<TableCamerasItemVm> CamerasList
		{
			get => NotifyPropertyGet(() => CamerasList);
			private set => NotifyPropertySet(() => CamerasList, value);
		}

		public TableCamerasItemVm SelectedCamera
		{
			get => NotifyPropertyGet(() => SelectedCamera);
			set => NotifyPropertySet(() => SelectedCamera, value);
		}

		public ServerInfoViewModel ServerInfoViewModel
		{
			get => NotifyPropertyGet(() => ServerInfoViewModel);
			private set
			{
				lock (_serverInfoLocker)
				{
					NotifyPropertySet(() => ServerInfoViewModel, value);
				}
			}
		}

		public bool AnyAttachedCameras
		{
			get => NotifyPropertyGet(() => AnyAttachedCameras);
			private set => NotifyPropertySet(() => AnyAttachedCameras, value);
		}

		public bool CanConfigureCameras
		{
			get => NotifyPropertyGet(() => CanConfigureCameras);
			private set => NotifyPropertySet(() => CanConfigureCameras, value);
		}

		public bool IsHeaderSelected
		{
			get => NotifyPropertyGet(() => IsHeaderSelected);
			private set => NotifyPropertySet(() => IsHeaderSelected, value);
		}

		public bool IsServerChanging
		{
			get => NotifyPropertyGet(() => IsServerChanging);
			private set => NotifyPropertySet(() => IsServerChanging, value);
		}

		public string SelectedServerName
		{
			get => NotifyPropertyGet(() => SelectedServerName);
			set => NotifyPropertySet(() => SelectedServerName, value);
		}

		public LicParamsVm LicParamsVm
		{
			get => NotifyPropertyGet(() => LicParamsVm);
			private set
			{
				lock (_licParamsLocker)
				{
					NotifyPropertySet(() => LicParamsVm, value);
				}
			}
		}

		public ServerAddressAndPortEditorVm ServerAddressAndPortEditorVm
		{
			get => NotifyPropertyGet(() => ServerAddressAndPortEditorVm);
			private set => NotifyPropertySet(() => ServerAddressAndPortEditorVm, value);
		}

		public ServerItemVm SelectedServer
		{
			get => NotifyPropertyGet(() => SelectedServer);
			set => NotifyPropertySet(() => SelectedServer, value);
		}

		public bool ConsiderTimeZones
		{
			get => NotifyPropertyGet(() => ConsiderTimeZones);
			set => NotifyPropertySet(() => ConsiderTimeZones, value);
		}

		public List<TimeZoneInfo> SystemTimeZones { get; }

		public void Dispose()
		{
			// _cancellationTokenSource is always set by the constructor's first refill; disposing
			// it does not cancel a running refill.
			_cancellationTokenSource.Dispose();
			_serverInfoDataCollector.Dispose();
			CameraChanged = null;
		}

		/// <summary>
		/// Periodic refresh: forceChange is false, so an address editor in edit mode keeps its
		/// server info view model.
		/// </summary>
		public void UpdateServerInfo()
		{
			UpdateLicenseAndServerInfo(false);
		}

		/// <summary>
		/// async void, so every exception is caught and logged here rather than escaping to the
		/// caller.
		/// </summary>
		public async void OnEditingStarted(ServerItemVm serverItemVm)
		{
			try
			{
				if (ServerInfoViewModel != null)
				{
					await ServerInfoViewModel.OnEditingStartedAsync(serverItemVm);
				}
			}
			catch (Exception e)
			{
				e.Log("96B27526-CAD6-47F0-9FC7-6CA096D30F72, Error on editing of selected server started");
			}
		}

		/// <summary>
		/// Обработчик события выбора другого сервера. Заполняет лицензию, состояние сервера и список каналов.
		/// </summary>
		/// <param name="serverItemVm">Элемент списка серверов</param>
		public void ChangeSelectedServer(ServerItemVm serverItemVm)
		{
			// Must come first: the later steps read IsHeaderSelected and SelectedServer, which
			// this call sets.
			SetSelectedServer(serverItemVm);
			UpdateLicenseAndServerInfo(true);
			UpdateAllowedChannels();
			if (IsHeaderSelected)
			{
				return;
			}
			// Built last so that _oldServerInfo already holds the info of the newly selected
			// server; for the header the previous editor is left in place.
			ServerAddressAndPortEditorVm = _serversViewModelsFactory.CreateServerAddressAndPortEditorVm(SelectedServer, _oldServerInfo);
		}

		/// <summary>
		/// Синхронизирует список камер для выбранного сервера с базой и заполняет список "Камеры".
		/// </summary>
		private async void FillTableCamerasAsync()
		{
			try
			{
				// Cancelling before replacing tells an earlier run, still awaiting, to drop its
				// result after the await.
				_cancellationTokenSource?.Cancel();
				_cancellationTokenSource?.Dispose();
				_cancellationTokenSource = new CancellationTokenSource();

				if (IsHeaderSelected)
				{
					return;
				}

				// Everything up to the await runs synchronously inside the caller, so the table is
				// already empty when SetSelectedServer returns.
				IsServerChanging = true;
				CamerasList.Clear();
				UpdateAllowedChannels();

				// Lazy query; GetChannel runs for each id on the worker thread when GetCamerasList
				// enumerates it.
				var channels = _allowedChannelIds.Select(allowedChannel => CommonConfig.ChannelsConfig.GetChannel(allowedChannel));
				var serverChannels = CommonConfig.GetServerChannels(SelectedServer.SecServer.Id);
				var reservedChannels = CommonConfig.GetServerReservedChannels(SelectedServer.SecServer.Id);
				var videoAnalyticsChannels = CommonConfig.GetServerVideoAnalyticsChannels(SelectedServer.SecServer.Id);
				var replicationChannels = CommonConfig.GetReplicationChannels(SelectedServer.SecServer.Id);

				var token = _cancellationTokenSource.Token;
				var camerasList =
					await Task.Run(() => GetCamerasList(channels, serverChannels, reservedChannels, replicationChannels, videoAnalyticsChannels, token), token);

				// A newer refill has started, so this result is dropped and that run sets
				// IsServerChanging back to false.
				if (token.IsCancellationRequested)
				{
					return;
				}

				CamerasList = new ObservableCollection<TableCamerasItemVm>(camerasList);
				
				bool isAttachedToServer = serverChannels.Any();
				bool isAttachedToReservedServer = reservedChannels.Any();
				bool isAttachedToReplicationServer = replicationChannels.Any();
				bool isAttachedToVideoAnalyticsServer = videoAnalyticsChannels.Any();
				// True if the server holds any of the four bindings for at least one channel.
				AnyAttachedCameras = isAttachedToServer || isAttachedToReservedServer || isAttachedToReplicationServer || isAttachedToVideoAnalyticsServer;
				IsServerChanging = false;
			}
			catch (Exception e)
			{
				e.Log("3768B0ED-6584-4EE1-9C6E-1F7BB4FA29AC, Error while filling cameras table on tab of servers");
			}
		}

		/// <summary>
		/// One item per channel, in the order of channels, built on a worker thread; on
		/// cancellation it stops early and returns a partial list that the caller discards.
		/// </summary>
		private List<TableCamerasItemVm> GetCamerasList(IEnumerable<SecChannel> channels, List<SecChannel> serverChannels,
														List<SecChannel> reservedChannels, List<SecChannel> replicationChannels, List<SecChannel> videoAnalyticsChannels,
														CancellationToken token)
		{
			var result = new List<TableCamerasItemVm>();
			foreach (var secChannel in channels)
			{
				if (token.IsCancellationRequested)
				{
					break;
				}

				var rootSecObjectFullPath = GetChannelsFullPath(secChannel);
				
				bool isServer = serverChannels.Contains(secChannel);
				bool isReservedServer = reservedChannels.Contains(secChannel);
				bool isVideoAnalyticsServer = videoAnalyticsChannels.Contains(secChannel);
				bool isReplicationServer = replicationChannels.Contains(secChannel);

				TableCamerasItemVm tableCamerasItemVm = null; // привязки нет или неактивна (на другом основном сервере, например)
				// The checks are not exclusive and a later match overwrites an earlier one.
				// Priority is therefore replication, then video analytics, then reserved, then
				// regular: a channel that is both regular and replication on this server is shown
				// as ToReplicationServer.
				if (isServer)
					tableCamerasItemVm = new TableCamerasItemVm(secChannel, BindingToServerType.ToRegular, SelectedServerName, rootSecObjectFullPath);
				if (isReservedServer)
					tableCamerasItemVm = new TableCamerasItemVm(secChannel, BindingToServerType.ToReservedServer, SelectedServerName, rootSecObjectFullPath);
				if (isVideoAnalyticsServer)
					tableCamerasItemVm = new TableCamerasItemVm(secChannel, BindingToServerType.ToVideoAnalyticsServer, SelectedServerName, rootSecObjectFullPath);
				if (isReplicationServer)
					tableCamerasItemVm = new TableCamerasItemVm(secChannel, BindingToServerType.ToReplicationServer, SelectedServerName, rootSecObjectFullPath);

				result.Add(tableCamerasItemVm);
			}

			return result;
		}

		/// <summary>
		/// Возвращает полный путь до корня каталога, содержащего данный канал, включая имя самого канала.
		/// Для каналов, не имеющих родителя, возвращается имя канала.
		/// </summary>
		/// <param name="secChannel">Канал, чей родительский путь надо получить.</param>
		/// <returns>Полный путь до корня каталога.</returns>
		private string GetChannelsFullPath(SecChannel secChannel)
		{
			var secObjectsList = FillFullChannelPath(secChannel);
			// Example: camera "Cam1" inside folder "Floor2" inside "Building" gives "Building /
			// Floor2 / Cam1".
			return string.Join(" / ", secObjectsList);
		}

		/// <summary>
		/// Строит полную цепочку родительских SecObj-ов, включающую в себя name самого канала.
		/// </summary>
		/// <param name="secChannel">Камера, путь до корня которой формируется.</param>
		/// <returns>Цепь родительских секОбъектов.</returns>
		private List<string> FillFullChannelPath(SecChannel secChannel)
		{
			// Looks the parent up from the root of the channels tree; if the channel has no
			// parent, the path is just its name.
			var parentSecObject = CommonConfig.ChannelsConfig.RootSecObject.FindParentSecObj(secChannel.Id);
			var fullPath = new List<string> {secChannel.Name};
			if (parentSecObject == null)
			{
				return fullPath;
			}

			var currentSecObject = parentSecObject;
			while (currentSecObject != null)
			{
				// Objects with an empty name add no segment to the path but are still walked
				// through.
				if (!string.IsNullOrEmpty(currentSecObject.Name))
				{
					// Inserting at the front while walking upward leaves the root first and the
					// channel name last.
					fullPath.Insert(0, currentSecObject.Name);
				}
				try
				{
					currentSecObject = CommonConfig.ChannelsConfig.GetParentSecObject(currentSecObject.Id);
				}
				catch (GardalorException)
				{
					// A GardalorException from the parent lookup is taken as the top of the tree
					// and ends the walk.
					currentSecObject = null;
				}
			}

			return fullPath;
		}

		private void UpdateAllowedChannels()
		{
			_allowedChannelIds = GetAllowedChannelIds();
		}

		/// <summary>
		/// Обработчик нажатия на кнопку "Привязать" в списке камер. Вызывает событие CameraChanged.
		/// </summary>
		private void LinkExecuted(object obj)
		{
			// A command with no selected camera does nothing.
			if (SelectedCamera == null)
			{
				return;
			}

			CameraChanged?.Invoke(SelectedCamera.ChannelId);
		}

		/// <summary>
		/// Обработчик нажатия на кнопку "Отвязать". Отвязывает камеру от сервера, если с этим согласен пользователь.
		/// </summary>
		private void DetachExecuted(object obj)
		{
			if (SelectedCamera == null)
			{
				return;
			}

			var bindingType = SelectedCamera.BindingType;
			string serverType;
			if (!_bindingTypeStringMap.TryGetValue(bindingType, out serverType))
			{
				serverType = string.Empty;
			}
			// The user can refuse, in which case the config is left unchanged.
			if (!_userInteractiveService.CanDetachChannelFromServer(SelectedCamera.Name, serverType))
			{
				return;
			}

			var channelId = SelectedCamera.ChannelId;

			switch (bindingType)
			{
				case BindingToServerType.ToRegular:
					CommonConfig.UnbindChannelFromServer(channelId);
					break;

				case BindingToServerType.ToReservedServer:
					CommonConfig.UnbindChannelFromReservedServer(channelId);
					break;

				case BindingToServerType.ToReplicationServer:
					CommonConfig.UnbindChannelFromReplicationServer(channelId);
					break;

				case BindingToServerType.ToVideoAnalyticsServer:
					CommonConfig.UnbindChannelFromVideoAnalyticsServer(channelId);
					break;

				default:
					// Any binding type outside the four handled ones throws after the user has
					// already confirmed.
					throw new ArgumentOutOfRangeException(nameof(bindingType), bindingType, null);
			}

			// The table is rebuilt from the config, so the detached binding drops out of it.
			FillTableCamerasAsync();
		}

		private void SetSelectedServer(ServerItemVm serverItemVm)
		{
			SelectedServer = serverItemVm;
			// Set before the refill starts, because FillTableCamerasAsync and GetAllowedChannelIds
			// branch on it.
			IsHeaderSelected = serverItemVm.IsHeader;
			FillTableCamerasAsync();
			// SelectedServerName is set after the refill starts; GetCamerasList reads it later, on
			// the worker thread.
			SelectedServerName = serverItemVm.Name + " (" + serverItemVm.Address + ")";
			ConsiderTimeZones = CommonConfig.ConsiderTimeZones;
		}

		private void UpdateLicenseAndServerInfo(bool forceChange)
		{
			// A real server rebuilds its view models from data; the header clears them.
			if (!IsHeaderSelected)
			{
				SetViewModelsForServerWithId(SelectedServer.SecServer.Id, forceChange);
				return;
			}
			ClearViewModels();
		}

		/// <summary>
		/// Заполняет ViewModels информацией о лицензии и состоянии сервера.
		/// </summary>
		/// <param name="serverId">Cервер, чья ServerInfo и UserLicense необходимы.</param>
		/// <param name="forceChange">Параметр определяет заменится ли view model без вопроса пользователю.</param>
		private void SetViewModelsForServerWithId(Guid serverId, bool forceChange)
		{
			// The collector's map is keyed by server id; having no entry means no info has come
			// from that server yet.
			var collectedDataMap = _serverInfoDataCollector.CollectedDataMap();
			if (!collectedDataMap.ContainsKey(serverId))
			{
				_hasServerInfoAlreadyComeFromServer = false;
				var server = CommonConfig.Servers.FirstOrDefault(a => a.Id == serverId);
				if (server == null)
				{
					// An id missing from CommonConfig.Servers leaves every view model unchanged.
					return;
				}

				if (LicParamsVm != null)
				{
					// Unsubscribing before replacing the view model keeps the old one from raising
					// NewLicenseKeyWasInstalled again through this class.
					LicParamsVm.NewLicenseKeyWasInstalled -= OnNewLicenseKeyInstalled;
				}
				LicParamsVm?.Dispose();
				LicParamsVm = _serversViewModelsFactory.CreateLicParamsVm(server.LicParams, null, server, null);
				LicParamsVm.NewLicenseKeyWasInstalled += OnNewLicenseKeyInstalled;

				// Placeholder info in the Lost state, built from configuration alone.
				var serverInfo = new ServerInfo
				{
					ServerState = ServerStates.Lost
				};
				_oldServerInfo = serverInfo;
				ReCreateServerInfoViewModel(SelectedServer, serverInfo, forceChange);
				return;
			}
			var serverInfo1 = collectedDataMap[serverId];
			// Ids of all servers reporting the same license id, the selected one included, passed
			// to the license view model.
			var serversWithThisLicense = collectedDataMap.Values
				.Where(a => a.LicenseInformation.LicenseId == serverInfo1.LicenseInformation.LicenseId)
				.Select(a => a.ServerId).ToList();

			ReCreateServerInfoViewModel(SelectedServer, serverInfo1, forceChange);

			// With no previous info both comparisons are true, so the first real data always
			// counts as a config change.
			var serversInitTimeIsNotEqual = serverInfo1.ServerInitTime != _oldServerInfo?.ServerInitTime;
			var configRevIsNotEqual = serverInfo1.ConfigRevId != _oldServerInfo?.ConfigRevId;
			var configIsChanged = serversInitTimeIsNotEqual || configRevIsNotEqual;

			_oldServerInfo = serverInfo1;

			var diffLicIds = LicParamsVm?.KeyIdentificator != serverInfo1.LicenseInformation.LicenseId;
			// The license view model is rebuilt when there is none, on the first real data after
			// the fallback, on a different license id, or after a restart or config change;
			// otherwise only its license parameters are refreshed in place.
			var licWindowHasNotBeenCreated = LicParamsVm == null || !_hasServerInfoAlreadyComeFromServer || diffLicIds || configIsChanged;
			if (licWindowHasNotBeenCreated)
			{
				_hasServerInfoAlreadyComeFromServer = true;
				if (LicParamsVm != null)
				{
					LicParamsVm.NewLicenseKeyWasInstalled -= OnNewLicenseKeyInstalled;
				}
				LicParamsVm = _serversViewModelsFactory.CreateLicParamsVm(serverInfo1.LicenseParameters, serverInfo1, SelectedServer.SecServer, serversWithThisLicense);
				LicParamsVm.NewLicenseKeyWasInstalled += OnNewLicenseKeyInstalled;
			}
			else
			{
				LicParamsVm.UpdateLicenseInfo(serverInfo1.LicenseParameters);
			}
		}

		private void OnNewLicenseKeyInstalled()
		{
			NewLicenseKeyWasInstalled?.Invoke();
		}

		/// <summary>
		/// Used for the header row: the server info view model is forcibly replaced by an empty
		/// Lost-state one, and the license view model is removed.
		/// </summary>
		private void ClearViewModels()
		{
			var serverInfo = new ServerInfo
			{
				ServerState = ServerStates.Lost
			};
			var secServerVm = new ServerItemVm();
			ReCreateServerInfoViewModel(secServerVm, serverInfo, true);

			LicParamsVm = null;
		}

		/// <summary>
		/// Пересоздает модель представления информации о сервере. Выполняет это действие только если сервер, информацию которого необходимо отобразить,
		/// отличается от текущего виевмоделя.
		/// </summary>
		/// <param name="serverItemVm">Сервер, информация о котором выводится в ViewModel.</param>
		/// <param name="serverInfo">Информация о сервере, выводящаяся в ViewModel.</param>
		/// <param name="forceChange">Параметр определяет заменится ли вывод данных без вопроса пользователю.</param>
		private void ReCreateServerInfoViewModel(ServerItemVm serverItemVm, ServerInfo serverInfo, bool forceChange)
		{
			// Without forceChange, a user editing the address keeps their view model; periodic
			// refreshes skip the update until the edit ends.
			if (ServerInfoViewModel != null && ServerInfoViewModel.ServerAddressAndPortEditorVm.IsEditMode && !forceChange)
			{
				return;
			}
			// The old view model is disposed before the property is replaced.
			ServerInfoViewModel?.Dispose();
			ServerInfoViewModel = _serversViewModelsFactory.CreateServerInfoViewModel(serverItemVm, serverInfo);
		}

		private List<Guid> GetAllowedChannelIds()
		{
			// With the header row selected, every channel is listed, whatever its bindings.
			if (IsHeaderSelected)
			{
				return CommonConfig.ChannelsConfig.SecChannels.Select(channel => channel.Id).ToList();
			}

			var channelIds = new List<Guid>();
			foreach (var channel in CommonConfig.ChannelsConfig.SecChannels)
			{
				var channelBindings = CommonConfig.ChannelsBindings[channel.Id];
				var serverId = SelectedServer.SecServer.Id;

				// A channel counts if the selected server is its main, reserved, replication or
				// video analytics server; the matching role is resolved later in GetCamerasList.
				if (channelBindings.ServerId == serverId || channelBindings.ReservedServerId == serverId
					|| channelBindings.ReplicationServerId == serverId || channelBindings.VideoAnalyticsServerId == serverId)
				{
					channelIds.Add(channel.Id);
				}
			}

			return channelIds;
		}
	}
}
