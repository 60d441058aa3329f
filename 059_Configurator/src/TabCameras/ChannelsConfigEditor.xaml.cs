/*
 * Edits the camera tree held in CommonConfig.ChannelsConfig, where groups are SecObject nodes and
 * cameras are SecChannel nodes, and shows either a channel settings editor or an object info
 * editor for the selected node. Initialize has to run first, because every handler relies on the
 * providers, user group, tree builder and config it stores. Context-menu actions, keys and
 * drag-and-drop change the config model first (through _chConf and _cmnConf) and then add, remove
 * or move the matching tree node, so the two stay in step. Copy, cut, paste and drag-and-drop
 * share one buffer made of a channels config snapshot, its channel bindings and its plan cameras.
 * The control also batch-creates cameras on consecutive addresses, imports and exports .ChConf
 * files, and opens camera discovery.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;

using Configurator.CamDiscovery;
using Configurator.CamDiscovery.DiscoveryProcessing;
using Configurator.MainMenu;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.TabConnection.RtspUrl;
using Configurator.TabCameras.TestConnection;
using Configurator.TabCamerasForSecObject;
using Configurator.TabPermissions;
using Configurator.TabServers;
using Configurator.Common;

using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using GUISDK.Validators;
using GUISDK.GuiEngine;
using GUISDK.Styles;

using Localization.Strings.Configurator;

using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.IPDevice;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Scenario;
using Gardalor.Util.TaskUtility;


using ChannelsConfigEditorStrings = Localization.Strings.Configurator.ChannelsConfigEditor;

namespace Configurator.TabCameras
{
    public partial class ChannelsConfigEditor : UserControl, IDisposable, IDragAndDropable, IAccessRightProvider
    {
        /// <summary>
        /// Only loads the XAML. No config, tree or permissions exist until Initialize runs.
        /// </summary>
        public ChannelsConfigEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Relays the channel editor view model's archive request to outside subscribers with the
        /// server id it carries.
        /// </summary>
        public event Action<Guid> ConfigureArchiveExecuted;

        /// <summary>
        /// Initialize overwrites this event with the delegate passed in, which drops any
        /// subscribers added earlier. BatchCreateCameras raises it before its background work
        /// starts.
        /// </summary>
        public event Action StartLoading;

        /// <summary>
        /// Also replaced by Initialize. BatchCreateCameras raises it from its finally block, so it
        /// fires even when batch creation throws.
        /// </summary>
        public event Action FinishLoading;

        /// <summary>
        /// Mirrors the flag that the DragAndDropHelper start and finish events toggle.
        /// </summary>
        public bool IsDragDropStarted => _isDragDropStarted;

        #region IDisposable

        /// <summary>
        /// Releases the drag helper and the tree builder. Any exception is logged with a fixed tag
        /// and swallowed, so disposal never throws to the caller.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // The helper stays null when Initialize returned before creating it, which happens
                // when the current user is not found.
                if (_dragAndDropHelper != null)
                {
                    _dragAndDropHelper.Dispose();
                }

                _channelsTreeBuilderWithEditingAndIcons.Dispose();
            }
            catch (Exception e)
            {
                LoggerFactory.LogException(e, "dffvmdfkdk");
            }
        }
        #endregion

        private IDeviceInfoProvider _deviceInfoProvider;
        private IChannelsTestingStatusStorage _channelsTestingStatusStorage;
        private IChannelServerProvider _channelServerProvider;

        private ICamerasViewModelsFactory _viewModelsFactory;
        private DisabledFeaturesInfo _disabledFeaturesInfo;
        private ConfiguratorServerInfo _configuratorServerInfo;
        private AuthInfo _currentAuthInfo;
        /// <summary>
        /// Built in Initialize from the channels config of that moment. It is used only to fill
        /// default actions for discovered cameras that arrive without handlers.
        /// </summary>
        private NewObjectsGenerator _newObjectsGenerator;
        /// <summary>
        /// Static, so every instance shares it. Save and load set it to the folder of the last
        /// chosen file, and the next dialog opens there.
        /// </summary>
        private static string _initialPath = ConfiguratorEnvironment.ConfiguratorTempPath;

        private IWindowPresenter _windowPresenter;

        private UserGroup _currentUserGroup;
        /// <summary>
        /// The whole configuration. Bindings, plans, servers and users are read from it and written
        /// back to it.
        /// </summary>
        private CommonConfig _cmnConf;
        /// <summary>
        /// Refreshed from _cmnConf.ChannelsConfig each time InitChannelsTree runs.
        /// </summary>
        private ChannelsConfig _chConf;
        private ChannelSettings _channelSettings;
        /// <summary>
        /// Replaced on each channel selection. Its four event handlers are detached and it is
        /// disposed before the next one is created.
        /// </summary>
        private ChannelSettingsEditorVm _channelEditorVm;
        /// <summary>
        /// Replaced on each non-channel selection after its three handlers are detached.
        /// </summary>
        private ObjectInfoVm _soEditorVm;
        private ChannelsTreeBuilderWithEditingAndIcons _channelsTreeBuilderWithEditingAndIcons;
        private DragAndDropHelper _dragAndDropHelper;
        private bool _isDragDropStarted;
        /// <summary>
        /// Rebuilt on every InitChannelsTree, so generated channel and group names and analytics
        /// settings follow the current config. Cloning, naming and adding groups use this instance.
        /// </summary>
        private NewObjectsGenerator _channelConfigNewObjectsGenerator;

        /// <summary>
        /// Stores the providers, resolves the current user, wires the tree and drag-and-drop
        /// events, creates the tree builder with the user group's rights and builds the tree. Later
        /// steps depend on earlier ones: the permission delegate set on the builder reads
        /// _currentUserGroup and _configuratorServerInfo, and InitChannelsTree needs _cmnConf.
        /// </summary>
        internal void Initialize(ICamerasViewModelsFactory camerasViewModelsFactory,
                               ConfiguratorServerInfo configuratorServerInfo,
                               CommonConfig commonConfig,
                               bool isFakeConnect,
                               DisabledFeaturesInfo disabledFeaturesInfo,
                               IChannelsTestingStatusStorage channelsTestingStatusStorage,
                               IChannelServerProvider channelServerProvider,
                               IDeviceInfoProvider deviceInfoProvider,
                               IWindowPresenter windowPresenter,
                               Action finishLoading,
                               Action startLoading)
        {
            _deviceInfoProvider = deviceInfoProvider;
            _channelServerProvider = channelServerProvider;
            _channelsTestingStatusStorage = channelsTestingStatusStorage;
            _configuratorServerInfo = configuratorServerInfo;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _viewModelsFactory = camerasViewModelsFactory;
            _windowPresenter = windowPresenter;
            
            StartLoading = startLoading;
            FinishLoading = finishLoading;
            ChannelsConfig chConf = commonConfig.ChannelsConfig;

            // Generator for defaults of discovered channels, built from the config passed in here.
            _newObjectsGenerator = new NewObjectsGenerator(chConf);
            _currentAuthInfo = configuratorServerInfo.Credentials.AuthInfo;

            // The user is matched against the connection credentials. A real connection with no
            // matching user stops here, which leaves the tree unbuilt and no handlers attached.
            User user = commonConfig.FindUserByAuthInfo(_currentAuthInfo);
            if (user == null && !isFakeConnect)
            {
                LoggerFactory.Write("Could not find information about the current user");
                return;
            }

            // Fake connection without a matching user: a temporary User is made from the
            // credentials and placed in the first user group. First() throws if the config has no
            // groups.
            if (user == null)
            {
                var info = configuratorServerInfo.Credentials.AuthInfo;
                user = new User
                {
                    Name = info.UserName,
                    PassHash = info.Password,
                    Group = commonConfig.UserGroups.First()
                };
            }

            // These are static WPF RoutedUICommands, so changing their Text changes the label
            // wherever the commands are shown in the application.
            ApplicationCommands.Delete.Text = ChannelsConfigEditorStrings.DeleteMenuItem;
            ApplicationCommands.Cut.Text = ChannelsConfigEditorStrings.CutMenuItem;
            ApplicationCommands.Copy.Text = ChannelsConfigEditorStrings.CopyMenuItem;
            ApplicationCommands.Paste.Text = ChannelsConfigEditorStrings.PasteMenuItem;

            // Drop, drag-over, key, selection and click events are all taken from the tree's inner
            // items selector, not from the tree control itself.
            var selector = TreeChannelsEditor.GetItemsSelector();
            selector.Drop += MainTreeViewOnDrop;
            selector.DragOver += chTree_DragOver;
            selector.PreviewKeyDown += chTree_KeyDown;
            selector.SelectionChanged += OnChannelsTreeSelectionChanged;
            selector.MouseLeftButtonDown += OnChannelsTreeLeftButtonDown;

            _dragAndDropHelper = new DragAndDropHelper(this);
            _dragAndDropHelper.DragAndDropStarted += DragAndDropHelperOnDragAndDropStarted;
            _dragAndDropHelper.DragAndDropFinished += DragAndDropHelperOnDragAndDropFinished;

            _currentUserGroup = user.Group;
            _cmnConf = commonConfig;
            // The group's remove and add rights are fixed when the tree builder is constructed.
            // Later changes to the group do not reach the builder.
            var canRemoveChannels = _currentUserGroup.CanRemoveChannels;
            var canAddCameras = _currentUserGroup.CanAddCameras;

            _channelsTreeBuilderWithEditingAndIcons = new ChannelsTreeBuilderWithEditingAndIcons(canRemoveChannels, canAddCameras);
            _channelsTreeBuilderWithEditingAndIcons.ContextMenuActionExecuted += OnContextMenuActionExecutedAsync;
            
            // When channel settings may not be modified at all, the builder gets a predicate that
            // refuses every channel. Otherwise it asks the per-channel rule.
            if (!CanModifyChannelSettings())
            {
                _channelsTreeBuilderWithEditingAndIcons.CanCurrentUserModifyChannelSettings = guid => false;
            }
            else
            {
                _channelsTreeBuilderWithEditingAndIcons.CanCurrentUserModifyChannelSettings = CanCurrentUserModifyChannelSettings;
            }

            InitChannelsTree(_cmnConf);
        }

        /// <summary>
        /// True when no disabled-features info exists or when IsInternetEdition reports true. It is
        /// false only when info is present and that check fails.
        /// </summary>
        private bool CanModifyChannelSettings()
        {
            if (_disabledFeaturesInfo == null || _disabledFeaturesInfo.IsInternetEdition())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Channels created in this session are always editable. Channels present at connect time
        /// follow the group's CanModifyCameras flag, which defaults to true when there is no group.
        /// </summary>
        public bool CanCurrentUserModifyChannelSettings(Guid channelId)
        {
            if (IsCameraJustAddedByThisUser(channelId))
            {
                return true;
            }
            else
            {
                return _currentUserGroup?.CanModifyCameras ?? true;
            }
        }

        /// <summary>
        /// Any id missing from InitialChannels counts as just added. For example, a cloned channel
        /// gets a fresh Guid.NewGuid, is therefore absent from the list, and returns true.
        /// </summary>
        private bool IsCameraJustAddedByThisUser(Guid channelId)
        {
            if (!_configuratorServerInfo.InitialChannels.Contains(channelId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adding is forbidden only when disabled-features info exists, IsInternetEdition is false,
        /// and the group explicitly has CanAddCameras false. With no group, null == false is false,
        /// so adding is allowed.
        /// </summary>
        private bool IsAddForbidden()
        {
            if (_disabledFeaturesInfo == null || _disabledFeaturesInfo.IsInternetEdition())
            {
                return false;
            }
            else
            {
                return _currentUserGroup?.CanAddCameras == false;
            }
        }

        private void DragAndDropHelperOnDragAndDropFinished() => _isDragDropStarted = false;

        private void DragAndDropHelperOnDragAndDropStarted() => _isDragDropStarted = true;

        /// <summary>
        /// Recomputes the selected channel's validation status in the storage and then repaints its
        /// node. The work goes through Invoking.InvokeIfRequired, so the node is touched on the
        /// dispatcher thread whatever thread raised the change. Group nodes are ignored.
        /// </summary>
        private void UpdateSelectedNodeVisualState()
        {
            Action action = () =>
            {
                var item = _channelsTreeBuilderWithEditingAndIcons.SelectedItem as ConfigureChannelsTreeViewModel;
                if ((item == null) || (item.TreeItemType != TreeItemType.Item))
                {
                    return;
                }
                var channelId = item.Description.Id;
                _channelsTestingStatusStorage.UpdateChannelValidationStatus(channelId);
                RefreshVisualStateForChannel(item);
            };
            Invoking.InvokeIfRequired(action);
        }

        /// <summary>
        /// A group without server rights gets false straight away. Otherwise the answer is the
        /// provider's out flag saying whether a binding of the requested kind is configured for the
        /// channel. The returned server is discarded, and a binding kind not listed in the switch
        /// leaves the result false.
        /// </summary>
        private bool CanCurrentUserModifyServer(Guid channelId, BindingToServerType type)
        {
            if (!_currentUserGroup.CanConfigureServers)
            {
                return false;
            }

            bool severBindingIsConfigured = false;

            switch (type)
            {
                case BindingToServerType.ToRegular:
                    _channelServerProvider.GetServerByChannelId(channelId, out severBindingIsConfigured);
                    break;
                case BindingToServerType.ToReplicationServer:
                    _channelServerProvider.GetReplicationServer(channelId, out severBindingIsConfigured);
                    break;
                case BindingToServerType.ToReservedServer:
                    _channelServerProvider.GetReservingServer(channelId, out severBindingIsConfigured);
                    break;
                case BindingToServerType.ToVideoAnalyticsServer:
                    _channelServerProvider.GetVideoAnalyticsServer(channelId, out severBindingIsConfigured);
                    break;
            }
            
            return severBindingIsConfigured;
        }

        /// <summary>
        /// Copies the edited node name back into its model description, whether that is a SecObject
        /// or a SecChannel. Other description types keep their name.
        /// </summary>
        private void MainTreeControlOnItemTextChanged(ConfigureChannelsTreeViewModel node)
        {
            var description = node.Description as SecObject;
            if (description != null)
            {
                description.Name = node.Name;
            }
            else
            {
                var channel = node.Description as SecChannel;
                if (channel != null)
                {
                    channel.Name = node.Name;
                }
            }
        }

        /// <summary>
        /// Hit-tests at the click point and walks up to the enclosing TreeListViewItem. Only group
        /// nodes are selected explicitly here; channel nodes are left to the selector's own
        /// selection. Failures are logged, not thrown.
        /// </summary>
        private void OnChannelsTreeLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var u = (FrameworkElement)sender;
                var originalSource = u.InputHitTest(e.GetPosition(u)) as FrameworkElement;

                var node = (originalSource == null
                                ? null
                                : AncestorHelper.FindAncestor<TreeListViewItem>(originalSource)?.Node) as ConfigureChannelsTreeViewModel;
                if (node == null || node.TreeItemType == TreeItemType.Item)
                {
                    return;
                }

                TreeChannelsEditor.SetSelectedNode(node, true);              
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "error while trying change selected channel or object");
            }
        }

        /// <summary>
        /// Nodes at depth 1 are never deleted. With askConfirm false, as in cut, deletion happens
        /// without a dialog; otherwise it happens only when the user answers Yes.
        /// </summary>
        private void TryDelElement(ConfigureChannelsTreeViewModel item, bool askConfirm)
        {
            if (item.NodeDepth == 1)
            {
                return;
            }

            if (!askConfirm)
            {
                DelElement(item);
                return;
            }

            var message = string.Format(ChannelsConfigEditorStrings.NeedDelete, item.Name);
            var title = ChannelsConfigEditorStrings.ElementDeleteConfirmDialogTitle;
            if (McMessageBox.Show(this, message, title, McMessageBoxButton.YesNo, MessageBoxType.Question) ==
                MessageBoxResult.Yes)
            {
                DelElement(item);
            }
        }

        /// <summary>
        /// async void entry point for every context-menu action on a node of the configure type.
        /// Any exception from any case, including awaited ones, ends in the single catch below and
        /// is logged with one fixed message, so nothing reaches the dispatcher.
        /// </summary>
        private async void OnContextMenuActionExecutedAsync(ContextMenuActionWithInitiator contextMenuActionWithInitiator)
        {
            try
            {
                var node = contextMenuActionWithInitiator.TreeViewModel as ConfigureChannelsTreeViewModel;
                if (node == null)
                {
                    return;
                }

                switch (contextMenuActionWithInitiator.ContextMenuAction)
                {
                    case ContextMenuAction.Copy:
                        OnCopyChannel(node);
                        break;
                    case ContextMenuAction.BatchCreate:
                        await OnCreateBatchCameras(node);
                        break;
                    case ContextMenuAction.Delete:
                        TryDelElement(node, true);
                        break;
                    case ContextMenuAction.Load:
                        LoadChannelsConfig(node);
                        break;
                    case ContextMenuAction.Save:
                        SaveChannelsConfig(node);
                        break;
                    case ContextMenuAction.Rename:
                        // Rename order: the model name is updated first, then whichever editor
                        // view models exist are told about the new name.
                        MainTreeControlOnItemTextChanged(node);
                        _channelEditorVm?.OnChannelNameChanged(node);
                        _soEditorVm?.SetObjectName(node.Description);
                        break;
                    case ContextMenuAction.Activate:
                        // Activate and Deactivate act on the channel editor view model, which
                        // belongs to the most recently selected channel.
                        _channelEditorVm.IsChannelEnabled = true;
                        break;
                    case ContextMenuAction.Deactivate:
                        _channelEditorVm.IsChannelEnabled = false;
                        break;
                    case ContextMenuAction.Paste:
                        // Paste with an empty buffer does nothing. bufferPaste_Executed repeats
                        // the same check.
                        if (_bufferChConfig == null)
                        {
                            return;
                        }

                        bufferPaste_Executed();
                        break;
                    case ContextMenuAction.Cut:
                        bufferCut_Executed();
                        break;
                    case ContextMenuAction.CopyInBuffer:
                        bufferCopy_Executed();
                        break;
                    case ContextMenuAction.MoveDown:
                        moveDown_Executed();
                        break;
                    case ContextMenuAction.MoveUp:
                        moveUp_Executed();
                        break;
                    // Both add actions place the new item through GetCurParent, so it lands in the
                    // selected group or in the parent group of the selected channel.
                    case ContextMenuAction.AddFolder:
                        addSecObject_Executed(this, null);
                        break;
                    case ContextMenuAction.AddChannel:
                        AddChannelBinding_Executed(this, null);
                        break;
                    case ContextMenuAction.Expand:
                        SetIsExpandedForClickedItem(true);
                        break;
                    case ContextMenuAction.Collapse:
                        SetIsExpandedForClickedItem(false);
                        break;
                    case ContextMenuAction.BeginEdit:
                        SetCurrentItemInEditMode(true);
                        break;
                    case ContextMenuAction.CopyFirstRtspUrl:
                        // The four URL actions differ only in the stream type, and each one
                        // targets the currently selected node.
                        await CopyRtspUrlAsync(StreamTypes.FirstStream);
                        break;
                    case ContextMenuAction.CopySecondRtspUrl:
                        await CopyRtspUrlAsync(StreamTypes.SecondStream);
                        break;
                    case ContextMenuAction.CopyCommonRtspUrl:
                        await CopyRtspUrlAsync(StreamTypes.Common);
                        break;
                    case ContextMenuAction.CopySnapshotUrl:
                        await CopyRtspUrlAsync(StreamTypes.Snapshot);
                        break;
                }
            }
            catch (Exception e)
            {
                LoggerFactory.LogException(e, "Error copying RTSP Url for camera 94415193-3BFB-41F2-94D9-223A9F814FB7");
            }
        }

        /// <summary>
        /// Refreshes _chConf and the name generator from the current config, rebuilds the whole
        /// tree from the root object and repaints every channel, since Guid.Empty means all.
        /// Initialize, file import and NotifyConfigApplying all come here.
        /// </summary>
        private void InitChannelsTree(CommonConfig commonConfig)
        {
            _chConf = _cmnConf.ChannelsConfig;

            _channelConfigNewObjectsGenerator = new NewObjectsGenerator(_chConf);

            var mainSecObject = commonConfig.ChannelsConfig.RootSecObject;

            _channelsTreeBuilderWithEditingAndIcons.BuildChannelsTree(TreeChannelsEditor, mainSecObject);

            RefreshSubTreeVisualStates(Guid.Empty);
        }

        /// <summary>
        /// Guid.Empty starts from the top visible node. Any other id starts from the first node
        /// whose description carries that id, and if no node matches nothing is refreshed. Every
        /// channel node below the start is revalidated in the storage and then repainted.
        /// </summary>
        private void RefreshSubTreeVisualStates(Guid targetId)
        {
            ChannelTreeViewModel nodeWithTargetId = null;
            if (targetId == Guid.Empty)
            {
                nodeWithTargetId = _channelsTreeBuilderWithEditingAndIcons.TopVisibleNode;
            }
            else
            {
                var equalNodeToSource = _channelsTreeBuilderWithEditingAndIcons.TopVisibleNode.GetAllNodes().
                    FirstOrDefault(node =>
                    {
                        var configureNodeModel = node as ConfigureChannelsTreeViewModel;
                        if (configureNodeModel == null)
                        {
                            return false;
                        }
                        return configureNodeModel.Description.Id == targetId;
                    });

                if (equalNodeToSource is ConfigureChannelsTreeViewModel)
                {
                    nodeWithTargetId = (ConfigureChannelsTreeViewModel)equalNodeToSource;
                }
            }

            //targetId = Guid.Empty - передана команда обновить состояние всех элементов;
            if (nodeWithTargetId != null)
            {
                nodeWithTargetId.PerformActionOnNodes(node =>
                {
                    var configureNodeModel = node as ConfigureChannelsTreeViewModel;
                    if (configureNodeModel == null)
                    {
                        return;
                    }
                    if (node.TreeItemType != TreeItemType.Item)
                    {
                        return;
                    }

                    Guid id = configureNodeModel.Description.Id;
                    _channelsTestingStatusStorage.UpdateChannelValidationStatus(id);
                    RefreshVisualStateForChannel(configureNodeModel);
                });
            }
        }

        /// <summary>
        /// Used by F2 and the BeginEdit menu action. Nothing happens when the selection is not a
        /// configure node.
        /// </summary>
        private void SetCurrentItemInEditMode(bool editMode)
        {
            if (!(TreeChannelsEditor.SelectedItem is ConfigureChannelsTreeViewModel node))
            {
                return;
            }
            node.IsInEditMode = editMode;
        }

        /// <summary>
        /// Uses the newly added item, or the removed one when nothing was added. A channel swaps in
        /// a fresh channel settings editor, while anything else swaps in the object info editor,
        /// and only the matching panel is left visible. Errors are logged and the previous panel
        /// stays.
        /// </summary>
        private void OnChannelsTreeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ConfigureChannelsTreeViewModel node = null;
                if (e.AddedItems.Count > 0)
                {
                    node = e.AddedItems[0] as ConfigureChannelsTreeViewModel;
                }
                else if (e.RemovedItems.Count > 0)
                {
                    node = e.RemovedItems[0] as ConfigureChannelsTreeViewModel;
                }
                var secChannelOrObjectDescription = node?.Description;

                var description = secChannelOrObjectDescription;
                var newSecChannel = description as SecChannel;
                if (newSecChannel != null)
                {
                    // Stops the old channel's connection preview before its editor view model is
                    // released.
                    StopChannelTesting();
                    if (_channelEditorVm != null)
                    {
                        _channelEditorVm.ConfigureArchiveExecuted -= RaiseConfigureArchiveExecuted;
                        _channelEditorVm.TreeSettingsChanged -= ChannelEditorVmOnTreeSettingsChanged;
                        _channelEditorVm.TestableSettingsChanged -= ChannelSettingsEditorVmOnTestableSettingsChanged;
                        _channelEditorVm.ValidationResultChanged -= UpdateSelectedNodeVisualState;
                        _channelEditorVm.Dispose();
                    }
                    // Settings, basic settings, permissions and the editor view model are all
                    // built from the newly selected channel and the whole config.
                    _channelSettings = new ChannelSettings(newSecChannel, _cmnConf);
                    var channelBasicSettingsVm = new BasicCameraSettingsVm(false, 
                        _channelSettings.ChannelConnectionSettings, 
                        _channelSettings.ChannelMotionDetectionSettings, 
                        _deviceInfoProvider,
                        new ChannelBasicSettings(newSecChannel));

                    var perms = new PermissionsToOneChannelSettings(newSecChannel.Id, _cmnConf);
                    _channelEditorVm = _viewModelsFactory.CreateChannelSettingsEditorVm(
                        channelBasicSettingsVm,
                        _channelSettings, 
                        perms,
                        _deviceInfoProvider, 
                        this, null);
                    ChannelSettingsEditor.DataContext = _channelEditorVm;

                    // Handlers are attached after InitViewModels, so events raised during
                    // initialisation do not reach this control.
                    _channelEditorVm.InitViewModels();

                    _channelEditorVm.ConfigureArchiveExecuted += RaiseConfigureArchiveExecuted;

                    _channelEditorVm.TreeSettingsChanged += ChannelEditorVmOnTreeSettingsChanged;
                    _channelEditorVm.TestableSettingsChanged += ChannelSettingsEditorVmOnTestableSettingsChanged;
                    _channelEditorVm.ValidationResultChanged += UpdateSelectedNodeVisualState;

                    ChannelSettingsEditor.CheckSelectedTab();
                    UpdateSelectedNodeVisualState();
                    ChannelSettingsEditor.Visibility = Visibility.Visible;
                    ObjectInfo.Visibility = Visibility.Collapsed;

                    // Editing of the node's name follows the builder's predicate that Initialize
                    // set.
                    node.IsEditable = _channelsTreeBuilderWithEditingAndIcons.CanCurrentUserModifyChannelSettings(newSecChannel.Id);
                }
                else
                {
                    // Handlers are detached from the previous object view model before the next
                    // one is created.
                    if (_soEditorVm != null)
                    {
                        _soEditorVm.AddCameraRequested -= AddChannelFromHelp;
                        _soEditorVm.SettingsApplied -= RefreshSubTreeVisualStates;
                        _soEditorVm.AutoSearchRequested -= OpenCamerasAutoSearch;
                    }
                    var secObject = description as SecObject;
                    _soEditorVm = _viewModelsFactory.CreateObjectInfoVm(secObject, _deviceInfoProvider, this);
                    _soEditorVm.AddCameraRequested += AddChannelFromHelp;
                    _soEditorVm.SettingsApplied += RefreshSubTreeVisualStates;
                    _soEditorVm.AutoSearchRequested += OpenCamerasAutoSearch;
                    ObjectInfo.DataContext = _soEditorVm;
                    ChannelSettingsEditor.Visibility = Visibility.Collapsed;
                    ObjectInfo.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "error while trying change selected channel or object");
            }
        }

        /// <summary>
        /// Any change to a setting that affects testing resets the selected channel's connection
        /// test status to NotYetRun. Group nodes are ignored.
        /// </summary>
        private void ChannelSettingsEditorVmOnTestableSettingsChanged()
        {
            ConfigureChannelsTreeViewModel selectedItemNode = _channelsTreeBuilderWithEditingAndIcons.SelectedItem as
                                                              ConfigureChannelsTreeViewModel;
            if ((selectedItemNode == null) || (selectedItemNode.TreeItemType != TreeItemType.Item))
            {
                return;
            }
            var channelId = selectedItemNode.Description.Id;
            _channelsTestingStatusStorage.ChangeChannelTestingStatus(channelId, ChannelConnectionTestStatus.NotYetRun);
        }

        private void RaiseConfigureArchiveExecuted(Guid serverId)
        {
            ConfigureArchiveExecuted?.Invoke(serverId);
        }

        /// <summary>
        /// A tree-relevant settings change repaints the subtree that starts at that channel's node.
        /// </summary>
        private void ChannelEditorVmOnTreeSettingsChanged(Guid channelId)
        {
            RefreshSubTreeVisualStates(channelId);
        }

        /// <summary>
        /// A selected group is its own parent for new items, and a selected channel gives its
        /// parent group. With nothing selected, or a selected node of another type, the top visible
        /// node is used.
        /// </summary>
        private ConfigureChannelsTreeViewModel GetCurParent()
        {
            var selectedNode = TreeChannelsEditor.SelectedItem as ConfigureChannelsTreeViewModel;
            if ((selectedNode != null) && (selectedNode.TreeItemType == TreeItemType.CategoryItem))
            {
                return selectedNode;
            }

            var clickedItem = TreeChannelsEditor.SelectedItem as ConfigureChannelsTreeViewModel;
            if ((clickedItem != null) && (selectedNode.TreeItemType == TreeItemType.Item))
            {
                return clickedItem.Parent as ConfigureChannelsTreeViewModel;
            }
            //никакой элемент не выбран - вернем корневой
            return _channelsTreeBuilderWithEditingAndIcons.TopVisibleNode;
        }

        /// <summary>
        /// A SecObject already is the description, so it is returned as it is.
        /// </summary>
        private ISecObjectDescription BuildDescrBySecObject(SecObject sourceSecObject)
        {
            return sourceSecObject;
        }

        /// <summary>
        /// Only builds tree nodes under the target; the caller must already have merged the objects
        /// into _chConf. First, every channel in the source subtree has its scenario owners pointed
        /// at its own id and its IP device config checked and upgraded. Each call passes a fresh
        /// empty id set to BuildSubtree.
        /// </summary>
        public void AddChannelsConfig(SecObject sourceRoot, ConfigureChannelsTreeViewModel targetNodeObject)
        {
            foreach (SecChannel secChannel in sourceRoot.GetAllChannels())
            {
                ConfigureCopiedScenarios(secChannel);
                CommonConfig.CheckAndUpgradeIpDeviceConfig(secChannel);
            }

            ISecObjectDescription nodeDescription = BuildDescrBySecObject(sourceRoot);

            _channelsTreeBuilderWithEditingAndIcons.BuildSubtree(nodeDescription, targetNodeObject, new HashSet<Guid>());
        }

        /// <summary>
        /// Puts buffered plan cameras back into every plan whose Id matches the camera's plan,
        /// skipping plans that already contain that camera. This restores plan entries removed by a
        /// cut. The list is then emptied, so it applies once per buffer.
        /// </summary>
        private void AttachCamerasToPlans()
        {
            foreach (var camera in _bufferPlansCameras)
            {
                var cameraCopy = camera;//замыкание в цикле
                var plans = _cmnConf.Plans.FindAll(a => a.Id == cameraCopy.plan);
                foreach (var plan in plans)
                {
                    if (!plan.cameras.Contains(camera))
                    {
                        plan.cameras.Add(camera);
                    }
                }
            }

            _bufferPlansCameras.Clear();
        }

        /// <summary>
        /// With no source, creates a default channel: the device type is preset only when exactly
        /// one type is supported, and default actions are filled. With a source, deep-copies it
        /// under a new Guid, retargets its scenarios, may drop ONVIF settings, copies external
        /// ports, and copies channel bindings under the new id when the source had any. Both paths
        /// then get generated analytics settings and a generated name.
        /// </summary>
        private SecChannel CloneSecChannel(SecChannel lastSecChannel, bool shouldRemoveOnvifSettings)
        {
            SecChannel newSecChannel;
            if (lastSecChannel == null)
            {
                newSecChannel = new SecChannel();
                var devTypesCount = DevTypesManager.GetInstance().SupportedDevTypes.Count;
                if (devTypesCount == 1)
                {
                    // First id of the only supported device-type entry.
                    newSecChannel.DevTypeId = DevTypesManager.GetInstance().SupportedDevTypes.Values.First().First();
                }
                _channelConfigNewObjectsGenerator.FillDefaultActionsForSecChannel(newSecChannel);
            }
            else
            {
                newSecChannel = lastSecChannel.DeepCopy();
                newSecChannel.Id = Guid.NewGuid();
                ConfigureCopiedScenarios(newSecChannel);
                newSecChannel.Name = "";
                // Without ONVIF settings, all three options (compression, frame rate, resolution)
                // on both streams switch to the camera's own values.
                if (newSecChannel.OnvifSettings != null && shouldRemoveOnvifSettings)
                {
                    var mainStreamSettings = newSecChannel.MainStreamSettings;
                    mainStreamSettings.IsUsingCamCompressionSetting = true;
                    mainStreamSettings.IsUsingCamFrameRateSetting = true;
                    mainStreamSettings.IsUsingCamResolutionSetting = true;

                    var additionalStreamSettings = newSecChannel.AlternativeStreamSettings;
                    additionalStreamSettings.IsUsingCamCompressionSetting = true;
                    additionalStreamSettings.IsUsingCamFrameRateSetting = true;
                    additionalStreamSettings.IsUsingCamResolutionSetting = true;

                    newSecChannel.OnvifSettings = null;
                }
                newSecChannel.ExternalNetworkPorts = lastSecChannel.ExternalNetworkPorts.DeepCopy();
                if (_cmnConf.ChannelsBindings.ContainsKey(lastSecChannel.Id))
                {
                    // The bindings are copied, so the clone and the source can be changed
                    // independently. They are added under the new id.
                    var channelBindingsCopy = _cmnConf.ChannelsBindings[lastSecChannel.Id].GetCopiedChannelBindings();
                    _cmnConf.ChannelsBindings.Add(newSecChannel.Id, channelBindingsCopy);
                }
            }
            newSecChannel.AnalystsSettings = _channelConfigNewObjectsGenerator.GetAnalystsSettingsForChannel(
                                                                                                             newSecChannel);
            newSecChannel.Name = _channelConfigNewObjectsGenerator.GenerateChannelName();
 
            return newSecChannel;
        }

        /// <summary>
        /// Every scenario action in every handler list gets the channel as owner. Example: an
        /// action owned by A with ChannelIdList [A, B], cloned as channel C, ends with owner C and
        /// list [B, C].
        /// </summary>
        private void ConfigureCopiedScenarios(SecChannel newChannel)
        {
            foreach(List<ScenarioAction> eventHandlers in newChannel.EventHandlers.Values)
            {
                foreach(ScenarioAction action in eventHandlers)
                {
                    Guid oldOwner = action.OwnerChannelId;
                    action.OwnerChannelId = newChannel.Id;
                    // Only actions that name the old owner have it swapped for the new id; other
                    // lists stay as they are.
                    if(action.ChannelIdList.Contains(oldOwner))
                    {
                        action.ChannelIdList.Remove(oldOwner);
                        action.ChannelIdList.Add(newChannel.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Binds automatically only when exactly one server exists. With no servers or several, the
        /// channel stays unbound.
        /// </summary>
        private void TryAttachNewChannelToServer(Guid newSecChannelId)
        {
            if (_cmnConf.ServersCount == 1)
            {
                SecServer server = _cmnConf.Servers.First();
                _cmnConf.BindChannelToServer(newSecChannelId, server.Id);
            }
        }

        /// <summary>
        /// The model is changed first: the channel is added under the parent's SecObject, a change
        /// is announced, a server binding is tried, and the channel is registered with the testing
        /// storage. Only then is the node built, appended to the parent, selected and painted. If
        /// the builder returns no node, the channel stays in the model without a node.
        /// </summary>
        private void AddChannelIntoTree(SecChannel newSecChannel, ConfigureChannelsTreeViewModel parentNodeObject)
        {
            var parentSecObject = parentNodeObject.Description as SecObject;
            _chConf.AddChannel(parentSecObject, newSecChannel);
            _cmnConf.NotifyChannelsConfigChanged(_currentUserGroup);

            TryAttachNewChannelToServer(newSecChannel.Id);

            _channelsTestingStatusStorage.AddNewChannel(newSecChannel.Id);

            ChannelTreeViewModel node = _channelsTreeBuilderWithEditingAndIcons.InitializeChannelItem(newSecChannel, parentNodeObject);
            if (node == null)
            {
                return;
            }

            parentNodeObject.Children.Add(node);

            var newChildNode = node as ConfigureChannelsTreeViewModel;
            if (newChildNode == null)
            {
                return;
            }

            // Editing is switched off only when the builder made the node editable but the
            // per-channel rule refuses it.
            if (newChildNode.IsEditable && !CanCurrentUserModifyChannelSettings(newSecChannel.Id))
            {
                newChildNode.IsEditable = false;
            }

            _channelsTreeBuilderWithEditingAndIcons.SetSelectedNode(node);
            RefreshVisualStateForChannel(newChildNode);
        }

        /// <summary>
        /// Adds the group to the model, builds its node, sets its paste item from the buffer state
        /// and inserts it at the position the builder gives among the parent's children. The new
        /// node is then expanded and selected.
        /// </summary>
        private void AddSecObjectIntoTree(SecObject newSecObject, ConfigureChannelsTreeViewModel parentNodeObject)
        {
            var parentSecObject = ((ChannelTreeViewModel)parentNodeObject)?.Description as SecObject;
            _chConf.AddSingleSecObject(parentSecObject, newSecObject);

            var newNode = _channelsTreeBuilderWithEditingAndIcons.InitializeObjectItem(newSecObject, parentNodeObject);

            newNode?.UpdatePasteItemState(_bufferChConfig == null);

            var itemInsertionPosition = _channelsTreeBuilderWithEditingAndIcons.GetInsertionPositionForChildSecObject(parentNodeObject);
            parentNodeObject?.Children?.Insert(itemInsertionPosition, newNode);
            newNode.IsExpanded = true;
            _channelsTreeBuilderWithEditingAndIcons.SetSelectedNode(newNode);
        }

        /// <summary>
        /// A channel node is cloned with its settings. A node without a channel description gives a
        /// null source, which produces a fresh default channel. The result goes under GetCurParent.
        /// </summary>
        private void OnCopyChannel(ConfigureChannelsTreeViewModel configureChannelsTreeViewModel)
        {
            var lastSecChannel = (configureChannelsTreeViewModel as ChannelTreeViewModel)?.Description as SecChannel;
            var clonnedSecChannel = CloneSecChannel(lastSecChannel, false);
            AddChannelIntoTree(clonnedSecChannel, GetCurParent());
            UsageMetricsCollector.LogConfiguratorAction("CloneCamera");
        }

        private async Task OnCreateBatchCameras(ConfigureChannelsTreeViewModel configureChannelsTreeViewModel)
        {
            try
            {
                var node = configureChannelsTreeViewModel;
                var lastChannelNodeDescription = ((ChannelTreeViewModel)node)?.Description as SecChannel;

                var ip = lastChannelNodeDescription?.IpAndPort;
                var ipIndex = IpIndexType.Ipv4;
                bool isIpv6Enabled = lastChannelNodeDescription?.IsIpv6Enabled ?? false;

                if(isIpv6Enabled)
                {
                    ipIndex = IpIndexType.Ipv6;
                }

                var clearIp = IPAddressHelper.GetIpAddress(ip);
                var port = IPAddressHelper.GetPort(ip);
                var isIp = clearIp;
                if (!isIpv6Enabled)
                {
                    isIp = string.Empty;
                    IPAddress result;
                    if (IPAddress.TryParse(clearIp, out result))
                    {
                        isIp = GetNextIpAddress(clearIp, 1, ipIndex);
                    }
                }
                else
                {
                    isIp = GetNextIpAddress(clearIp, 1, ipIndex);
                }

                // The dialog view model receives the proposed start address, the address type and
                // the source port, and returns the count, first address and port the user chooses.
                var groupCamerasVm = new BatchCamerasCreatorVm(isIp, ipIndex, port);

                var options = new WindowPresenterOptions(false,
                                                          WindowBottomButtons.OkCancel,
                                                          WindowPresenterColorScheme.Blue,
                                                          true);

                if (!_windowPresenter.ShowOkCancel(groupCamerasVm, options))
                {
                    return;
                }

                await BatchCreateCameras(lastChannelNodeDescription, groupCamerasVm);
            }
            catch (Exception e)
            {
                LoggerFactory.LogException(e, "Error created batch cameras {7578528F-8726-449C-918B-66C34F0DEB5D}");
            }
        }

        /// <summary>
        /// Captures the target group on the UI thread before the background loop starts, so every
        /// camera in the batch goes to the same group. StartLoading and FinishLoading bracket the
        /// run, and FinishLoading also runs after a failure.
        /// </summary>
        private async Task BatchCreateCameras(SecChannel lastChannelNodeDescription, BatchCamerasCreatorVm groupCameras)
        {
            try
            {
                var camerasCount = groupCameras.CamerasCount;
                var firstAddress = groupCameras.FirstAddress;
                StartLoading?.Invoke();
                var currentParent = GetCurParent();

                await TaskLauncher.RunLongRunningTaskAsync(
                    () =>
                    {
                        // Runs off the UI thread. Each camera is cloned here, which also consumes
                        // generated names, and is added to the tree via the dispatcher. Address i
                        // is the i-th usable address from firstAddress, with .0 and .255 stepped
                        // over.
                        for (int i = 0; i < camerasCount; i++)
                        {
                            SecChannel newSecChannel = CloneSecChannel(lastChannelNodeDescription, false);
                            newSecChannel.IsIpv6Enabled = groupCameras.SelectedIpIndexType == IpIndexType.Ipv6;
                            newSecChannel.Ip = GetNextIpAddress(firstAddress, i, groupCameras.SelectedIpIndexType);
                            newSecChannel.AddressPoint = newSecChannel.Ip;
                            // With a port, AddressPoint becomes ip:port. Otherwise it equals the
                            // bare IP.
                            if (!string.IsNullOrEmpty(groupCameras.Port))
                            {
                                newSecChannel.AddressPoint += ":" + groupCameras.Port;
                            }

                            Invoking.InvokeIfRequired(() => { AddChannelIntoTree(newSecChannel, currentParent); });
                        }
                    },
                    "Exception during task execution");
            }
            catch (Exception e)
            {
                LoggerFactory.LogException(e, "Error created batch cameras {85A3C31B-7FDC-4902-A745-A6F5F1652C2D}");
            }
            finally
            {
                FinishLoading?.Invoke();
            }
        }

        /// <summary>
        /// In the IPv4 path, step 0 only normalises the start, so an increment of 0 returns the
        /// start itself, or the next usable address if the start ends in .0 or .255. The IPv6 path
        /// skips nothing. An index type not listed returns an empty string.
        /// </summary>
        private string GetNextIpAddress(string ipAddress, int increment, IpIndexType indexType)
        {
            var ipStr = string.Empty;

            switch (indexType)
            {
                case IpIndexType.Ipv4:
                    var ip = ipAddress;

                    // Host parts ending in .0 or .255 are skipped and not counted, so each
                    // increment moves to the next usable address (x.y.z.255 becomes x.y.(z+1).1,
                    // x.y.z.0 becomes x.y.z.1).
                    for (int step = 0; step <= increment; step++)
                    {
                        if (step > 0)
                        {
                            ip = GetNextIpv4Address(ip, 1);
                        }

                        var ipBytes = IPAddress.Parse(ip).GetAddressBytes();
                        while (ipBytes[3] == 255 || ipBytes[3] == 0)
                        {
                            ip = GetNextIpv4Address(ip, 1);
                            ipBytes = IPAddress.Parse(ip).GetAddressBytes();
                        }
                    }

                    return ip;
                case IpIndexType.Ipv6:
                    ipStr = GetNextIpv6Address(ipAddress, increment);

                    return ipStr;
            }

            return ipStr;
        }

        private string GetNextIpv4Address(string ipAddress, int increment)
        {
            var bytesArray = BitConverter.GetBytes(BitConverter.ToUInt32(IPAddress.Parse(ipAddress).GetAddressBytes().Reverse().ToArray(), 0) + increment);
            var bytesList = bytesArray.ToList();
            bytesList.RemoveRange(4, 4);

            return string.Join(".", bytesList.ToArray().Reverse());
        }

        private string GetNextIpv6Address(string ipAddress, int increment)
        {
            // After reversal, bytes 0 to 7 hold the low 64 bits (the interface part) and bytes 8
            // to 15 the high 64 bits. Only the low half is incremented; an overflow there wraps
            // within it and leaves the high half unchanged.
            var bytes = IPAddress.Parse(ipAddress).GetAddressBytes().Reverse().ToArray();

            var bytesArray = BitConverter.GetBytes(BitConverter.ToUInt64(bytes, 0) + (ulong)increment);
             
            var bytesArray2 = new byte[8];
            for (int i = 0; i < bytesArray2.Length; i++)
            {
                bytesArray2[i] = bytes[i + 8];
            }

            var bytes2 = bytesArray2.Reverse().ToArray();

            var bytes1 = bytesArray.Reverse().ToArray();

            // Joins both halves as 32 lowercase hex digits without dashes.
            var ipStr = (BitConverter.ToString(bytes2) + BitConverter.ToString(bytes1)).Replace("-", "").ToLower();

            // Inserts colons at 4, 9, 14, 19, 24, 29 and 34, producing eight four-digit groups.
            // Example: fe80::1 plus 1 gives [fe80:0000:0000:0000:0000:0000:0000:0002], the full
            // uncompressed form in brackets.
            for (int i = 4; i <= 35; i += 5)
            {
                ipStr = ipStr.Insert(i, ":");
            }
            return "[" + ipStr + "]";
        }

        /// <summary>
        /// Creates a default channel with no source to clone from and places it under GetCurParent.
        /// The AddChannel menu action and AddChannelFromHelp both come here.
        /// </summary>
        private void AddChannelBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var newSecChannel = CloneSecChannel(null, true);
            AddChannelIntoTree(newSecChannel, GetCurParent());

            UsageMetricsCollector.LogConfiguratorAction("AddCamera");
        }

        /// <summary>
        /// The new group gets a generated name and is placed under GetCurParent, like a new
        /// channel.
        /// </summary>
        private void addSecObject_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var newSecObject = new SecObject()
            {
                Name = _channelConfigNewObjectsGenerator.GenerateNewSecObjectName()
            };

            var parentNode = GetCurParent();
            AddSecObjectIntoTree(newSecObject, parentNode);
        }

        /// <summary>
        /// Dispatches on the description type. Afterwards the top node is selected, any preview is
        /// stopped and keyboard focus returns to the tree. With isElementTransfering true, as in a
        /// drag move, notifications and plan cleanup are skipped because the same items are pasted
        /// back straight away.
        /// </summary>
        private void DelElement(ConfigureChannelsTreeViewModel node, bool isElementTransfering = false)
        {
            var item = node.Description as SecObject;
            if (item != null)
            {
                DeleteSecObject(node, isElementTransfering);
            }
            else
            {
                DeleteSecChannel(node, isElementTransfering);
            }

            _channelsTreeBuilderWithEditingAndIcons.SetSelectedNode(_channelsTreeBuilderWithEditingAndIcons.TopVisibleNode);

            StopChannelTesting();

            TreeChannelsEditor.Focus();
        }

        /// <summary>
        /// Removes the channel from the model. Unless it is being transferred, announces the change
        /// and deletes the camera from every plan. Finally detaches the node from its parent.
        /// </summary>
        private void DeleteSecChannel(ConfigureChannelsTreeViewModel node, bool isSecChannelTransfering)
        {
            var channel = node.Description as SecChannel;
            if (channel == null)
            {
                return;
            }

            _chConf.RemoveSecChannel(channel.Id);
            if (!isSecChannelTransfering)
            {
                _cmnConf.NotifyChannelsConfigChanged(_currentUserGroup);
                foreach (var plan in _cmnConf.Plans)
                {
                    plan.DeleteCamera(channel.Id);
                }
            }

            var parent = node.Parent as ConfigureChannelsTreeViewModel;
            parent?.Children.Remove(node);
        }

        private void DeleteSecObject(ConfigureChannelsTreeViewModel node, bool isSecObjectTransfering)
        {
            // The stack holds the group and its descendant groups. Each popped group has its
            // channels deleted first, then the group itself is removed from the model and its node
            // is detached.
            Stack<SecObject> groupsTodelete = SecObjectExtension.FillStackWithChildsSecObjects((SecObject)node.Description);
            while (groupsTodelete.Count > 0)
            {
                var group = groupsTodelete.Pop();

                foreach (var channel in group.Channels)
                {
                    // Lookups start at the node being deleted, so only nodes inside that subtree
                    // can match.
                    var channelNode = GetChildChannelsTreeNodeById(channel.Id, node);
                    if (channelNode != null)
                    {
                        DeleteSecChannel(channelNode, isSecObjectTransfering);
                    }
                }

                var groupNode = GetChildChannelsTreeNodeById(group.Id, node);
                _chConf.RemoveSecObject(group.Id);

                var parent = groupNode.Parent as ConfigureChannelsTreeViewModel;
                parent?.Children.Remove(groupNode);
            }
        }

        /// <summary>
        /// Breadth-first search that checks the start node itself first. It returns the first node
        /// whose description id matches, or null when none does.
        /// </summary>
        private ConfigureChannelsTreeViewModel GetChildChannelsTreeNodeById(Guid id, ConfigureChannelsTreeViewModel parent)
        {
            if (parent.Description.Id == id)
            {
                return parent;
            }

            var processingNodes = new Queue<ConfigureChannelsTreeViewModel>();
            processingNodes.Enqueue(parent);
            while (processingNodes.Count > 0)
            {
                var currentParent = processingNodes.Dequeue();
                for (int i = 0; i < currentParent.ChildCount; ++i)
                {
                    var node = currentParent.Children[i] as ConfigureChannelsTreeViewModel;
                    if (node != null && node.Description.Id == id)
                    {
                        return node;
                    }

                    processingNodes.Enqueue(node);
                }
            }

            return null;
        }

        /// <summary>
        /// The checking form starts working before it is shown as a modal dialog sized to the
        /// maximum window width.
        /// </summary>
        private void OpenChannelsState_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var maxWidth = GuiSize.GetMaxWidthForWindow();

            var form = new CheckChannelsStatesForm { Width = maxWidth };
            form.StartChecking(_cmnConf,_configuratorServerInfo.Credentials.AuthInfo);
            form.ShowDialog();
        }

        /// <summary>
        /// The export metric is logged first, even when no node is given. Saving the top node
        /// exports its direct child groups and channels; any other node exports only itself. The
        /// snapshot from ExtractChannelsConfig is adjusted, then serialized with WideFormatter.
        /// </summary>
        private void SaveChannelsConfig(ConfigureChannelsTreeViewModel nodeToSave)
        {
            UsageMetricsCollector.LogConfiguratorAction("ExportCameras");

            if (nodeToSave == null)
            {
                LoggerFactory.Write("The tree knot is not selected for saving");
                MessageBox.Show(ChannelsConfigEditorStrings.ChannelsConfigSaveError, ChannelsConfigEditorStrings.Error,
                                MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);
                return;
            }

            var description = nodeToSave.Description;

            var secObjects = new List<SecObject>();
            var secChannels = new List<SecChannel>();
            if (nodeToSave == _channelsTreeBuilderWithEditingAndIcons.TopVisibleNode)
            {
                if (nodeToSave.Children != null)
                {
                    for (var i = 0; i < nodeToSave.Children.Count; i++)
                    {
                        var childNode = nodeToSave.Children[i];

                        if ((childNode as ConfigureChannelsTreeViewModel)?.Description is SecObject)
                        {
                            secObjects.Add((childNode as ConfigureChannelsTreeViewModel)?.Description as SecObject);
                        }

                        if ((childNode as ConfigureChannelsTreeViewModel)?.Description is SecChannel)
                        {
                            secChannels.Add((childNode as ConfigureChannelsTreeViewModel)?.Description as SecChannel);
                        }
                    }
                }
            }
            else
            {
                if (description is SecObject)
                {
                    secObjects.Add(description as SecObject);
                }

                if (description is SecChannel)
                {
                    secChannels.Add(description as SecChannel);
                }
            }

            var channelsConfig = ChannelsConfig.ExtractChannelsConfig(secObjects,secChannels);
            foreach (var channel in channelsConfig.SecChannels)
            {
                // Flags that depend on the device archive are cleared when the channel does not
                // use it, and registrator-only also needs synchronization to be off. Example:
                // IsUseDeviceArchive true, sync true and registrator-only true becomes
                // registrator-only false.
                channel.DeviceArchiveSynchronization = channel.DeviceArchiveSynchronization && channel.IsUseDeviceArchive;
                channel.IsOnlyRegistratorChannel = channel.IsOnlyRegistratorChannel && 
                                                   channel.IsUseDeviceArchive && 
                                                   !channel.DeviceArchiveSynchronization;
                channel.SDVideoStabilizationEnabled = channel.SDVideoStabilizationEnabled && channel.IsUseDeviceArchive;
                channel.SDVideoCorrectionEnabled = channel.SDVideoCorrectionEnabled && channel.IsUseDeviceArchive;
            }

            var sd = new SaveFileDialog
            {
                InitialDirectory = _initialPath,
                FileName = "",
                DefaultExt = ".ChConf",
                Title = ChannelTab.SaveConfig,
                Filter = ChannelsConfigEditorStrings.ChannelsConfigDialogFilter + "|*.ChConf"
            };

            var dialogResult = sd.ShowDialog();
            if (dialogResult == true)
            {
                _initialPath = Path.GetDirectoryName(sd.FileName);
                string fileName = sd.FileName;
                try
                {
                    // Serializes to memory first and writes the file in one call. Any error is
                    // logged and shown in a message box. Cancelling the dialog writes nothing.
                    using (var mstream = new MemoryStream())
                    {
                        WideFormatter.Serialize(mstream, channelsConfig);
                        File.WriteAllBytes(fileName, mstream.ToArray());
                    }
                }
                catch (Exception e)
                {
                    LoggerFactory.LogException(e, "Error writing configuration to the file.");
                    MessageBox.Show(ChannelsConfigEditorStrings.ChannelsConfigSaveError, ChannelsConfigEditorStrings.Error,
                                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// Imports into the target group, or into the root object when the target is not a group.
        /// The file is deserialized, its channels upgraded, merged into _chConf with no bindings,
        /// given nodes under the target, announced, and then the whole tree is rebuilt. Errors are
        /// logged and shown in a message box.
        /// </summary>
        private void LoadChannelsConfig(ConfigureChannelsTreeViewModel targetNodeObject)
        {
            UsageMetricsCollector.LogConfiguratorAction("ImportCameras");

            var parent = targetNodeObject.Description as SecObject;
            if (parent == null)
            {
                parent = _cmnConf.ChannelsConfig.RootSecObject;
            }

            var sd = new OpenFileDialog
            {
                InitialDirectory = _initialPath,
                FileName = "",
                DefaultExt = ".ChConf",
                Title = ChannelTab.LoadConfig,
                Filter = ChannelsConfigEditorStrings.ChannelsConfigDialogFilter + "|*.ChConf"
            };

            var dialogResult = sd.ShowDialog();
            if (dialogResult == true)
            {
                _initialPath = Path.GetDirectoryName(sd.FileName);
                string fileName = sd.FileName;
                try
                {
                    using (var mstream = new MemoryStream(File.ReadAllBytes(fileName)))
                    {
                        var cfg = WideFormatter.Deserialize<ChannelsConfig>(mstream);

                        Configurator.MainMenu.ConfigUpdater.UpdateConfig(cfg.SecChannels);

                        _chConf.AddChannelsConfig(parent, cfg, null);

                        AddChannelsConfig(cfg.RootSecObject, targetNodeObject);
                        _cmnConf.NotifyChannelsConfigChanged(_currentUserGroup);
                        InitChannelsTree(_cmnConf);
                    }
                }
                catch (Exception e)
                {
                    LoggerFactory.LogException(e, "Configuration download error.");
                    MessageBox.Show(ChannelsConfigEditorStrings.ChannelsConfigLoadError, ChannelsConfigEditorStrings.Error,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Asterisk);
                }

                // The object panel is told about the change whenever a file was chosen, even after
                // a load error.
                _soEditorVm?.NotifyAboutObjectChanged();
            }
        }
        
        /// <summary>
        /// F2 starts renaming. Delete asks for confirmation and works only for groups allowed to
        /// remove channels, and not while the node's name is being edited. Ctrl+Up and Ctrl+Down
        /// reorder the selected node and mark the key handled, so the tree does not also move its
        /// selection.
        /// </summary>
        private void chTree_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.F2)
            {
                SetCurrentItemInEditMode(true);
                return;
            }

            if ((e.Key == Key.Delete) && _currentUserGroup.CanRemoveChannels)
            {
                var item = TreeChannelsEditor.SelectedItem as ConfigureChannelsTreeViewModel;
                if (item == null)
                {
                    return;
                }

                if (item.IsInEditMode == false)
                {
                    TryDelElement(item, true);
                }
            }

            bool bControl = Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl);
            if ((e.Key == Key.Up) && bControl)
            {
                moveUp_Executed();
                e.Handled = true;
            }

            if ((e.Key == Key.Down) && bControl)
            {
                moveDown_Executed();
                e.Handled = true;
            }
        }

        private ConfigureChannelsTreeViewModel CurClickedItem
        {
            get
            {
                return TreeChannelsEditor.SelectedItem as ConfigureChannelsTreeViewModel;
            }
        }

        /// <summary>
        /// Ctrl held means copy; otherwise the drop moves. The keys are read from the live keyboard
        /// state.
        /// </summary>
        private DragDropEffects GetDragDropEffects()
        {
            var effects = DragDropEffects.None;
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                effects |= DragDropEffects.Copy;
            }
            else
            {
                effects |= DragDropEffects.Move;
            }

            return effects;
        }

        /// <summary>
        /// Effect from the last DragOver. The drop handler compares it with Copy to choose between
        /// copy and move.
        /// </summary>
        private DragDropEffects _dragEffects;

        private ScrollViewer _mScrollViewer;
        /// <summary>
        /// Breadth-first search of the tree's visual children for the first ScrollViewer. A found
        /// viewer is cached; when none is found the field stays null, and the search repeats on the
        /// next access.
        /// </summary>
        private ScrollViewer ScrollViewer
        {
            get
            {
                if (_mScrollViewer == null)
                {
                    var nodesQueue = new Queue<DependencyObject>();
                    nodesQueue.Enqueue(TreeChannelsEditor);
                    while (nodesQueue.Count > 0)
                    {
                        var currentNode = nodesQueue.Dequeue();
                        if (currentNode is ScrollViewer)
                        {
                            _mScrollViewer = currentNode as ScrollViewer;
                            break;
                        }

                        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(currentNode); ++i)
                        {
                            var currentDependency = VisualTreeHelper.GetChild(currentNode, i);
                            if (currentDependency is ScrollViewer)
                            {
                                _mScrollViewer = currentDependency as ScrollViewer;
                                return _mScrollViewer;
                            }

                            if (VisualTreeHelper.GetChildrenCount(currentDependency) > 0)
                            {
                                nodesQueue.Enqueue(currentDependency);
                            }
                        }
                    }
                }

                return _mScrollViewer;
            }
        }

        /// <summary>
        /// Within 20 px of the bottom the tree scrolls down 3 px, and within 20 px of the top it
        /// scrolls up 3 px, clamped to 0 to ScrollableHeight. Example: ActualHeight 400, Y 390 and
        /// offset 100 scroll to 103.
        /// </summary>
        private void ScrollIfNeeded(Point mouseLocation)
        {
            if (ScrollViewer == null)
            {
                return;
            }

            const double shiftDistance = 3;
            const double distanceShift = 20;
            double offset = 0;

            if (ScrollViewer.ActualHeight - mouseLocation.Y < distanceShift)
            {
                offset = shiftDistance;
            }
            else if (mouseLocation.Y < distanceShift)
            {
                offset = -shiftDistance;
            }

            if (Math.Abs(offset) > 0.01)
            {
                offset += ScrollViewer.VerticalOffset;
                if (offset < 0)
                {
                    offset = 0;
                }
                else if (offset > ScrollViewer.ScrollableHeight)
                {
                    offset = ScrollViewer.ScrollableHeight;
                }

                ScrollViewer.ScrollToVerticalOffset(offset);
            }
        }

        /// <summary>
        /// Recomputes the effect and auto-scrolls on each DragOver, so a pointer held near an edge
        /// keeps scrolling while the drag lasts.
        /// </summary>
        private void chTree_DragOver(object sender, DragEventArgs e)
        {
            _dragEffects = GetDragDropEffects();
            e.Effects = _dragEffects;

            Point mouseLocation = MouseUtilities.GetMousePosition(TreeChannelsEditor.GetItemsSelector());
            ScrollIfNeeded(mouseLocation);
        }

        /// <summary>
        /// Replaces the buffer with a snapshot of the node's group or channel, the bindings of
        /// every copied channel, and every plan camera that refers to one of those channels. Each
        /// copied channel must have an entry in ChannelsBindings, because the indexer is used.
        /// </summary>
        private void CopyToBuffer(ConfigureChannelsTreeViewModel sourceNode)
        {
            SecObject[] secObjects = null;
            SecChannel[] secChannels = null;
            var secObject = sourceNode.Description as SecObject;
            if (secObject != null)
            {
                secObjects = new[] { secObject };
            }
            else if (sourceNode.Description is SecChannel)
            {
                secChannels = new[] { sourceNode.Description as SecChannel };
            }

            _bufferChConfig = ChannelsConfig.ExtractChannelsConfig(secObjects,secChannels);
            _bufferChConfigBindings = new Dictionary<Guid, ChannelBindings>();
            _bufferPlansCameras = new List<PlansCamera>();
            foreach (var camera in _bufferChConfig.SecChannels)
            {
                var binding = _cmnConf.ChannelsBindings[camera.Id];
                _bufferChConfigBindings.Add(camera.Id, binding);

                foreach (var plan in _cmnConf.Plans)
                {
                    var planItem = plan.GetCameraById(camera.Id);
                    if (planItem != null)
                    {
                        _bufferPlansCameras.Add(planItem);
                    }
                }
            }

            UpdateBufferState();
        }

        /// <summary>
        /// Sets every node's paste item from whether the buffer is empty. Nothing happens before
        /// the tree exists.
        /// </summary>
        private void UpdateBufferState()
        {
            var topVisibleNode = _channelsTreeBuilderWithEditingAndIcons.TopVisibleNode;
            if (topVisibleNode == null)
            {
                return;
            }
            topVisibleNode.PerformActionOnNodes(model =>
                                                {
                                                    var confModel = model as ConfigureChannelsTreeViewModel;
                                                    if (confModel == null)
                                                    {
                                                        return;
                                                    }
                                                    confModel.UpdatePasteItemState(_bufferChConfig == null);
                                                });
        }

        /// <summary>
        /// Null means nothing to paste. CopyToBuffer fills these three fields together, and
        /// PasteFromBuffer consumes them.
        /// </summary>
        private ChannelsConfig _bufferChConfig;
        private Dictionary<Guid, ChannelBindings> _bufferChConfigBindings;
        private List<PlansCamera> _bufferPlansCameras;

        private void bufferCopy_Executed()
        {
            var node = TreeChannelsEditor.SelectedItem as ConfigureChannelsTreeViewModel;
            if (node == null)
            {
                return;
            }
            CopyToBuffer(node);
        }

        /// <summary>
        /// Buffers the node and then deletes it without confirmation as a normal delete, so its
        /// cameras leave the plans. A later paste puts them back through AttachCamerasToPlans.
        /// </summary>
        private void bufferCut_Executed()
        {
            var node = TreeChannelsEditor.SelectedItem as ConfigureChannelsTreeViewModel;
            if (node == null)
            {
                return;
            }
            CopyToBuffer(node);

            TryDelElement(node, false);
        }

        /// <summary>
        /// Builds the URL from the current credentials and config for the selected node's id, the
        /// stream type and the node's sound flag. The await resumes on the calling UI context,
        /// where the clipboard is written.
        /// </summary>
        private async Task CopyRtspUrlAsync(StreamTypes streamType)
        {
            var node = (ConfigureChannelsTreeViewModel) TreeChannelsEditor.SelectedItem;
            var rtspSettingProvider = new RtspSettingsProvider(_currentAuthInfo, _cmnConf);
            var rtspUrlGenerator = new RtspUrlGenerator(rtspSettingProvider);
            var url = await rtspUrlGenerator.GetUrlAsync(node.Description.Id, streamType, node.IsSoundOn);

            Clipboard.SetText(url);
        }

        /// <summary>
        /// Only a group can receive a paste. Order: rename a buffered top-group copy, restore plan
        /// cameras, merge the buffer into _chConf with the current bindings, build nodes, write the
        /// buffered bindings, then empty the buffer and repaint the target subtree. The buffer is
        /// single-use.
        /// </summary>
        private void PasteFromBuffer(ConfigureChannelsTreeViewModel target)
        {
            var secObject = target.Description as SecObject;
            if (secObject == null)
            {
                return;
            }


            ChangeNameOfBufferedRootObjectIfNeeded();

            AttachCamerasToPlans();
            _chConf.AddChannelsConfig(secObject, _bufferChConfig, _cmnConf.ChannelsBindings);

            AddChannelsConfig(_bufferChConfig.RootSecObject, target);

            AttachBindingsFromBuffer();

            _bufferChConfig = null;
            _bufferChConfigBindings = new Dictionary<Guid, ChannelBindings>();
            UpdateBufferState();
            RefreshSubTreeVisualStates(target.Description.Id);
        }

        /// <summary>
        /// Buffered bindings win: an existing entry for the same channel id is overwritten, and a
        /// missing one is added.
        /// </summary>
        private void AttachBindingsFromBuffer()
        {
            foreach (var keyValue in _bufferChConfigBindings)
            {
                Guid key = keyValue.Key;
                var value = keyValue.Value;
                if(_cmnConf.ChannelsBindings.ContainsKey(key))
                {
                    _cmnConf.ChannelsBindings[key] = value;
                }
                else
                {
                    _cmnConf.ChannelsBindings.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Only reads the cached validation result from the storage. Callers that need a fresh
        /// status call UpdateChannelValidationStatus first, and a lookup failure is logged, not
        /// thrown.
        /// </summary>
        private void RefreshVisualStateForChannel(ConfigureChannelsTreeViewModel channelNode)
        {
            try
            {
                Guid channelId = channelNode.Description.Id;

                var chanelValidationResultProvider = _channelsTestingStatusStorage;
                GUISDK.Validators.ValidationResult chValidationResult = chanelValidationResultProvider.GetChannelValidationResult(channelId);

                channelNode.RefreshVisualState(chValidationResult.Status);
            }
            catch(Exception ex)
            {
                LoggerFactory.LogException(ex, "исключение RefreshVisualStateForChannel oneChannelValidationResultProvider.GetValidationResult()");
            }
        }

        /// <summary>
        /// Only the buffered root's first child group is checked. When its id equals the tree's top
        /// node id, the copy gets a newly generated group name.
        /// </summary>
        private void ChangeNameOfBufferedRootObjectIfNeeded()
        {
            var secObject = _bufferChConfig.RootSecObject;
            if (secObject.ChildObject.Count == 0)
            {
                return;
            }

            var firstChildrenGroup = secObject.ChildObject[0];
            var rootGroupId = _channelsTreeBuilderWithEditingAndIcons.TopVisibleNode.Description.Id;

            if ((firstChildrenGroup != null) && (firstChildrenGroup.Id == rootGroupId))
            {
                firstChildrenGroup.Name = _channelConfigNewObjectsGenerator.GenerateNewSecObjectName();
            }
        }

        /// <summary>
        /// Needs a full buffer and a selected configure node. The target is GetCurParent, so
        /// pasting onto a channel puts the content into that channel's group.
        /// </summary>
        private void bufferPaste_Executed()
        {
            if (_bufferChConfig == null)
            {
                return;
            }

            if (!(TreeChannelsEditor.SelectedItem is ConfigureChannelsTreeViewModel))
            {
                return;
            }

            var node = GetCurParent();

            PasteFromBuffer(node);
        }

        /// <summary>
        /// The index arithmetic relies on the tree listing the parent's child groups before its
        /// channels. Example: with 2 groups and 3 channels, a channel at tree index 3 is channel 1,
        /// MoveChannelUp(1) runs, and on success the node moves to tree index 2.
        /// </summary>
        private void moveUp_Executed()
        {
            var selected = TreeChannelsEditor.SelectedItem as ConfigureChannelsTreeViewModel;
            var parentTreeNode = selected?.Parent as ConfigureChannelsTreeViewModel;

            if (parentTreeNode == null 
                || parentTreeNode.TreeItemType != TreeItemType.CategoryItem)
            {
                return;
            }

            int nNodeIndexInParent = parentTreeNode.Children.IndexOf(selected);

            var secObjectParent = parentTreeNode.Description as SecObject;
            if (secObjectParent == null)
            {
                return;
            }
            bool res;

            if (selected.Description is SecChannel)
            {
                nNodeIndexInParent -= secObjectParent.childObjects.Count;
                res = secObjectParent.MoveChannelUp(nNodeIndexInParent);
                nNodeIndexInParent += secObjectParent.childObjects.Count;
            }
            else
            {
                res = secObjectParent.MoveObjectUp(nNodeIndexInParent);
            }

            // The node moves only when the model move succeeded, so the tree order and the model
            // order change together.
            if (res)
            {
                parentTreeNode.Children.RemoveAt(nNodeIndexInParent);
                parentTreeNode.Children.Insert(nNodeIndexInParent - 1, selected);
                TreeChannelsEditor.SetSelectedNode(selected, true);
            }
        }

        /// <summary>
        /// Mirror of moveUp_Executed. Example: the first of two groups, at index 0, calls
        /// MoveObjectDown(0) and on success is reinserted at index 1.
        /// </summary>
        private void moveDown_Executed()
        {
            var selected = TreeChannelsEditor.SelectedItem as ConfigureChannelsTreeViewModel;
            var parentTreeNode = selected?.Parent as ConfigureChannelsTreeViewModel;

            if (parentTreeNode == null
                || parentTreeNode.TreeItemType != TreeItemType.CategoryItem)
            {
                return;
            }

            int nNodeIndexInParent = parentTreeNode.Children.IndexOf(selected);

            var secObjectParent = parentTreeNode.Description as SecObject;
            if (secObjectParent == null)
            {
                return;
            }

            bool res;

            if (selected.Description is SecChannel)
            {
                nNodeIndexInParent -= secObjectParent.childObjects.Count;
                res = secObjectParent.MoveChannelDown(nNodeIndexInParent);
                nNodeIndexInParent += secObjectParent.childObjects.Count;
            }
            else
            {
                res = secObjectParent.MoveObjectDown(nNodeIndexInParent);
            } 

            if (res)
            {
                parentTreeNode.Children.RemoveAt(nNodeIndexInParent);
                parentTreeNode.Children.Insert(nNodeIndexInParent + 1, selected);
                TreeChannelsEditor.SetSelectedNode(selected, true);
            }
        }

        /// <summary>
        /// Expands or collapses the selected node for the Expand and Collapse menu actions.
        /// </summary>
        private void SetIsExpandedForClickedItem(bool value)
        {
            CurClickedItem.IsExpanded = value;
        }

        /// <summary>
        /// Opens camera discovery in a modal, resizable 900 by 600 window with minimising disabled.
        /// It is owned by the active window, or by this control's window when that lookup succeeds.
        /// Discovered channels come back through AddChannelsFromDiscovery. Errors are logged.
        /// </summary>
        private void CamDiscoveryExecuted(object sender, EventArgs e)
        {
            try
            {
                int height = 600;
                int width = 900;
                var discoverWindowProp = new McStyledWindow
                {
                    Owner = GUIcommon.FindActiveWindow(),
                    Height = height,
                    Width = width,
                    MinHeight = height,
                    MinWidth = width,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ResizeMode = ResizeMode.CanResize,
                    ShowInTaskbar = true
                };

                discoverWindowProp.SetValue(WindowStyleDependencyObject.MinimizeEnabledProperty, false);

                if (Application.Current != null && Application.Current.MainWindow != null)
                {
                    discoverWindowProp.Title = ChannelsConfigEditorStrings.CameraSearchTitle;
                }

                discoverWindowProp.Content = new CamDiscoveryViewer(AddChannelsFromDiscovery, 
                    _chConf, 
                    discoverWindowProp);

                try
                {
                    discoverWindowProp.Owner = AncestorHelper.FindAncestor<Window>(this);
                }
                catch (Exception ex)
                {
                    LoggerFactory.LogException(ex, "error while set window owner");
                }

                discoverWindowProp.ShowDialog();
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "Exception when creating an automobile window");
            }
        }
        

        /// <summary>
        /// Channels without event handlers first get default actions. Each channel is then cloned,
        /// which gives a new id and a generated name, and the clone is what goes into the tree
        /// under GetCurParent.
        /// </summary>
        private void AddChannelsFromDiscovery(IEnumerable<SecChannel> channels)
        {
            foreach (var channel in channels)
            {
                if (channel.EventHandlers.Count == 0)
                {
                    _newObjectsGenerator.FillDefaultActionsForSecChannel(channel);
                }

                var newChannel = CloneSecChannel(channel, false);
                AddChannelIntoTree(newChannel,GetCurParent());
            }
        }

        #region DnD

        UserControl IDragAndDropable.DragAndDropableUserControl => this;

        /// <summary>
        /// A press on a toggle button such as an expander, on empty space, or on the top node
        /// starts no drag. Any other node gives a drag item keyed by its description id.
        /// </summary>
        public DragAndDropableItem GetItemByMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            var u = (FrameworkElement)sender;
            var originalSource = u.InputHitTest(e.GetPosition(u)) as FrameworkElement;
            if (originalSource != null && AncestorHelper.FindAncestor<System.Windows.Controls.Primitives.ToggleButton>(originalSource) != null)
            {
                return null;
            }

            var node = (originalSource != null
                            ? AncestorHelper.FindAncestor<TreeListViewItem>(originalSource)?.Node
                            : null) as ConfigureChannelsTreeViewModel;

            if ((node == null) || (node == _channelsTreeBuilderWithEditingAndIcons.TopVisibleNode))
            {
                return null;
            }

            return GenerateDragAndDropItemWithDataContext(node);
        }

        /// <summary>
        /// The node rides in the TextBlock's DataContext, and the drop handler reads it back from
        /// Content.DataContext.
        /// </summary>
        private DragAndDropableItem GenerateDragAndDropItemWithDataContext(ConfigureChannelsTreeViewModel dataContext)
        {
            if (dataContext == null)
            {
                return null;
            }

            return new DragAndDropableItem
            {
                Id = dataContext.Description.Id,
                Content = new TextBlock
                {
                    Text = dataContext.Description.Id.ToString(),
                    DataContext = dataContext
                }
            };
        }

        /// <summary>
        /// True when the target is the source's direct parent, is the source itself, or lies
        /// anywhere below it. Example: dragging group G onto its own subgroup walks up from the
        /// subgroup to G and returns true.
        /// </summary>
        private bool IsNodeParentFor(ConfigureChannelsTreeViewModel sourceNode, ConfigureChannelsTreeViewModel targetNode)
        {
            var parent = sourceNode.Parent;
            if (targetNode == parent)
            {
                return true;
            }

            for (TreeViewModel currentTreeNode = targetNode;
                 currentTreeNode != null;
                 currentTreeNode = currentTreeNode.Parent)
            {
                if (currentTreeNode == sourceNode)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A drop on a channel, or on a node of another type, retargets to that node's parent.
        /// Dropping on nothing, dropping onto itself, or moving into its own parent or subtree is
        /// refused, while copying into those places is allowed. Every drop goes through the shared
        /// buffer, so it discards any earlier copy or cut.
        /// </summary>
        private void MainTreeViewOnDrop(object sender, DragEventArgs e)
        {
            var u = (FrameworkElement)e.OriginalSource;
            var originalSource = u.InputHitTest(e.GetPosition(u)) as FrameworkElement;
            ConfigureChannelsTreeViewModel node = (originalSource == null
                                                      ? null
                                                      : AncestorHelper.FindAncestor<TreeListViewItem>(originalSource)?.Node) as ConfigureChannelsTreeViewModel;

            if (node == null || node.TreeItemType != TreeItemType.CategoryItem)
            {
                node = node?.Parent as ConfigureChannelsTreeViewModel;
            }

            if (node == null)
            {
                return;

            }

            var droppableItem = e.Data.GetData(typeof(DragAndDropableItem)) as DragAndDropableItem;
            var draggableItem = droppableItem?.Content.DataContext as ConfigureChannelsTreeViewModel;

            var copyMode = (_dragEffects == DragDropEffects.Copy);

            if (draggableItem == null || draggableItem == node || (IsNodeParentFor(draggableItem, node) && !copyMode))
            {
                return;
            }

            CopyToBuffer(draggableItem);

            if (!copyMode)
            {
                // A move deletes the original as a transfer, keeping its plan entries, before the
                // buffered copy is pasted.
                DelElement(draggableItem, true);
            }

            PasteFromBuffer(node);

            if (draggableItem != null)
            {
                // Selects the first node that carries the dragged item's id, if one exists after
                // the paste.
                ChangeSelection(draggableItem.Description.Id);
            }
        }

        #endregion

        /// <summary>
        /// Drives the add command's enabled state from IsAddForbidden.
        /// </summary>
        private void addChannel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !IsAddForbidden();
        }

        /// <summary>
        /// These four public checks differ only in the server binding kind passed on.
        /// </summary>
        public bool CanCurrentUserModifyGeneralServer(Guid channelId)
        {
            return CanCurrentUserModifyServer(channelId, BindingToServerType.ToRegular);
        }

        public bool CanCurrentUserModifyReservedServer(Guid channelId)
        {
            return CanCurrentUserModifyServer(channelId, BindingToServerType.ToReservedServer);
        }

        public bool CanCurrentUserModifyVideoAnalyticsServer(Guid channelId)
        {
            return CanCurrentUserModifyServer(channelId, BindingToServerType.ToVideoAnalyticsServer);
        }

        public bool CanCurrentUserModifyReplicationServer(Guid channelId)
        {
            return CanCurrentUserModifyServer(channelId, BindingToServerType.ToReplicationServer);
        }

        /// <summary>
        /// Fetches the named logger from the factory on each access.
        /// </summary>
        public IMcLogger LoggerInstance => LoggerFactory.GetLogger("Configurator");

        public string GetFormattedLogStr(string info)
        {
            return info;
        }

        /// <summary>
        /// Handler for the object view model's add-camera request. It adds a default channel like
        /// the menu action.
        /// </summary>
        public void AddChannelFromHelp()
        {
            AddChannelBinding_Executed(this, null);
        }

        /// <summary>
        /// Rebuilds the whole tree from the current config.
        /// </summary>
        public void NotifyConfigApplying()
        {
            InitChannelsTree(_cmnConf);
        }

        /// <summary>
        /// Clears the connection-test preview of the current channel editor. Nothing happens when
        /// no channel editor exists.
        /// </summary>
        public void StopChannelTesting()
        {
            _channelEditorVm?.ChannelConnectionTestingVm?.ClearPreview();
        }

        /// <summary>
        /// Searches the whole tree for the first node derived from ChannelTreeViewModel whose
        /// description id matches, and selects it. Nothing changes when none matches.
        /// </summary>
        public void ChangeSelection(Guid channelId)
        {
            var equalNodeToSource = TreeChannelsEditor.GetRoot().GetNodesByPredicate(iter =>
            {
                var configureNodeModelIter = iter as ChannelTreeViewModel;
                if (iter is ChannelTreeViewModel && (configureNodeModelIter.Description?.Id == channelId))
                {
                    return true;
                }

                return false;
            }).FirstOrDefault();

            if (equalNodeToSource != null)
            {
                TreeChannelsEditor.SetSelectedNode(equalNodeToSource, true);
            }
        }

        /// <summary>
        /// The object view model's auto-search request opens the same discovery window as the
        /// command.
        /// </summary>
        private void OpenCamerasAutoSearch()
        {
            CamDiscoveryExecuted(null, null);
        }

        /// <summary>Leaving the name box of a renamed node ends the renaming (the tree builder reports it as Rename).</summary>
        private void OnNodeNameEditorLostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if ((sender as FrameworkElement)?.DataContext is ConfigureChannelsTreeViewModel node)
            {
                node.IsInEditMode = false;
            }
        }

        /// <summary>
        /// Enter ends renaming and is marked handled, so the key does not go on to the tree.
        /// </summary>
        private void OnNodeNameEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && (sender as FrameworkElement)?.DataContext is ConfigureChannelsTreeViewModel node)
            {
                node.IsInEditMode = false;
                e.Handled = true;
            }
        }
    }
}
