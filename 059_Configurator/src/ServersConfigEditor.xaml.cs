/*
 * Lets the user edit the server list and assign each channel to a regular, reserved or replication
 * server, as well as set multicast per channel and monitoring. Initialize stores the shared
 * CommonConfig, user and server info, then Reinitialize rebuilds the server list and both channel
 * trees from it. Every bind or unbind changes CommonConfig first and then the tree node.
 * UpdateServerBindings then refills the three per-server channel lists and calls
 * UpdateReplicationAndReservedStatus. That call picks which settings panels are shown for the
 * selected server. Each ListBoxItem in LbServers carries its SecServer in Tag, and every handler
 * reads the server back from there.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.GUI;
using Gardalor.GUI.WaitDialog;
using Common.ApplicationExt;
using Configurator.ConfigStorage;
using Configurator.Events;
using GUISDK;
using GUISDK.Commands;
using GUISDK.Controls;
using GUISDK.Themes;
using GUISDK.Trees;
using Localization.Strings.Configurator;
using BrirarelSDK.ServerSDK.Params;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ServersConfigEditorStrings = Localization.Strings.Configurator.ServersConfigEditor;

namespace Configurator
{
	public partial class ServersConfigEditor : ICloseableContent, IDisposable, ConfigStorage.ISelectedServer
	{
		// Списки привязок текущего сервера к каналам
		private readonly ObservableCollection<ChannelsTreeNodeChannel> _curServerBindings = new ObservableCollection<ChannelsTreeNodeChannel>();
		/// <summary>
		/// Like the first list, this one is bound to a list box in the constructor.
		/// UpdateServerBindings clears and refills it, and the UI follows through the collection's
		/// change notifications.
		/// </summary>
		private readonly ObservableCollection<ChannelsTreeNodeChannel> _curReservedServerBindings = new ObservableCollection<ChannelsTreeNodeChannel>();
		private readonly ObservableCollection<ChannelsTreeNodeChannel> _curReplicationServerBindings = new ObservableCollection<ChannelsTreeNodeChannel>();
		private readonly ServersTabResources _serversTabResources = new ServersTabResources();
		/// <summary>
		/// The configuration being edited. It is set only by Initialize, and all the binding
		/// methods change this object in place.
		/// </summary>
		private CommonConfig _commonConfig;
		/// <summary>
		/// Bound through DataContext = this. The constructor sets it to a RelayCommand that runs
		/// AddServer_OnClick.
		/// </summary>
		public static readonly DependencyProperty AddServerCommandProperty = DependencyProperty.Register(
			"AddServerCommand", typeof (ICommand), typeof (ServersConfigEditor),
			new PropertyMetadata(null));

		public ICommand AddServerCommand
		{
			get { return (ICommand) GetValue(AddServerCommandProperty); }
			set { SetValue(AddServerCommandProperty, value); }
		}
		/// <summary>
		/// Written by SetAddingEnabled, which marshals the write to the UI thread, so it can be
		/// called from other threads.
		/// </summary>
		public static readonly DependencyProperty AddingServersIsEnabledProperty = DependencyProperty.Register(
			"AddingServersIsEnabled", typeof (bool), typeof (ServersConfigEditor),
			new PropertyMetadata(false));

		public bool AddingServersIsEnabled
		{
			get { return (bool) GetValue(AddingServersIsEnabledProperty); }
			set { SetValue(AddingServersIsEnabledProperty, value); }
		}

		/// <summary>
		/// This flag and the next two are set together by UpdateReplicationAndReservedStatus. At
		/// most one of the three is true at a time.
		/// </summary>
		public static readonly DependencyProperty ReserveSettingsVisibleProperty = DependencyProperty.Register(
			"ReserveSettingsVisible", typeof(bool), typeof(ServersConfigEditor),
			new PropertyMetadata(false));

		public bool ReserveSettingsVisible
		{
			get { return (bool)GetValue(ReserveSettingsVisibleProperty); }
			set { SetValue(ReserveSettingsVisibleProperty, value); }
		}

		public static readonly DependencyProperty RegularSettingsVisibleProperty = DependencyProperty.Register(
			"RegularSettingsVisible", typeof(bool), typeof(ServersConfigEditor),
			new PropertyMetadata(false));

		public bool RegularSettingsVisible
		{
			get { return (bool)GetValue(RegularSettingsVisibleProperty); }
			set { SetValue(RegularSettingsVisibleProperty, value); }
		}

		public static readonly DependencyProperty ReplicSettingsVisibleProperty = DependencyProperty.Register(
			"ReplicSettingsVisible", typeof (bool), typeof (ServersConfigEditor),
			new PropertyMetadata(false));

		public bool ReplicSettingsVisible
		{
			get { return (bool) GetValue(ReplicSettingsVisibleProperty); }
			set { SetValue(ReplicSettingsVisibleProperty, value); }
		}

		/// <summary>
		/// Set once in the constructor from DisabledFeaturesInfo and not changed afterwards in this
		/// class.
		/// </summary>
		public static readonly DependencyProperty MonitoringSettingsEnabledProperty = DependencyProperty.Register(
			"MonitoringSettingsEnabled", typeof(bool), typeof(ServersConfigEditor),
			new PropertyMetadata(false));

		public bool MonitoringSettingsEnabled
		{
			get { return (bool)GetValue(MonitoringSettingsEnabledProperty); }
			set { SetValue(MonitoringSettingsEnabledProperty, value); }
		}
		/// <summary>
		/// True only when monitoring is enabled and MonitoringUrl is not blank; FillMonitoringInfo
		/// computes it.
		/// </summary>
		public static readonly DependencyProperty MonitoringSettingsFilledProperty = DependencyProperty.Register(
			"MonitoringSettingsFilled", typeof(bool), typeof(ServersConfigEditor),
			new PropertyMetadata(false));

		public bool MonitoringSettingsFilled
		{
			get { return (bool)GetValue(MonitoringSettingsFilledProperty); }
			set { SetValue(MonitoringSettingsFilledProperty, value); }
		}

		public CommonConfig CommonConfig
		{
			get { return _commonConfig; }
		}

		/// <summary>
		/// Holds the most recently constructed editor. Each constructor call overwrites it, and
		/// GetServersConfigEditor exposes it statically.
		/// </summary>
		private static ServersConfigEditor _serversConfigEditor;

		public static ServersConfigEditor GetServersConfigEditor { get { return _serversConfigEditor; } }
		private readonly bool _isUltraVersion;

		/// <summary>
		/// The all-channels tree builder is created non-checkable with clickable channels and
		/// objects, and it makes ChannelsTreeNodeChannelBoundToServer nodes. BindChannel and
		/// UnbindChannel rely on that node type.
		/// </summary>
		public ServersConfigEditor(DisabledFeaturesInfo disabledFeaturesInfo)
		{
			InitializeComponent();

			MonitoringSettingsEnabled = !disabledFeaturesInfo.IsMonitoringDisabled();
			_isUltraVersion = !disabledFeaturesInfo.IsUltraDisabled();
			_allChannelsTreeBuilder = new ChannelsBoundToServerTreeBuilder(new ChannelsTreeParams()
			{
				IsCheckable = false,
				IsClickableChannels = true,
				IsClickableObjects = true
			});
			_multicastChannelsTreeBuilder = new ChannelsTreeBuilder();
			_serversConfigEditor = this;
			LbServerChannels.ItemsSource = _curServerBindings;
			LbReservedServerChannels.ItemsSource = _curReservedServerBindings;
			LbReplicationServerChannels.ItemsSource = _curReplicationServerBindings;
			AdvancedBtnVisibility = System.Windows.Visibility.Visible;
			// DataContext is this control itself, so the XAML bindings resolve to the dependency
			// properties declared above.
			DataContext = this;

			AddServerCommand = new RelayCommand(AddServer_OnClick);
		}

		private ChannelsBoundToServerTreeBuilder _allChannelsTreeBuilder;
		private ChannelsTreeBuilder _multicastChannelsTreeBuilder;
		private ConfiguratorServerInfo _configuratorServerInfo;
		/// <summary>
		/// Created anew on each Reinitialize with a 60000 timeout and the credentials from the
		/// server info. AddServer_OnClick uses it.
		/// </summary>
		private AdvancedConfigProvider _connectedConfigProvider;
		private ServerInfoItem _currentItem;

		private User _authorizedUser;
		public bool CanBeClosed => true;
		public Visibility AdvancedBtnVisibility { get; set; }
		public ItemCollection GetServers
		{
			get { return LbServers.Items; }
		}
		/// <summary>
		/// Overrides node creation so every channel in TvAllChannels can hold and show its server
		/// bindings. BindChannel casts nodes to this type and returns false for any other type.
		/// </summary>
		class ChannelsBoundToServerTreeBuilder : ChannelsTreeBuilder
		{
			public ChannelsBoundToServerTreeBuilder(ChannelsTreeParams channelsTreeParams) : base(channelsTreeParams)
			{
			}

			protected override ChannelsTreeNodeChannel CreateChannelNode(IChannelDescription channelDescr,
				TreeViewModel parentViewModel)
			{
				return new ChannelsTreeNodeChannelBoundToServer(channelDescr, parentViewModel.NodeCollection);
			}
		}
		/// <summary>
		/// When the config has no channels root, the method only stores the arguments. No list or
		/// tree is built and server updating does not start.
		/// </summary>
		public void Initialize(ConfiguratorServerInfo configuratorServerInfo, CommonConfig config, User authorizedUser)
		{
			_commonConfig = config;
			_configuratorServerInfo = configuratorServerInfo;
			_authorizedUser = authorizedUser;
			if (_commonConfig?.ChannelsConfig?.RootSecObject == null)
				return;

			Reinitialize();
			StartServersUpdating();
		}

		/// <summary>
		/// Counterpart of StartServersUpdating. It detaches the handler that the start method
		/// attached.
		/// </summary>
		public void StopServersUpdating()
		{
			ServerOptions.MainServerIsEnabledChanged -= MainServerIsEnabledChanged;
			ServerOptions.StopServersUpdating();
		}

		/// <summary>
		/// Each call adds the handler again with +=. Calling it twice without StopServersUpdating
		/// in between makes MainServerIsEnabledChanged run twice per event.
		/// </summary>
		public void StartServersUpdating()
		{
            ServerOptions.MainServerIsEnabledChanged += MainServerIsEnabledChanged;
			// Users without full config access get the advanced button hidden. The same access
			// flag is passed on to ServerOptions.
			if (!_authorizedUser.Group.FullConfigAccess)
			{
				AdvancedBtnVisibility = Visibility.Hidden;
			}
			ServerOptions.Initialize(this, _commonConfig, _configuratorServerInfo,
				_authorizedUser.Group.FullConfigAccess, _isUltraVersion);
		}

		/// <summary>
		/// Enables or disables the whole editor according to the state reported by ServerOptions.
		/// </summary>
		void MainServerIsEnabledChanged(bool b)
		{
			IsEnabled = b;
		}

		/// <summary>
		/// First checks inside the wait dialog whether the current system is on a local address,
		/// and logs how long the check took. Only when it is local does the method open
		/// BindSystemWindow modally.
		/// </summary>
		private void AddServer_OnClick(object sender)
		{
			// Written by the lambda and read once WaitDialogWithTryCatch returns. The bind window
			// opens only if the lambda set it by then.
			bool successCheck = false;
			ConfiguratorStorageHelper.WaitDialogWithTryCatch(host =>
			{
				var st = Stopwatch.StartNew();
				var isLocalSystem = _connectedConfigProvider.CheckCurrentSystemOnLocalAddress(_commonConfig);
				st.Stop();
				ConfigProviderUtils.MergeActionLogger.LogInfo($"CheckCurrentSystemOnLocalAddress; time = {st.ElapsedMilliseconds} ");
				if (!isLocalSystem)
				{
					// The message box must run on the UI thread. The change-IP button is shown for
					// as long as the message is open and hidden again once it is closed.
					GUIcommon.InvokeIfRequired(() =>
					{
						ServerOptions.ButtonChangeIp.Visibility = Visibility.Visible;
						var selectedServer = GetSelectedServer();
						var msg = string.Format(Localization.Strings.Configurator.ConfigStorage.ErrorNeedChangeIpFirst, selectedServer.Name);
						McMessageBox.Show(null, msg, Localization.Strings.GUI.GUIcommon.InformationTitle, McMessageBoxButton.OK,
							MessageBoxType.Error);
						ServerOptions.ButtonChangeIp.Visibility = Visibility.Hidden;
					});
				}
				else
				{
					successCheck = true;
				}

				return null;
			}, () =>
			{
				return;
			}, this, false);
			if (!successCheck) return;
			var bindSystemWindow = new ConfigStorage.BindSystemWindow(_connectedConfigProvider,
				_configuratorServerInfo.credentials, false, _commonConfig);
			bindSystemWindow.ShowDialog();
		}

		/// <summary>
		/// On a new server selection, refills the per-server channel lists and lets ServerOptions
		/// refresh its state for the selected server.
		/// </summary>
		private void lbServers_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			UpdateServerBindings();
			ServerOptions.SetSelectedServerState();
		}


		/// <summary>
		/// Returns the SecServer kept in the selected item's Tag. It returns null when nothing is
		/// selected or the selection is not a ListBoxItem.
		/// </summary>
		public SecServer GetSelectedServer()
		{
			var item = LbServers.SelectedItem as ListBoxItem;
			if (item == null)
				return null;
			return (SecServer)item.Tag;
		}

		public void SetAddingEnabled(bool isEnabled)
		{
			GUIcommon.InvokeIfRequired(() => { AddingServersIsEnabled = isEnabled; });
		}


		/// <summary>
		/// F2 and a double click (next handler) both put the selected row's name into edit mode.
		/// </summary>
		private void lbServers_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.F2)
			{
				SetCurrentServerItemInEditMode();
			}
		}

		private void lbServers_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			SetCurrentServerItemInEditMode();
		}

		/// <summary>
		/// Walks the Grid that AddServer built for the row. Only EditableTextBlock children that
		/// report IsEditable enter edit mode.
		/// </summary>
		private void SetCurrentServerItemInEditMode()
		{
			var item = LbServers.SelectedItem as ListBoxItem;
			var currentItem = item?.Content as Grid;
			if (currentItem == null)
				return;
			foreach (UIElement el in currentItem.Children)
			{
				if (el is EditableTextBlock)
				{
					var etb = el as EditableTextBlock;
					if (etb.IsEditable)
						etb.IsInEditMode = true;
				}
			}
		}


		/// <summary>
		/// Rebuilds everything from _commonConfig and may be called again later, as
		/// IsReplicationServer_Unchecked does. Each builder is disposed before it rebuilds its
		/// tree, which drops the nodes from the previous build.
		/// </summary>
		private void Reinitialize()
		{
			_connectedConfigProvider = new AdvancedConfigProvider(
				_configuratorServerInfo.credentials.GetUserName(),
				_configuratorServerInfo.credentials.GetPassword(),
				60000);

			ServerOptions.Initialize(this, _commonConfig, _configuratorServerInfo,
				_authorizedUser.Group.FullConfigAccess, _isUltraVersion);
			LbServers.Items.Clear();
			foreach (var server in _commonConfig.Servers)
			{
				AddServer(server);
			}
			// Clearing the selection first means the SelectedIndex = 0 below counts as a real
			// change and raises SelectionChanged.
			LbServers.SelectedIndex = -1;
			FillMonitoringInfo();

			var rootObject = _commonConfig.ChannelsConfig.RootSecObject;
			var rootObject2 = _commonConfig.ChannelsConfig.RootSecObject;

			_allChannelsTreeBuilder.Dispose();
			_allChannelsTreeBuilder.BuildChannelsTree(TvAllChannels, rootObject, null, false);

			// Each bound-to-server node loads its server data from the config after the tree is
			// built. The false argument is passed as given.
			_allChannelsTreeBuilder.RootNode.ApplyPropertyOnNodes(item =>
			{
				if (item is ChannelsTreeNodeChannelBoundToServer channelInItem)
				{
					channelInItem.InitializeServers(_commonConfig);
				}
			}, false);

			// Channels are pre-checked in the multicast tree only when they are keys in
			// ChannelsBindings and their MulticastEnabled flag is set.
			var channelsWithMulticast = _commonConfig.ChannelsBindings.Keys
				.Where(chId => _commonConfig.ChannelsConfig.GetChannel(chId).MulticastEnabled).ToList();

			_multicastChannelsTreeBuilder.Dispose();
			_multicastChannelsTreeBuilder.BuildChannelsTree(MulticastChannelTree, rootObject2, null, false);
			_multicastChannelsTreeBuilder.SetCheckedChannelsByGuid(channelsWithMulticast);

			// The handler is attached only after SetCheckedChannelsByGuid. The initial check marks
			// therefore do not go through MulticastChannelTreeOnCheckedStateChanged.
			_multicastChannelsTreeBuilder.RootNode.ApplyPropertyOnNodes(
				iter => { iter.CheckedStateChanged += MulticastChannelTreeOnCheckedStateChanged; }, true);

			// Selects the first server, if any, and syncs the replication checkbox with that
			// server's flag before the panel visibility is worked out.
			if (LbServers.Items.Count > 0)
			{
				LbServers.SelectedIndex = 0;
				var selectedServer = (LbServers.Items[0] as ListBoxItem)?.Tag as SecServer;
				if (selectedServer != null)
					IsReplicationServer.IsChecked = selectedServer.IsReplicationServer;
			}

			UpdateReplicationAndReservedStatus();
			// Called directly with a fresh RoutedEventArgs so the panel visibility is recomputed
			// even when no radio button event fires.
			ServerChannelTypeMainOrReservedRadioButton_Checked(this, new RoutedEventArgs());
		}

		/// <summary>
		/// Builds one row with four columns: an image, an editable name bound two-way to
		/// server.Name, and the Ip:Port text. A loading indicator and a grey server icon are added
		/// as further children. The server goes into item.Tag, where the other handlers look for
		/// it.
		/// </summary>
		private void AddServer(SecServer server)
		{
			var item = new ListBoxItem();
			var panel = new Grid();

			panel.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
			panel.ColumnDefinitions.Add(new ColumnDefinition());
			panel.ColumnDefinitions.Add(new ColumnDefinition());
			panel.ColumnDefinitions.Add(new ColumnDefinition());

			var image = new Image
			{
				Margin = new Thickness(2),
				Width = 32,
				Height = 32,
				Stretch = Stretch.Fill,
				Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/server.png"))
			};
			Grid.SetColumn(image, 0);

			var textBox = new EditableTextBlock { VerticalAlignment = VerticalAlignment.Center };
			// Renaming goes through the binding into SecServer.Name. TextChanged then leads to
			// tbServer_TextChanged, which refreshes the bound channel nodes.
			textBox.TextChanged += tbServer_TextChanged;
			textBox.MouseDoubleClick += EtbOnMouseDoubleClick;
			Grid.SetColumn(textBox, 1);

			var ipTb = new TextBlock
			{
				VerticalAlignment = VerticalAlignment.Center,
				Tag = "ip",
				Margin = new Thickness(10, 0, 0, 0),
				Foreground = Brushes.Black,
				FontSize = 10,
				Text = server.Ip + ":" + server.Port
			};
			Grid.SetColumn(ipTb, 2);

			Path serverIcon = _serversTabResources.ServerIcon();
			serverIcon.Fill = StyleDictionary.LightGrayBrush;

			panel.Children.Add(image);
			panel.Children.Add(textBox);
			panel.Children.Add(ipTb);
			panel.Children.Add(_serversTabResources.Loading());
			panel.Children.Add(serverIcon);

			item.Content = panel;
			item.Tag = server;
			item.Foreground = StyleDictionary.LightGrayBrush;

			var binding = new Binding { Source = server, Mode = BindingMode.TwoWay, Path = new PropertyPath("Name") };
			textBox.SetBinding(EditableTextBlock.TextProperty, binding);

			LbServers.Items.Add(item);
		}

		/// <summary>
		/// Does the same as SetCurrentServerItemInEditMode, but is triggered by a double click on
		/// the name block itself.
		/// </summary>
		private void EtbOnMouseDoubleClick(object sender, MouseButtonEventArgs mouseButtonEventArgs)
		{
			var item = LbServers.SelectedItem as ListBoxItem;
			if (item == null)
				return;
			var currentItem = item.Content as Grid;
			if (currentItem == null)
				return;
			foreach (UIElement el in currentItem.Children)
			{
				if (el is EditableTextBlock)
				{
					var etb = el as EditableTextBlock;
					if (etb.IsEditable)
						etb.IsInEditMode = true;
				}
			}
		}

		/// <summary>
		/// Walks up the logical parents from the name block (block, then Grid, then ListBoxItem) to
		/// reach the row and its SecServer.
		/// </summary>
		private void tbServer_TextChanged(object sender, EventArgs e)
		{
			var item = (sender as FrameworkElement).Parent;
			while (!(item is ListBoxItem))
				item = (item as FrameworkElement).Parent;
			var server = (item as ListBoxItem).Tag as SecServer;
			Raise_OnServerNameChanged(server);
		}

		/// <summary>
		/// Every channel bound to the renamed server in any of the three roles gets
		/// AditionalContent set to null.
		/// </summary>
		private void Raise_OnServerNameChanged(SecServer server)
		{
			foreach (var chId in _commonConfig.ChannelsBindings.Keys)
			{
				if (_commonConfig.ChannelsBindings[chId].ServerId == server.Id
				    || _commonConfig.ChannelsBindings[chId].ReservedServerId == server.Id
				    || _commonConfig.ChannelsBindings[chId].ReplicationServerId == server.Id)
				{
					var channel = FindChannel(chId) as ChannelsTreeNodeChannelBoundToServer;
					if (channel != null)
						channel.AditionalContent = null;
				}
			}
		}

		/// <summary>
		/// Rejects the change only when the channel's current binding in the given role points to a
		/// server id that is not empty and not in this config. Unbound channels (Guid.Empty) and
		/// channels bound to a known server pass.
		/// </summary>
		private bool CheckPermissionsToBindChannel(BindingToServerType bindingType,
			ChannelsTreeNodeChannelBoundToServer channelBoundToServer)
		{
			switch (bindingType)
			{
				case BindingToServerType.ToRegular:
					if (!_commonConfig.HasServer(channelBoundToServer.ServerId) &&
					    channelBoundToServer.ServerId != Guid.Empty)
					{
						return false;
					}
					break;
				case BindingToServerType.ToReservedServer:
					if (!_commonConfig.HasServer(channelBoundToServer.ReservedServerId) &&
					    channelBoundToServer.ReservedServerId != Guid.Empty)
					{
						return false;
					}
					break;
				case BindingToServerType.ToReplicationServer:
					if (!_commonConfig.HasServer(channelBoundToServer.ReplicationServerId) &&
					    channelBoundToServer.ReplicationServerId != Guid.Empty)
					{
						return false;
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// Copies the config's monitoring flag into the checkbox. It also works out
		/// MonitoringSettingsFilled, which needs both the flag and a non-blank URL.
		/// </summary>
		private void FillMonitoringInfo()
		{
			CheckBoxMonitoring.IsChecked = _commonConfig.MonitoringInfo.MonitoringIsEnabled;
			MonitoringSettingsFilled =
				_commonConfig.MonitoringInfo.MonitoringIsEnabled &&
				!string.IsNullOrWhiteSpace(_commonConfig.MonitoringInfo.MonitoringUrl);
		}

		/// <summary>
		/// Returns false without changing anything when the node is not a bound-to-server node,
		/// when CheckPermissionsToBindChannel rejects it, or when a regular binding hits the camera
		/// limit. Otherwise it updates the config first and then the node.
		/// </summary>
		private bool BindChannel(ChannelsTreeNodeChannel ch, Guid serverId, BindingToServerType bindingType)
		{
			var server = _commonConfig.Servers.FirstOrDefault(srv => srv.Id == serverId);

			var channelBoundToServer = ch as ChannelsTreeNodeChannelBoundToServer;
			if (channelBoundToServer == null)
				return false;
			if (!CheckPermissionsToBindChannel(bindingType, channelBoundToServer))
				return false;
			if (bindingType == BindingToServerType.ToRegular)
			{
				// Counts the enabled channels already bound as regular to this server. For
				// example, with MaxCameras = 8 and 8 such channels the count equals the limit, so
				// the method shows the error, logs it and refuses. Disabled channels and ids not
				// found in ChannelsConfig are not counted.
				int camsOnServer = 0;
				foreach (var channelId in _commonConfig.ChannelsBindings.Keys)
				{
					if (_commonConfig.ChannelsBindings[channelId].ServerId == server.Id
					    && _commonConfig.ChannelsConfig.GetChannel(channelId) != null
					    && !_commonConfig.ChannelsConfig.GetChannel(channelId).IsDisabled)
					{
						camsOnServer++;
					}
				}
				if (camsOnServer == server.LicParams.MaxCameras)
				{
					string msg = string.Format(ServersConfigEditorStrings.AutoChannelsDistributionError, ch.Name,
						server.Name);
					GUIcommon.ShowInfo(this, msg);
					AppLog.Error(msg);
					return false;
				}
			}

			switch (bindingType)
			{
				case BindingToServerType.ToRegular:
					_commonConfig.BindChannelToServer(channelBoundToServer.Description.Id, serverId);
					break;
				case BindingToServerType.ToReservedServer:
					_commonConfig.BindChannelToReservedServer(channelBoundToServer.Description.Id, serverId);
					break;
				case BindingToServerType.ToReplicationServer:
					_commonConfig.BindChannelToReplicationServer(channelBoundToServer.Description.Id, serverId);
					break;
			}
			channelBoundToServer.BindToServer(serverId, bindingType);
			return true;
		}

		/// <summary>
		/// Collects every channel leaf under the group and tries each one. A failure does not stop
		/// the loop, and one message is shown at the end if any channel was refused.
		/// </summary>
		private void BindGroup(ChannelsTreeNodeObject gr, Guid serverId, BindingToServerType bindingType)
		{
			var allChannels = new List<ChannelsTreeNodeChannel>();
			foreach (var node in gr.GetAllLeafs())
			{
				if (node is ChannelsTreeNodeChannel)
					allChannels.Add(node as ChannelsTreeNodeChannel);
			}
			var ok = true;
			foreach (var channel in allChannels)
			{
				if (!BindChannel(channel, serverId, bindingType))
					ok = false;
			}
			if (!ok)
				GUIcommon.ShowInfo(ServersConfigEditorStrings.InsufficientRightsForBindChannels);
		}

		/// <summary>
		/// Removes the binding for the given role from the config and then from the tree node. The
		/// node is expected to be a ChannelsTreeNodeChannelBoundToServer.
		/// </summary>
		private void UnbindChannel(ChannelsTreeNodeChannel ch, BindingToServerType bindingType)
		{
			var ch1 = ch as ChannelsTreeNodeChannelBoundToServer;
			switch (bindingType)
			{
				case BindingToServerType.ToRegular:
					_commonConfig.UnbindChannelFromServer(ch1.Description.Id);
					break;
				case BindingToServerType.ToReservedServer:
					_commonConfig.UnbindChannelFromReservedServer(ch1.Description.Id);
					break;
				case BindingToServerType.ToReplicationServer:
					_commonConfig.UnbindChannelFromReplicationServer(ch1.Description.Id);
					break;
			}
			ch1.UnbindFromServer(bindingType);
		}

		/// <summary>
		/// Decides which panels are visible from the server count, the replication checkbox and the
		/// main/reserved radio buttons. The replication schedule editor's DataContext is cleared
		/// first so a stale scheduler is not shown.
		/// </summary>
		private void UpdateReplicationAndReservedStatus()
		{
			if (ReplicationShedulEditor != null)
				ReplicationShedulEditor.DataContext = null;

			if (LbServers != null && LbServers.Items.Count > 0)
			{
				// With a single server, replication is hidden and the only server's
				// IsReplicationServer flag is forced to false. The main radio button is checked
				// and all distribution panels are hidden.
				if (LbServers.Items.Count < 2)
				{
					IsReplicationServer.IsEnabled = false;
					IsReplicationServer.Visibility = Visibility.Collapsed;

					if (ServerChannelTypeMainRadioButton != null)
						ServerChannelTypeMainRadioButton.IsChecked = true;
					if (ServerChannelTypeReservedRadioButton != null)
						ServerChannelTypeReservedRadioButton.IsChecked = false;

					SpDistributionSetup.Visibility = Visibility.Collapsed;
					ReserveSettingsVisible = false;
					RegularSettingsVisible = false;
					ReplicSettingsVisible = false;

					if (LbServers != null && LbServers.Items.Count > 0 &&
					    LbServers.Items[0] is ListBoxItem &&
					    (LbServers.Items[0] as ListBoxItem).Tag is SecServer)
					{
						((LbServers.Items[0] as ListBoxItem).Tag as SecServer).IsReplicationServer = false;
					}

					IsReplicationServer.IsChecked = false;
				}
				else
				{
					IsReplicationServer.IsEnabled = true;
					IsReplicationServer.Visibility = Visibility.Visible;
					// A server marked as replication server shows only the replication settings,
					// and the schedule editor edits that server's ReplicationSheduler.
					if (IsReplicationServer.IsChecked == true)
					{
						SpDistributionSetup.Visibility = Visibility.Collapsed;
						ReserveSettingsVisible = false;
						RegularSettingsVisible = false;
						ReplicSettingsVisible = true;
						if (LbServers.SelectedItem is ListBoxItem)
						{
							SecServer server = (SecServer)(LbServers.SelectedItem as ListBoxItem).Tag;
							ReplicationShedulEditor.DataContext = server.ReplicationSheduler;
						}
					}
					else
					{
						if (LbServers.SelectedItem is ListBoxItem)
						{
							// The replication checkbox is locked when the selected server already
							// has regular or reserved channel bindings. Replication bindings are
							// not counted here.
							bool dependObjectsExist = false;
							SecServer server = (SecServer)(LbServers.SelectedItem as ListBoxItem).Tag;
							foreach (var channelId in _commonConfig.ChannelsBindings.Keys)
							{
								if (_commonConfig.ChannelsBindings[channelId].ServerId == server.Id)
								{
									dependObjectsExist = true;
									break;
								}
								if (_commonConfig.ChannelsBindings[channelId].ReservedServerId == server.Id)
								{
									dependObjectsExist = true;
									break;
								}
							}
							if (dependObjectsExist)
							{
								IsReplicationServer.IsEnabled = false;
							}
						}

						// For a non-replication server, the main or reserved radio button decides
						// which channel list panel is shown. If neither is checked, the three
						// flags keep their previous values.
						SpDistributionSetup.Visibility = Visibility.Visible;
						if (ServerChannelTypeMainRadioButton != null && ServerChannelTypeMainRadioButton.IsChecked == true)
						{
							ReserveSettingsVisible = false;
							RegularSettingsVisible = true;
							ReplicSettingsVisible = false;
						}
						else if (ServerChannelTypeReservedRadioButton != null && ServerChannelTypeReservedRadioButton.IsChecked == true)
						{
							ReserveSettingsVisible = true;
							RegularSettingsVisible = false;
							ReplicSettingsVisible = false;
						}
					}
				}
			}
			else
			{
				IsReplicationServer.IsEnabled = false;
				IsReplicationServer.Visibility = Visibility.Collapsed;
				SpDistributionSetup.Visibility = Visibility.Collapsed;
				ReserveSettingsVisible = false;
				RegularSettingsVisible = false;
				ReplicSettingsVisible = false;
			}
		}

		/// <summary>
		/// Обновить отображение списка каналов для выбранного сервера
		/// </summary>
		private void UpdateServerBindings()
		{
			// All three lists are emptied before the selection checks, so they stay empty when no
			// server is selected.
			_curServerBindings.Clear();
			_curReservedServerBindings.Clear();
			_curReplicationServerBindings.Clear();

			if (LbServers.SelectedItem != null && LbServers.Items.Count >= 2)
			{
				IsReplicationServer.Visibility = Visibility.Visible;
			}
			else
			{
				IsReplicationServer.Visibility = Visibility.Collapsed;
			}
			if (LbServers.SelectedItem == null)
				return;
			var server = (SecServer)(LbServers.SelectedItem as ListBoxItem)?.Tag;
			// A channel may land in more than one list when the server holds it in several roles.
			foreach (var chId in _commonConfig.ChannelsBindings.Keys)
			{
				var ch = FindChannel(chId);
				if (_commonConfig.ChannelsBindings[chId].ServerId == server.Id)
				{
					_curServerBindings.Add(ch);
				}
				if (_commonConfig.ChannelsBindings[chId].ReservedServerId == server.Id)
				{
					_curReservedServerBindings.Add(ch);
				}
				if (_commonConfig.ChannelsBindings[chId].ReplicationServerId == server.Id)
				{
					_curReplicationServerBindings.Add(ch);
				}
			}

			// The settings panel is bound to the selected SecServer before the visibility logic
			// runs.
			SecServerSettingsPanel.DataContext = server;


			UpdateReplicationAndReservedStatus();
		}

		/// <summary>
		/// Searches TvAllChannels for the node whose description id matches. It returns null when
		/// nothing matches or when the match is not a channel node, such as a group.
		/// </summary>
		private ChannelsTreeNodeChannel FindChannel(Guid chId)
		{
			return TvAllChannels.GetRoot()
				.GetNodesByPredicate(ch => (ch is ChannelsTreeNode) && ((ChannelsTreeNode) ch).BaseDescription.Id == chId, false)
				.FirstOrDefault() as ChannelsTreeNodeChannel;
		}

		/// <summary>
		/// A selected group is bound channel by channel through BindGroup. A single channel is
		/// first checked for a binding to a server missing from the config, then bound and selected
		/// in the regular list.
		/// </summary>
		private void bBindToServer_Click(object sender, RoutedEventArgs e)
		{
			if (LbServers.SelectedItem == null ||
			    TvAllChannels.SelectedItem == null)
				return;
			var server = (SecServer) (LbServers.SelectedItem as ListBoxItem).Tag;
			var selectedChannel = TvAllChannels.SelectedItem as ChannelsTreeNode;
			if (server == null || selectedChannel == null)
				return;
			if (selectedChannel is ChannelsTreeNodeObject)
			{
				BindGroup(selectedChannel as ChannelsTreeNodeObject, server.Id, BindingToServerType.ToRegular);
				UpdateServerBindings();
			}
			if (selectedChannel is ChannelsTreeNodeChannel)
			{
				var ch = (ChannelsTreeNodeChannel) selectedChannel;
				var chBinding = _commonConfig.ChannelsBindings[ch.Description.Id];
				if (!_commonConfig.HasServer(chBinding.ServerId) &&
				    chBinding.ServerId != Guid.Empty)
				{
					string chName = ch.Name;
					GUIcommon.ShowInfo(this, string.Format(ServersConfigEditorStrings.ErrorChangeBindToServer, chName));
					return;
				}
				if (!BindChannel(selectedChannel as ChannelsTreeNodeChannel, server.Id, BindingToServerType.ToRegular))
					return;
				UpdateServerBindings();
				LbServerChannels.SelectedItem = selectedChannel;
			}
		}

		/// <summary>
		/// Unbinds every selected channel from the regular role, then refreshes the lists once.
		/// </summary>
		private void bUnbindFromServer_Click(object sender, RoutedEventArgs e)
		{
			foreach (var selectedChannel in LbServerChannels.SelectedItems)
			{
				var ch = selectedChannel as ChannelsTreeNodeChannel;
				UnbindChannel(ch, BindingToServerType.ToRegular);
			}
			UpdateServerBindings();
		}

		/// <summary>
		/// With exactly one channel selected, selects the same node in the all-channels tree.
		/// </summary>
		private void lbServerChannels_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (LbServerChannels.SelectedItems.Count == 1)
			{
				var ch = LbServerChannels.SelectedItem as ChannelsTreeNodeChannel;
				if (ch == null)
					return;
				_allChannelsTreeBuilder.SetSelectedNode(ch, true);
			}
		}

		/// <summary>
		/// Ctrl+Up and Ctrl+Down, with either Ctrl key, run the MoveUp and MoveDown commands on the
		/// server list.
		/// </summary>
		private void lbServers_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Up)
			{
				if (Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl))
					ServerTreeCommands.MoveUp.Execute(null, LbServers);
			}
			if (e.Key == Key.Down)
			{
				if (Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl))
					ServerTreeCommands.MoveDown.Execute(null, LbServers);
			}
		}

		/// <summary>
		/// Walks every binding and unbinds only the roles whose flags are set and whose server id
		/// is not empty. The lists are refreshed once at the end, not for each channel.
		/// </summary>
		private void ClearAll(bool clearMain, bool clearReserved, bool clearReplication)
		{
			foreach (var chId in _commonConfig.ChannelsBindings.Keys)
			{
				if (clearMain)
				{
					if (_commonConfig.ChannelsBindings[chId].ServerId != Guid.Empty)
					{
						var ch = FindChannel(chId);
						UnbindChannel(ch, BindingToServerType.ToRegular);
					}
				}
				if (clearReserved)
				{
					if (_commonConfig.ChannelsBindings[chId].ReservedServerId != Guid.Empty)
					{
						var ch = FindChannel(chId);
						UnbindChannel(ch, BindingToServerType.ToReservedServer);
					}
				}
				if (clearReplication)
				{
					if (_commonConfig.ChannelsBindings[chId].ReplicationServerId != Guid.Empty)
					{
						var ch = FindChannel(chId);
						UnbindChannel(ch, BindingToServerType.ToReplicationServer);
					}
				}
			}
			UpdateServerBindings();
		}

		/// <summary>
		/// After clearing, the selection is reset to -1 and then 0, so SelectionChanged fires and
		/// the lists are rebuilt for the first server.
		/// </summary>
		private void bClearAll_Click(object sender, RoutedEventArgs e)
		{
			if (GUIcommon.ConfirmDlg(this, ServersConfigEditorStrings.ClearChannelsDistributionConfirm))
			{
				ClearAll(true, true, true);
				if (LbServers.Items.Count > 0)
				{
					LbServers.SelectedIndex = -1;
					LbServers.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Refused when there are no servers or when any server is a replication server. After
		/// confirmation, it splits the enabled channels evenly across the servers, in config order,
		/// and rebinds them. It can then also assign reserved servers.
		/// </summary>
		private void bAutoBind_Click(object sender, RoutedEventArgs e)
		{
			if (LbServers.Items.Count == 0)
			{
				GUIcommon.ShowInfo(this, ServersConfigEditorStrings.AutoChannelsDistributionNoServers);
				return;
			}
			foreach (SecServer server in _commonConfig.Servers)
			{
				if (server.IsReplicationServer)
				{
					GUIcommon.ShowInfo(this, ServersConfigEditorStrings.AutoChannelsDistributionImp);
					return;
				}
			}
			if (GUIcommon.ConfirmDlg(this, ServersConfigEditorStrings.AutoChannelsDistributionConfirm))
			{
				Cursor = Cursors.Wait;
				try
				{
					var serversCount = LbServers.Items.Count;
					if (serversCount == 0)
					{
						GUIcommon.ShowInfo(this, ServersConfigEditorStrings.AutoChannelsDistributionNoServers);
						return;
					}
					var activeChannels = new List<SecChannel>();
					foreach (var channel in _commonConfig.ChannelsConfig.SecChannels)
					{
						if (!channel.IsDisabled)
							activeChannels.Add(channel);
					}
					// The sum of MaxCameras over all servers must cover the enabled channels. For
					// example, 4 + 4 = 8 licences against 9 enabled channels shows the limit
					// message and stops before anything changes.
					int allLicenses = 0;
					foreach (var server in _commonConfig.Servers)
					{
						allLicenses += server.LicParams.MaxCameras;
					}
					if (allLicenses < activeChannels.Count)
					{
						GUIcommon.ShowInfo(this, ServersConfigEditorStrings.ChannelsLimitsExceeded);
						return;
					}

					// With 10 enabled channels and 3 servers, camsOnServer = 3 and camsOnLast = 1.
					// The first server gets 4 channels and the other two get 3, and chIndex ends
					// at 10.
					var camsOnServer = activeChannels.Count / serversCount;
					var camsOnLast = activeChannels.Count - camsOnServer * serversCount;
					var serverChannels = new Dictionary<SecServer, List<SecChannel>>();
					int chIndex = 0;
					foreach (SecServer server in _commonConfig.Servers)
					{

						// Auto distribution turns every server into a non-replication server and
						// gives each one a new ReplicationSheduler.
						server.IsReplicationServer = false;
						server.ReplicationSheduler = new ReplicationSheduler();
						var chs = new List<SecChannel>();
						for (var i = 0; i < camsOnServer; i++)
						{
							chs.Add(activeChannels[chIndex++]);
						}

						if (camsOnLast > 0)
						{
							chs.Add(activeChannels[chIndex++]);
							camsOnLast--;
						}
						serverChannels.Add(server, chs);
					}

					// The balancer receives the planned dictionary before any binding is made. The
					// bindings below are made from whatever lists it holds afterwards.
					var licenseBalancer = new LicenseBalancer(serverChannels, _commonConfig, this);
					licenseBalancer.Balance();

					// All existing bindings are cleared first, so the per-server camera count in
					// BindChannel starts from zero.
					ClearAll(true, true, true);
					foreach (var server in serverChannels.Keys)
					{
						foreach (var channel in serverChannels[server])
						{
							var treeItem = FindChannel(channel.Id);
							// The first refused channel ends the method. The finally block still
							// restores the cursor, but the UpdateServerBindings call after the if
							// block is skipped.
							if (!BindChannel(treeItem, server.Id, BindingToServerType.ToRegular))
								return;
						}
					}
					if (GUIcommon.ConfirmDlg(this, ServersConfigEditorStrings.AutoChooseReservedChannelsConfirm))
					{
						foreach (var server in serverChannels.Keys)
						{
							// The reserved server for each server's channels is the one
							// ServerNextFrom returns for it.
							var reservedServer = _commonConfig.ServerNextFrom(server);
							foreach (var channel in serverChannels[server])
							{
								var treeItem = FindChannel(channel.Id);
								if (!BindChannel(treeItem, reservedServer.Id, BindingToServerType.ToReservedServer))
								{
									AppLog.Error(
										$"Ошибка при распределении репликационных каналов: {treeItem.Name}, нет прав на перепривязку данного канала.");
									return;
								}
							}
						}
					}
					// Resets the selection to -1 and then 0 so SelectionChanged fires and the
					// lists are rebuilt for the first server.
					LbServers.SelectedIndex = -1;
					LbServers.SelectedIndex = 0;
				}
				finally
				{
					Cursor = Cursors.Arrow;
				}
			}
			UpdateServerBindings();
		}

		/// <summary>
		/// Marks the chosen reserved channel as selected in the editor and selects the tree node
		/// with the same id, when one is found.
		/// </summary>
		private void lbReservedServerChannels_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (LbReservedServerChannels.SelectedItems.Count == 1)
			{
				var ch = LbReservedServerChannels.SelectedItem as ChannelsTreeNodeChannel;
				ch.IsSelectedInEditor = true;
				var chInTree = FindChannel(ch.Description.Id);
				if (chInTree != null)
					_allChannelsTreeBuilder.SetSelectedNode(chInTree, true);
			}
		}

		/// <summary>
		/// Same flow as the regular bind: a group goes through BindGroup, and a single channel
		/// bound to a server missing from the config is refused with a message. A refused
		/// BindChannel is logged.
		/// </summary>
		private void bBindToReservedServer_Click(object sender, RoutedEventArgs e)
		{
			if (LbServers.SelectedItem == null)
				return;
			var currentServer = (SecServer)(LbServers.SelectedItem as ListBoxItem).Tag;
			var selectedChannel = TvAllChannels.SelectedItem;
			if (currentServer == null || selectedChannel == null)
				return;
			if (selectedChannel is ChannelsTreeNodeObject)
			{
				BindGroup(selectedChannel as ChannelsTreeNodeObject, currentServer.Id, BindingToServerType.ToReservedServer);
				UpdateServerBindings();
			}
			if (selectedChannel is ChannelsTreeNodeChannel)
			{
				var ch = (ChannelsTreeNodeChannel)selectedChannel;
				var chBinging = _commonConfig.ChannelsBindings[ch.Description.Id];
				if (!_commonConfig.HasServer(chBinging.ReservedServerId) && chBinging.ReservedServerId != Guid.Empty)
				{
					string chName = ch.Name;
					GUIcommon.ShowInfo(this, string.Format(ServersConfigEditorStrings.ErrorChangeBindToServer, chName));
					return;
				}
				if (!BindChannel(selectedChannel as ChannelsTreeNodeChannel, currentServer.Id,
					BindingToServerType.ToReservedServer))
				{
					AppLog.Error(
						$"Ошибка при распределении резервных каналов: {ch.Name}, нет прав на перепривязку данного канала.");
					return;
				}
				UpdateServerBindings();
				LbReservedServerChannels.SelectedItem = selectedChannel;
			}
		}

		/// <summary>
		/// Unbinds every selected channel from the reserved role, then refreshes the lists once.
		/// </summary>
		private void bUnbindFromReservedServer_Click(object sender, RoutedEventArgs e)
		{
			foreach (var selectedChannel in LbReservedServerChannels.SelectedItems)
			{
				var ch = selectedChannel as ChannelsTreeNodeChannel;
				UnbindChannel(ch, BindingToServerType.ToReservedServer);
			}
			UpdateServerBindings();
		}

		/// <summary>
		/// Both radio buttons share this handler. Switching between main and reserved only changes
		/// which panel is visible.
		/// </summary>
		private void ServerChannelTypeMainOrReservedRadioButton_Checked(object sender, RoutedEventArgs e)
		{
			UpdateReplicationAndReservedStatus();
		}

		/// <summary>
		/// Same as the reserved list handler, but for the replication list.
		/// </summary>
		private void lbReplicationServerChannels_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (LbReplicationServerChannels.SelectedItems.Count == 1)
			{
				var ch = LbReplicationServerChannels.SelectedItem as ChannelsTreeNodeChannel;
				ch.IsSelectedInEditor = true;
				var chInTree = FindChannel(ch.Description.Id);
				if (chInTree != null)
					_allChannelsTreeBuilder.SetSelectedNode(chInTree, true);
			}
		}

		/// <summary>
		/// Unlike the regular and reserved buttons, this one does not check here for an existing
		/// binding to a server missing from the config. That check is left to
		/// CheckPermissionsToBindChannel inside BindChannel.
		/// </summary>
		private void bBindToReplicationServer_Click(object sender, RoutedEventArgs e)
		{
			if (LbServers.SelectedItem == null)
				return;
			var currentListboxItem = LbServers.SelectedItem as ListBoxItem;
			if (currentListboxItem == null)
				return;
			var server = (SecServer) currentListboxItem.Tag;
			var selectedChannel = TvAllChannels.SelectedItem;
			if (server == null || selectedChannel == null)
				return;
			if (selectedChannel is ChannelsTreeNodeObject)
			{
				BindGroup(selectedChannel as ChannelsTreeNodeObject, server.Id, BindingToServerType.ToReplicationServer);
				UpdateServerBindings();
			}
			if (selectedChannel is ChannelsTreeNodeChannel)
			{
				if (!BindChannel(selectedChannel as ChannelsTreeNodeChannel, server.Id, BindingToServerType.ToReplicationServer))
				{
					AppLog.Error(
						$"Ошибка при распределении репликационных каналов: {(selectedChannel as ChannelsTreeNodeChannel).Name}, нет прав на перепривязку данного канала.");
					return;
				}
				UpdateServerBindings();
				LbReplicationServerChannels.SelectedItem = selectedChannel;
			}
		}

		/// <summary>
		/// Unbinds every selected channel from the replication role, then refreshes the lists once.
		/// </summary>
		private void bUnbindFromReplicationServer_Click(object sender, RoutedEventArgs e)
		{
			foreach (var selectedChannel in LbReplicationServerChannels.SelectedItems)
			{
				var ch = selectedChannel as ChannelsTreeNodeChannel;
				UnbindChannel(ch, BindingToServerType.ToReplicationServer);
			}
			UpdateServerBindings();
		}

		/// <summary>
		/// Checking the box only refreshes the lists and panels. The checkbox does not change any
		/// bindings here.
		/// </summary>
		private void IsReplicationServer_Checked(object sender, RoutedEventArgs e)
		{
			UpdateServerBindings();
		}

		/// <summary>
		/// If the selected server still holds replication bindings, the user must confirm.
		/// Cancelling checks the box again. Confirming clears those replication ids directly in the
		/// config and calls Reinitialize, which rebuilds everything and moves the selection to the
		/// first server.
		/// </summary>
		private void IsReplicationServer_Unchecked(object sender, RoutedEventArgs e)
		{
			if (CommonConfig != null)
			{
				if (LbServers.SelectedItem != null)
				{
					if (sender is CheckBox)
					{
						if (LbServers.SelectedItem is ListBoxItem)
						{
							var server = (SecServer)(LbServers.SelectedItem as ListBoxItem).Tag;
							if (server != null)
							{
								if (CommonConfig.ChannelsBindings.Any(pair => pair.Value.ReplicationServerId == server.Id))
								{
									if (
										!GUIcommon.ConfirmDlg(this,
											ServersConfigEditorStrings.DeactivateReplicationServerConfirm))
									{
										((CheckBox)sender).IsChecked = true;
									}
									else
									{
										foreach (var pair in CommonConfig.ChannelsBindings)
										{
											if (pair.Value.ReplicationServerId == server.Id)
											{
												pair.Value.ReplicationServerId = Guid.Empty;
											}
										}
										Reinitialize();
									}
								}
							}
						}
					}
				}
			}
			UpdateServerBindings();
		}

		/// <summary>
		/// Both builders are disposed. The null-conditional calls make this work even if the
		/// builders were never created.
		/// </summary>
		public void Dispose()
		{
			_allChannelsTreeBuilder?.Dispose();
			_multicastChannelsTreeBuilder?.Dispose();
		}

		/// <summary>
		/// Ignores group nodes and the indeterminate state (IsChecked is null). Otherwise it writes
		/// the check state to the channel's MulticastEnabled in the config.
		/// </summary>
		private void MulticastChannelTreeOnCheckedStateChanged(TreeViewModel treeViewModel)
		{
			var channelTreeViewModel = treeViewModel as ChannelsTreeNodeChannel;
			if (channelTreeViewModel == null || !channelTreeViewModel.IsChecked.HasValue)
				return;

			var channelGuid = channelTreeViewModel.Description.Id;
			_commonConfig.ChannelsConfig.GetChannel(channelGuid).MulticastEnabled = channelTreeViewModel.IsChecked.Value;
		}

		/// <summary>
		/// Writes the checkbox state straight into the config's monitoring flag. It does not
		/// recompute MonitoringSettingsFilled.
		/// </summary>
		private void CheckMonitoring(object sender, RoutedEventArgs e)
		{
			_commonConfig.MonitoringInfo.MonitoringIsEnabled = CheckBoxMonitoring.IsChecked == true;
		}

		/// <summary>
		/// Opens the monitoring dialog with the config's MonitoringInfo and a new list holding the
		/// same server objects. Only a true DialogResult replaces MonitoringInfo and refreshes the
		/// checkbox and the Filled flag.
		/// </summary>
		private void ConfigureMonitoring_OnClick(object sender, RoutedEventArgs e)
		{
			MonitoringSettings ms =
				new MonitoringSettings(_commonConfig.MonitoringInfo, _commonConfig.Servers.ToList())
				{
					Owner = GUIcommon.FindActiveWindow()
				};
			ms.ShowDialog();
			if (ms.DialogResult == true)
			{
				_commonConfig.MonitoringInfo = ms.MonitoringInfo;
				FillMonitoringInfo();
			}
		}
	}
}
