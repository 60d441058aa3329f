/*
 * Edits the tree of security objects and channels held in a loaded common configuration, keeping
 * the ChannelsConfig model and the visible tree nodes in step on every change. Initialize must run
 * before the command handlers, because they read the configuration, the user group, the tree
 * builder and the name generator that it sets up. When the tree selection changes, the right-hand
 * area swaps between a channel settings editor and an object settings editor, and the new
 * DataContext is bound later on the dispatcher. Add, delete, cut, copy, paste, move, save or load
 * to a .ChConf file, and drag and drop all go through shared helpers, and paste and drop both pass
 * through one buffered ChannelsConfig. Most handlers first ask whether the unsaved stream-settings
 * warning should flash, and cancel themselves if it should.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using GUISDK;
using GUISDK.Trees;
using GUISDK.DragAndDrop;
using GUISDK.Controls;
using GUISDK.Helpers;

using Gardalor;
using Gardalor.Scenario;
using Gardalor.GUI.BalloonTips;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Action_;
using Localization.Strings.Configurator;
using Configurator.Properties;
using Section = GUISDK.Section;

using Localization.Strings;

using Microsoft.Win32;
using Configurator.PermissionsEditor;
using Gardalor.GUI;
using Gardalor.MDZones;

namespace Configurator {
    public partial class ChannelsConfigEditor : ILoggable, IDragAndDropable, IDisposable {
        /// <summary>
        /// Mirrors the flag that the DragAndDropHelper start and finish events toggle, so outside
        /// code can tell whether a drag is in progress.
        /// </summary>
        public bool IsDragDropStarted { get { return _isDragDropStarted; } }

        /// <summary>
        /// Assigned in Initialize and read by the permission checks. IsModifyForbidden and
        /// IsAddForbidden treat a null group as not forbidding anything, while IsRemoveForbidden
        /// reads its flag directly.
        /// </summary>
        private UserGroup _currentUserGroup;
        /// <summary>
        /// The whole configuration being edited; its ChannelsBindings, Plans and change
        /// notification are used alongside the channels model.
        /// </summary>
        private CommonConfig _cmnConf;
        /// <summary>
        /// The channels part of the common configuration, assigned in InitChannelsTree; every add,
        /// remove and paste changes this model before touching tree nodes.
        /// </summary>
        private ChannelsConfig _chConf;
        /// <summary>
        /// Whichever of the two editors is currently shown in editorPlace, or null when nothing is
        /// shown; selection changes reset it when the kind of selected item changes.
        /// </summary>
        private UserControl _curChannelTreeEditor;
        /// <summary>
        /// Built once in the constructor and reused for every selected channel; only its
        /// DataContext changes between selections.
        /// </summary>
        private readonly ChannelSettingsEditor _channelEditor;
        private readonly SecObjectSettingsEditor _soEditor;
        private ChannelsTreeBuilder _channelsTreeBuilder;
        private DragAndDropHelper _dragAndDropHelper;
        /// <summary>
        /// True between ContextMenuOpening and ContextMenuClosing; a Drop that arrives during that
        /// time is ignored.
        /// </summary>
        private bool _isContextMenuOpen;
        private bool _isDragDropStarted;
        /// <summary>
        /// Ids of security objects whose settings editor is switched back on when they are
        /// selected, even if modify rights would disable it.
        /// </summary>
        private readonly List<Guid> _addedSecObjects;

        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;
        /// <summary>
        /// Channel node that was last bound to the channel editor. Add Channel clones its channel,
        /// and the F2 and rename checks test permissions against it; selecting an object does not
        /// clear it.
        /// </summary>
        private ChannelsTreeNodeChannel _lastChannelNode;

        /// <summary>
        /// One-shot timer: ShowChangedStreamSettingsWarningLock starts it, and its tick runs the
        /// unlock method, which stops it again.
        /// </summary>
        private readonly DispatcherTimer _unlockTime;

        /// <summary>
        /// Needs the frame decoding service for the channel editor. Both editors get
        /// OnConfigChanged as their refresh callback, so edits in them repaint the tree nodes.
        /// </summary>
        public ChannelsConfigEditor(IDecodingService frameDecodingService, DisabledFeaturesInfo disabledFeaturesInfo) {
            _disabledFeaturesInfo = disabledFeaturesInfo;
            InitializeComponent();
            _channelEditor = new ChannelSettingsEditor(frameDecodingService);
            _channelEditor.RefreshDelegate = OnConfigChanged;
            _soEditor = new SecObjectSettingsEditor();
            _soEditor.RefreshDelegate = OnConfigChanged;
            _addedSecObjects = new List<Guid>();
            // A client edition hides the tree button. Any other non-full edition keeps it but
            // hides the add-channel, add-object and delete buttons.
            if (!ConfiguratorMain.IsFullVersion) {
                if (ConfiguratorMain.IsClientVersion) {
                    wpTreeButton.Visibility = Visibility.Collapsed;
                } else {
                    bAddChannel.Visibility = Visibility.Collapsed;
                    bAddSecObject.Visibility = Visibility.Collapsed;
                    bDelElement.Visibility = Visibility.Collapsed;
                }
            }

            // These ApplicationCommands are static WPF commands, so setting their Text changes the
            // caption shown everywhere in the application that uses them, not only in this tree's
            // menu.
            ApplicationCommands.Delete.Text = Localization.Strings.Configurator.ChannelsConfigEditor.DeleteMenuItem;
            ApplicationCommands.Cut.Text = Localization.Strings.Configurator.ChannelsConfigEditor.CutMenuItem;
            ApplicationCommands.Copy.Text = Localization.Strings.Configurator.ChannelsConfigEditor.CopyMenuItem;
            ApplicationCommands.Paste.Text = Localization.Strings.Configurator.ChannelsConfigEditor.PasteMenuItem;

            // The context menu and the tree event handlers are attached to the inner items
            // selector of the tree control, not to the control itself.
            var selector = TreeChannelsEditor.GetItemsSelector();
            selector.ContextMenu = GenerateContextMenu();

            selector.ContextMenuOpening += ContextMenu_ContextMenuOpening;
            selector.ContextMenuClosing += ContextMenu_ContextMenuClosing;
            selector.Drop += MainTreeViewOnDrop;
            selector.GotFocus += chTree_GotFocus;
            selector.DragOver += chTree_DragOver;
            selector.PreviewKeyDown += chTree_KeyDown;
            selector.SelectionChanged += chTree_SelectionChanged;

            TreeChannelsEditor.TreeItemTextChanged += MainTreeControlOnItemTextChanged;

            _dragAndDropHelper = new DragAndDropHelper(this);
            _dragAndDropHelper.DragAndDropStarted += DragAndDropHelperOnDragAndDropStarted;
            _dragAndDropHelper.DragAndDropFinished += DragAndDropHelperOnDragAndDropFinished;

            // The DispatcherTimer constructor that takes a callback starts the timer at once, so
            // the Stop call below keeps it idle until Lock is called; the interval is 35 seconds.
            _unlockTime = new DispatcherTimer(new TimeSpan(0, 0, 0, 35), SDKCommon.DefaultPluginDispatcherPriority,
                        (a, b) => { ShowChangedStreamSettingsWarningUnlock(); }, Dispatcher.CurrentDispatcher);
            _unlockTime.Stop();

        }

        /// <summary>
        /// Returns true only when a user group exists, explicitly lacks CanModifyCameras, and the
        /// node is not a channel whose binding has an empty ServerId. For example, with
        /// CanModifyCameras false, a channel bound with ServerId Guid.Empty still gives false, so
        /// it stays editable. A null group or a null node with modify rights also gives false.
        /// </summary>
        private bool IsModifyForbidden(ChannelsTreeNode node = null) {
            // When every feature is disabled, all three permission checks report nothing
            // forbidden.
            if (_disabledFeaturesInfo.IsAllDisabled()) return false;
            bool? canModifyCameras = _currentUserGroup?.CanModifyCameras;

            bool isDlgOnvifHasPartialAccess = false;
            // The binding exception applies to channel nodes only; object nodes and the
            // no-argument call never get it.
            if (node != null && node is ChannelsTreeNodeChannel) {
                Guid channelId = node.BaseDescription.Id;
                if ((_cmnConf.ChannelsBindings.ContainsKey(channelId)) && (_cmnConf.ChannelsBindings[channelId].ServerId == Guid.Empty))
                    isDlgOnvifHasPartialAccess = true;
            }
            return canModifyCameras.HasValue && !canModifyCameras.Value && !isDlgOnvifHasPartialAccess;
        }

        /// <summary>
        /// Removing only checks CanRemoveChannels; there is no per-node exception as there is for
        /// modifying.
        /// </summary>
        private bool IsRemoveForbidden() {
            if (_disabledFeaturesInfo.IsAllDisabled()) return false;
            return !_currentUserGroup.CanRemoveChannels;
        }

        /// <summary>
        /// Forbids adding only when the group exists and CanAddCameras is explicitly false.
        /// </summary>
        private bool IsAddForbidden() {
            if (_disabledFeaturesInfo.IsAllDisabled()) return false;
            bool? canAddCameras = _currentUserGroup?.CanAddCameras;
            return canAddCameras.HasValue && !canAddCameras.Value;
        }

        private void DragAndDropHelperOnDragAndDropFinished() {
            _isDragDropStarted = false;
        }

        /// <summary>
        /// Balloon tips of the channel editor are cleared at the start of each drag, as the comment
        /// below explains.
        /// </summary>
        private void DragAndDropHelperOnDragAndDropStarted() {
            _isDragDropStarted = true;

            // Удаляем подсказки потому, что они привязаны к пропадающему во время драгээфектов контролу
            // И перемещение мышью сопровождается непорлядком в расчете растояния относительно полностью перемещеных элементов
            if (_channelEditor != null) _channelEditor.ClearTips();
        }

        /// <summary>
        /// Refresh callback of both editors. A selected channel repaints itself; a selected object
        /// repaints every channel node beneath it, and any other selection does nothing.
        /// </summary>
        private void OnConfigChanged(object sender, EventArgs e) {
            TreeViewModel node = _channelsTreeBuilder.ExtendedTree.SelectedItem;
            if (node is ChannelsTreeNodeChannel) {
                (node as ChannelsTreeNodeChannel)?.RefreshVisualState();
            } else if (node is ChannelsTreeNodeObject) {
                // The lambda casts each visited node, so object nodes passed to it are skipped and
                // only channel nodes refresh.
                node.ApplyPropertyOnNodes(innerNode => (innerNode as ChannelsTreeNodeChannel)?.RefreshVisualState());
            }
        }

        /// <summary>
        /// Called after an in-place rename in the tree; copies the node's new text into the Name of
        /// the SecObject or SecChannel behind it, so the model and the tree agree.
        /// </summary>
        private void MainTreeControlOnItemTextChanged(object sender, EventArg<TreeViewModel> eventArg) {
            var node = eventArg.Value as ChannelsTreeNode;
            if (node == null) return;

            if (node?.BaseDescription is SecObject) {
                var curSec = node.BaseDescription as SecObject;
                if (curSec != null) curSec.Name = node.Name;
            } else if (node?.BaseDescription is SecChannel) {
                (node.BaseDescription as SecChannel).Name = node.Name;
            }

            // Important! Set focus to some another control.
            // Correct work of setting focus to rename item.
            (sender as UIElement)?.Focus();
        }

        /// <summary>
        /// Forwards to the channel editor so that it drops the event subscriptions it holds.
        /// </summary>
        public void DetachOldEvents() {
            if (_channelEditor != null) _channelEditor.DetachOldEvents();
        }

        // мигнуть пунктами в разделе "настройка параметров каналов" когда надо было сохранить изменения
        public bool ShowChangedStreamSettingsWarningIsShould() {
            // False when the behaviour settings suppress warnings or there is no channel editor;
            // otherwise the channel editor decides. Needs _behaviour, which only Initialize sets.
            // Command, key, focus, drag and menu handlers call this first and cancel their action
            // when it is true.
            return (!_behaviour.SuppressWarningsInChannelSettingsEditor) && _channelEditor != null && _channelEditor.ShowChangedStreamSettingsWarningIsShould();
        }

        /// <summary>
        /// Clears the pending warning state in the channel editor unless warnings are suppressed;
        /// delete calls this before asking for confirmation.
        /// </summary>
        public void ShowChangedStreamWarningReset()
        {
            if ((!_behaviour.SuppressWarningsInChannelSettingsEditor) && _channelEditor != null)
                _channelEditor.ShowChangedStreamWarningReset();
        }

        /// <summary>
        /// Flashes the warning at once, through the channel editor's own inner controls.
        /// </summary>
        public void ShowChangedStreamSettingsWarning() {
            // чтобы иконотка перекинулась на внутренние параметры текущего ChannelSettingsEditor
            if (_channelEditor != null) _channelEditor.ShowChangedStreamSettingsWarning();
        }

        /// <summary>
        /// Same flash, queued on the dispatcher; this is the variant the cancelled handlers use.
        /// </summary>
        public void ShowChangedStreamSettingsWarningBeginInvoke() {
            // чтобы иконотка перекинулась на внутренние параметры текущего ChannelSettingsEditor
            if (_channelEditor != null) _channelEditor.ShowChangedStreamSettingsWarningBeginInvoke();
        }

        /// <summary>
        /// Only starts the 35-second timer; when it ticks, ShowChangedStreamSettingsWarningUnlock
        /// runs.
        /// </summary>
        public void ShowChangedStreamSettingsWarningLock()
        {
            _unlockTime.Start();
        }
        /// <summary>
        /// Re-enables the tree panel and the splitter if they are disabled, then stops the timer,
        /// so each Lock leads to at most one automatic unlock.
        /// </summary>
        public void ShowChangedStreamSettingsWarningUnlock()
        {
            if (dpChTree != null && !dpChTree.IsEnabled)
                dpChTree.IsEnabled = true;
            if (gridSplitter1 != null && !gridSplitter1.IsEnabled)
                gridSplitter1.IsEnabled = true;
            _unlockTime.Stop();
        }

        #region ILoggable members

        /// <summary>
        /// All logging from this control goes to the configurator's shared logger.
        /// </summary>
        public IMcLogger LoggerInstance
        {
            get { return ConfiguratorMain.Logger; }
        }

        /// <summary>
        /// Log text is passed through unchanged.
        /// </summary>
        public string GetFormattedLogStr(string info) {
            return info;
        }

        #endregion

        #region Подключение конфигурации к форме

        private ConfiguratorServerInfo _configuratorServerInfo;
        private IConfiguratorBehaviour _behaviour;

        /// <summary>
        /// Order matters here: the configuration and the user group are stored before the tree is
        /// built, because the builder calls IsModifyForbidden through DlgIsModifyForbidden for
        /// nodes as it creates them. User rights can be edited from the tree only for an admin
        /// group.
        /// </summary>
        public void Initialize(ConfiguratorServerInfo configuratorServerInfo, CommonConfig commonConfig, UserGroup currentUserGroup) {
            // Shows the raw channel count of the configuration in a text element.
            ChannelsCountDebugText.Text = commonConfig.ChannelsConfig.SecChannelsCount.ToString();
            _configuratorServerInfo = configuratorServerInfo;
            _currentUserGroup = currentUserGroup;
            _cmnConf = commonConfig;
            _behaviour = ConfiguratorMain.ConfiguratorBehaviour;
            LoadingIndicator.Visibility = Visibility.Visible;
            var treeParams = new ChannelsTreeParams {
                IsEditable = true,
                IsCheckable = false,
                IsClickableChannels = true,
                IsClickableObjects = true,
                IsUserRigthsEditable = _currentUserGroup.IsAdmin
            };
            _channelsTreeBuilder = new ChannelsTreeBuilder(treeParams);
                _channelsTreeBuilder.ChannelEditUserRightsClick += OnChannelEditUserRightsClick;
            // Hands the builder a per-node permission check, so node editability follows the same
            // rules as the editors.
            _channelsTreeBuilder.DlgIsModifyForbidden = IsModifyForbidden;

            InitChannelsTree(configuratorServerInfo, commonConfig);
                LoadingIndicator.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Binds the channel editor first, then builds the tree from the root security object.
        /// Afterwards it shows hints for an empty configuration and disables both editors for a
        /// group without modify rights.
        /// </summary>
        private void InitChannelsTree(ConfiguratorServerInfo configuratorServerInfo, CommonConfig commonConfig) {
            _channelEditor.Initialize(commonConfig, configuratorServerInfo);
            // In the LprBrirarel edition, the PTZ, face detector and interactive search checkboxes
            // of the channel editor are always disabled.
            if (commonConfig.SystemEdition == SystemEditions.LprBrirarel) {
                _channelEditor.ChbIsPtz.IsEnabled = false;
                _channelEditor.ChbIsFaceDetectorEnabled.IsEnabled = false;
                _channelEditor.CbInteractiveSearchEnabled.IsEnabled = false;
            }

            // The model reference and the name generator are set here, before any add or paste
            // command can run, because both use them.
            _chConf = _cmnConf.ChannelsConfig;
            _channelConfigNameGenerator = new ChannelConfigNameGenerator(_chConf);
            SecObject rootSecObject = commonConfig.ChannelsConfig.RootSecObject;
            // ReSharper disable once AssignNullToNotNullAttribute
            _channelsTreeBuilder.BuildChannelsTree(TreeChannelsEditor, rootSecObject, null, true);
            // For an empty root with no child objects and no channels, a balloon tip points at the
            // camera discovery button.
            if (rootSecObject.ChildObject.Count == 0 && rootSecObject.ChannelsCount == 0) {
                    BalloonTip.TryShow(this, bCamDiscoveryElement, Localization.Strings.Configurator.ChannelsConfigEditor.ClickHereFindCamerasBallon, SystemIcons.Information, 2000, 15000, null, null, null);
                }
            // The parent CommonConfigEditor, if there is one, decides whether to show save help;
            // it is told whether exactly one channel exists.
            var onlyOneCameraExists = _cmnConf.ChannelsConfig.SecChannels.Count() == 1;
            var commonConfigEditor = GUISDK.Helpers.AncestorHelper.FindAncestor<CommonConfigEditor>(this);
            commonConfigEditor?.ShowSaveConfigHelpIfNeeded(onlyOneCameraExists);
            // Called without a node, so the channel-binding exception does not apply and both
            // editors are disabled whenever the group explicitly lacks modify rights. Selection
            // handling may enable the channel editor again for a particular channel.
            if (IsModifyForbidden()) {
                _channelEditor.IsContentEnabled = false;
                _soEditor.IsContentEnabled = false;
            }
        }

        /// <summary>
        /// Opens the permissions editor for a single channel in its own styled window; closing the
        /// view model closes that window.
        /// </summary>
        private void OnChannelEditUserRightsClick(ChannelsTreeNodeChannel node) {
            var systemPermissionsEditorCreator = new PermissionsEditor.McStyledWindowCreator();

            var chDescr = node.Description;
            var viewModel = new PermissionsEditor.ObjectsAndChannelsEditorVm(_cmnConf, chDescr.Id, Guid.Empty, _disabledFeaturesInfo);

            viewModel.Header = string.Format(Localization.Strings.Configurator.PermissionsEditor.HEaderRigths, chDescr.Name);
            viewModel.OnCloseEditor += systemPermissionsEditorCreator.CloseWindow;
            systemPermissionsEditorCreator.ShowWindow(viewModel);
        }

        #endregion

        /// <summary>
        /// Callback for the help panel's add-camera button, set up in UserControl_Loaded. It runs
        /// the add-channel handler directly, with null event args, which that handler does not
        /// read.
        /// </summary>
        private void AddChannelFromHelp(object obj) {
            addChannelBinding_Executed(this, null);
        }

        /// <summary>
        /// Assumes a selected item exists; both callers reach it only from tree interaction.
        /// </summary>
        private void SetCurrentItemInEditMode(bool editMode) {
            TreeChannelsEditor.SelectedItem.IsInEditMode = editMode;
        }

        /// <summary>
        /// Uses only the first removed and first added item. Each is resolved to its SecChannel or
        /// SecObject, and the result picks which editor is shown and what it is bound to.
        /// </summary>
        private void chTree_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            object oldSource = null;
            object newSource = null;

            ChannelsTreeNode oldValueNode = null;
            ChannelsTreeNode newValueNode = null;

            if (e.RemovedItems.Count > 0) {
                oldValueNode = e.RemovedItems[0] as ChannelsTreeNode;
            }
            if (e.AddedItems.Count > 0) {
                newValueNode = e.AddedItems[0] as ChannelsTreeNode;
            }

            var oValue = oldValueNode?.BaseDescription;
            var nValue = newValueNode?.BaseDescription;

            if (oValue is SecChannel) {
                oldSource = oValue as SecChannel;
            }
            else {
                oldSource = oValue as SecObject;
            }

            if (nValue is SecChannel) {
                newSource = nValue as SecChannel;
            }
            else {
                newSource = nValue as SecObject;
            }

            // сброс текущего редактора, если объект редактирования изменился
            if (_curChannelTreeEditor != null) {
                // The current editor is dropped when either side is null or the two descriptions
                // differ in type. For example, moving from one channel to another keeps the
                // channel editor in place, while moving from a channel to an object clears
                // editorPlace.
                if (oldSource == null || newSource == null || oldSource.GetType().Name != newSource.GetType().Name) {
                    if (editorPlace.Content is FrameworkElement) {
                        (editorPlace.Content as FrameworkElement).DataContext = null;
                    }
                    editorPlace.Content = null;
                    _curChannelTreeEditor = null;
                }
            }

            // A channel gets the channel editor. A null selection or an object gets the object
            // editor, except in the client edition, where objects get no editor and editorPlace
            // stays empty.
            if (_curChannelTreeEditor == null) {
                // установка правильного редактора
                if (newSource != null && newSource is SecChannel) {
                    _curChannelTreeEditor = _channelEditor;
                }
                if (ConfiguratorMain.IsFullVersion || (!ConfiguratorMain.IsFullVersion && !ConfiguratorMain.IsClientVersion)) {
                    if (newSource == null || newSource is SecObject) {
                        _curChannelTreeEditor = _soEditor;
                    }
                }
                if (_curChannelTreeEditor != null) {
                    // NaN width and height let WPF size the editor to its host instead of keeping
                    // any earlier fixed size.
                    _curChannelTreeEditor.Width = double.NaN;
                    _curChannelTreeEditor.Height = double.NaN;
                    editorPlace.Content = _curChannelTreeEditor;
                }
            }

            // The binding runs later on the dispatcher instead of inside SelectionChanged. The
            // lambda captures newSource and newValueNode from this call.
            Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                if (_curChannelTreeEditor != null) {
                    // With nothing newly selected, the editor is bound to the root security
                    // object.
                    var source = newSource ?? _chConf.RootSecObject;
                    if (source is SecChannel) {
                        // When the same channel is selected again, the DataContext is first
                        // pointed at a throwaway SecChannel. Setting null and then the source
                        // afterwards makes sure that every binding sees a real DataContext change
                        // and reads the values again.
                        if (_curChannelTreeEditor.DataContext == source) {
                            _curChannelTreeEditor.DataContext = null;
                            _curChannelTreeEditor.DataContext = new SecChannel();
                        }

                        _curChannelTreeEditor.DataContext = null;
                        _curChannelTreeEditor.DataContext = source;

                        // Updated only for channel selections; later clones and rename checks use
                        // this node.
                        _lastChannelNode = newValueNode as ChannelsTreeNodeChannel;
                        // Permission checks can only turn the editors off here. The binding check
                        // below turns the channel editor back on for a channel whose binding has
                        // an empty ServerId.
                        if (IsModifyForbidden(_lastChannelNode)) {
                            _channelEditor.IsContentEnabled = false;
                            _soEditor.IsContentEnabled = false;
                        }
                        // можем открыть для редактирования только что созданный
                        if (_cmnConf.ChannelsBindings.Any(
                            channel => channel.Key == _lastChannelNode.Description.Id &&
                            channel.Value.ServerId == Guid.Empty))
                            _channelEditor.IsContentEnabled = true;
                    }

                    // The object editor gets its object before ReInitialize, which reads it
                    // together with the common configuration and the server info.
                    if (source is SecObject) {
                        var secEditor = _curChannelTreeEditor as SecObjectSettingsEditor;
                        if (secEditor != null) {
                            secEditor.CurSecObject = source as SecObject;
                            secEditor.ReInitialize(_cmnConf, _configuratorServerInfo);
                            // For the root, the editor shows a fixed label for all objects and
                            // channels being selected, not the root's own name.
                            if (source as SecObject == _chConf.RootSecObject)
                                secEditor.SetSecObjectName(Localization.Strings.Configurator.ChannelsConfigEditor.AllSecurityObjectsAndChannelsSelected);
                            if (_addedSecObjects.Contains(secEditor.CurSecObject.Id)) {
                                // можем открыть для редактирования только что созданный
                                secEditor.IsContentEnabled = true;
                            }
                        }
                    }
                }
            }), SDKCommon.DefaultPluginDispatcherPriority, null);
        }

        /// <summary>
        /// Resolves the container for new or pasted items: the selected object itself, the parent
        /// of a selected channel, or the top visible node when nothing usable is selected.
        /// </summary>
        private ChannelsTreeNodeObject GetCurParent() {
            ChannelsTreeNodeObject parent = TreeChannelsEditor.SelectedItem as ChannelsTreeNodeObject;
            if (parent != null) {
                return parent;
            }
            ChannelsTreeNodeChannel node = TreeChannelsEditor.SelectedItem as ChannelsTreeNodeChannel;
            if (node != null) {
                return node.Parent as ChannelsTreeNodeObject;
            }
            return _channelsTreeBuilder.TopVisibleNode;
        }

        /// <summary>
        /// A SecObject is returned as its own description; there is no conversion.
        /// </summary>
        private ISecObjectDescription BuildDescrBySecObject(SecObject sourceSecObject) {
            return sourceSecObject;
        }

        /// <summary>
        /// Upgrades the IP-device settings of every channel in the incoming subtree, then builds
        /// tree nodes for it under the target node. Callers add the same subtree to the model
        /// first, so this only creates nodes.
        /// </summary>
        public void AddChannelsConfig(SecObject sourceRoot, ChannelsTreeNodeObject targetNodeObject) {
            foreach (var secChannel in sourceRoot.GetAllChannels()) {
                CommonConfig.CheckAndUpgradeIpDeviceConfig(secChannel);
            }
            var descr = BuildDescrBySecObject(sourceRoot);
            // ReSharper disable once AssignNullToNotNullAttribute
            _channelsTreeBuilder.BuildSubtree(descr, targetNodeObject, null, true);
        }

        /// <summary>
        /// Two modes. With no source, it makes a blank channel and presets the device type when
        /// exactly one device type is registered. With a source, it deep-copies it under a new Id
        /// and strips per-channel data. Both paths then add default event scenarios and a freshly
        /// generated name.
        /// </summary>
        private SecChannel CloneSecChannel(SecChannel lastSecChannel, bool shouldRemoveOnvifSettings) {
            SecChannel newSecChannel = null;
            if (lastSecChannel == null) {
                newSecChannel = new SecChannel();
                if (ChannelLibrariesHolder.Singelton.CompressionTypesByDevTypes.Count == 1) {
                    newSecChannel.DevTypeId =
                        ChannelLibrariesHolder.Singelton.CompressionTypesByDevTypes.Values.First().First();
                }
            }
            else {
                // The copy gets a new Guid so it never shares an Id with the source channel.
                newSecChannel = lastSecChannel.DeepCopy();
                newSecChannel.Id = Guid.NewGuid();
                
                newSecChannel.Name = "";
                // The zones are copied into a separate list first, so RemoveZone does not change
                // the collection that is being iterated.
                var zones = new List<MDZoneDef>();
                foreach (var mdZoneDef in newSecChannel.Zones) {
                    zones.Add(mdZoneDef);
                }
                foreach (var mdZoneDef in zones) {
                    newSecChannel.RemoveZone(mdZoneDef);
                }
                newSecChannel.SheduledTasksList.Clear();
                newSecChannel.PTZTours.Clear();
                // Only when asked, and only if the copy has ONVIF settings: both streams switch to
                // the camera's own compression, frame rate and resolution, and the ONVIF block is
                // dropped.
                if (newSecChannel.OnvifSettings != null && shouldRemoveOnvifSettings) {
                    newSecChannel.MainStreamSettings.IsUsingCamCompressionSetting = true;
                    newSecChannel.MainStreamSettings.IsUsingCamFrameRateSetting = true;
                    newSecChannel.MainStreamSettings.IsUsingCamResolutionSetting = true;

                    newSecChannel.AlternativeStreamSettings.IsUsingCamCompressionSetting = true;
                    newSecChannel.AlternativeStreamSettings.IsUsingCamFrameRateSetting = true;
                    newSecChannel.AlternativeStreamSettings.IsUsingCamResolutionSetting = true;

                    newSecChannel.OnvifSettings = null;
                }
                newSecChannel.EventHandlers.Clear();
                // Network ports get their own deep copy from the source channel after the other
                // per-channel data has been cleared.
                newSecChannel.ExternalNetworkPorts = lastSecChannel.ExternalNetworkPorts.DeepCopy();

                // After all copied zones are removed, the clone is left with one default motion
                // detection zone that has a localized name.
                var defaultMotionZone = new MDZoneDef();
                defaultMotionZone.Name = Localization.Strings.Configurator.ChannelsConfigEditor.MDZoneDefaultName;
                newSecChannel.AddZone(defaultMotionZone);
            }

            // For each event description that is usable in scenarios and has default actions, it
            // builds up to four scenario actions: alarm, enable recording, disable recording and
            // event log entry. Each action is owned by the new channel and targets only that
            // channel, with broadcast off. An event whose default actions match none of these four
            // gets an empty list.
            foreach (var eventDescription in ChannelLibrariesHolder.Singelton.EventDescriptions.Values) {
                if (!eventDescription.NotUseInScenarios && eventDescription.ActionsByDefault.Any()) {
                    var scenarios = new List<ScenarioAction>();
                    if (eventDescription.ActionsByDefault.Any(x => x is EventGeneratesAlarmByDefault)) {
                        var scenario = new ScenarioAction() { OwnerChannelId = newSecChannel.Id };
                        scenario.ChannelIdList.Add(newSecChannel.Id);
                        scenario.UseBroadcast = false;
                        scenario.Action = new GenerateAlarmAction();
                        scenarios.Add(scenario);
                    }
                    if (eventDescription.ActionsByDefault.Any(x => x is EventEnableRecordingByDefault)) {
                        var scenario = new ScenarioAction() { OwnerChannelId = newSecChannel.Id };
                        scenario.ChannelIdList.Add(newSecChannel.Id);
                        scenario.UseBroadcast = false;
                        scenario.Action = new EnableRecAction(RecordInitiatorTypes.Scenario);
                        scenarios.Add(scenario);
                    }
                    if (eventDescription.ActionsByDefault.Any(x => x is EventDisableRecordingByDefault)) {
                        var scenario = new ScenarioAction() { OwnerChannelId = newSecChannel.Id };
                        scenario.ChannelIdList.Add(newSecChannel.Id);
                        scenario.UseBroadcast = false;
                        scenario.Action = new DisableRecAction(RecordInitiatorTypes.Scenario);
                        scenarios.Add(scenario);
                    }
                    if (eventDescription.ActionsByDefault.Any(x => x is EventAddToDoorphoneLogByDefault)) {
                        var scenario = new ScenarioAction() { OwnerChannelId = newSecChannel.Id };
                        scenario.ChannelIdList.Add(newSecChannel.Id);
                        scenario.UseBroadcast = false;
                        scenario.Action = new AddToEventsLogAction();
                        scenarios.Add(scenario);
                    }
                    newSecChannel.EventHandlers.Add(eventDescription.GUID, scenarios);
                }
            }
            // The name comes last, replacing the empty name set on a copied channel, so a clone
            // never keeps its source's name.
            newSecChannel.Name = _channelConfigNameGenerator.GenerateNameForNewSecurityChannel();
            return newSecChannel;
        }
        
        /// <summary>
        /// Adds the channel to the model and raises the config-changed notification before the node
        /// is created. The node is then appended under the parent and selected, which also moves
        /// the editor to it through SelectionChanged.
        /// </summary>
        private void AddChannelIntoTree(SecChannel newSecChannel, ChannelsTreeNodeObject parentNodeObject) {
            var parentSecObject = parentNodeObject.BaseDescription as SecObject;
            _chConf.AddChannel(parentSecObject, newSecChannel);
            _cmnConf.NotifyChannelsConfigChanged(_currentUserGroup);

            var node = _channelsTreeBuilder.InitializeChannelItem(newSecChannel, parentNodeObject);
            if (node != null) {
                parentNodeObject.Children.Add(node);
                // A node the builder made editable is downgraded when modifying this channel is
                // forbidden.
                if (node.IsEditable) {
                    if (IsModifyForbidden(node))
                        node.IsEditable = false;
                }
            }
            _channelsTreeBuilder.SetSelectedNode(node, true);
        }

        /// <summary>
        /// Security objects are inserted at the position the builder returns, not appended, and the
        /// new node is expanded and selected.
        /// </summary>
        private void AddSecObjectIntoTree(SecObject newSecObject, ChannelsTreeNodeObject parentNodeObject) {
            var parentSecObject = parentNodeObject?.BaseDescription as SecObject;
            _chConf.AddSingleSecObject(parentSecObject, newSecObject);
            var node = _channelsTreeBuilder.InitializeObjectItem(newSecObject, parentNodeObject);
            var index = _channelsTreeBuilder.GetInsertPositionSecObject(parentNodeObject);
            parentNodeObject?.Children?.Insert(index, node);
            node.IsExpanded = true;
            _channelsTreeBuilder.SetSelectedNode(node, true);
        }

        #region Обработка команд

        /// <summary>
        /// Clones the channel last shown in the editor, so a new channel inherits its settings but
        /// not its ONVIF block; with none shown, a blank channel is created.
        /// </summary>
        private void addChannelBinding_Executed(object sender, ExecutedRoutedEventArgs e) {
            if (ShowChangedStreamSettingsWarningIsShould()) {
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
            var selectedSecChannel = _lastChannelNode?.Description as SecChannel;
            var newSecChannel = CloneSecChannel(selectedSecChannel, true);
            AddChannelIntoTree(newSecChannel, GetCurParent());
        }

        /// <summary>
        /// The new object gets a generated name and goes under the current parent resolved by
        /// GetCurParent.
        /// </summary>
        private void addSecObject_Executed(object sender, ExecutedRoutedEventArgs e) {
            if (ShowChangedStreamSettingsWarningIsShould()) {
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
            var secObject = new SecObject { Name = _channelConfigNameGenerator.GenerateNameForNewSecurityObject() };
            AddSecObjectIntoTree(secObject, GetCurParent());
        }

        /// <summary>
        /// Picks the deletion path by description type. Afterwards the top node is selected and the
        /// tree takes focus, whichever item was removed. isElementTransfering keeps plan entries
        /// for a move.
        /// </summary>
        private void DelElement(ChannelsTreeNode node, bool isElementTransfering = false) {
            if (node.BaseDescription is SecObject) {
                DeleteSecObject(node, isElementTransfering);
            }
            else {
                DeleteSecChannel(node, isElementTransfering);
            }
            _channelsTreeBuilder.SetSelectedNode(_channelsTreeBuilder.TopVisibleNode, false);
            TreeChannelsEditor.Focus();
        }

        /// <summary>
        /// Removes the channel from the model, removes it from every plan unless it is being moved,
        /// and detaches its node from the parent object node.
        /// </summary>
        private void DeleteSecChannel(ChannelsTreeNode node, bool isSecChannelTransfering) {
            var secChannel = node.BaseDescription as SecChannel;
            if (secChannel == null) return;
            _chConf.RemoveSecChannel(secChannel.Id);
            if (!isSecChannelTransfering) {
                // if you want to move secchannel, you don't want to delete it from plan. You only want to change its parent
                foreach (var plan in _cmnConf.Plans) {
                    plan.DeleteCamera(secChannel.Id);
                }
            }
            (node.Parent as ChannelsTreeNodeObject)?.Children.Remove(node);
        }

        /// <summary>
        /// Works through the objects in the stack that FillStackWithChildsSecObjects builds for the
        /// node's object. For each one it deletes its channels' nodes and model entries, then
        /// removes the object from the model and its node from the tree.
        /// </summary>
        private void DeleteSecObject(ChannelsTreeNode node, bool isSecObjectTransfering) {
            var path = SecObjectExtension.FillStackWithChildsSecObjects((SecObject)node.BaseDescription);
            while (path.Count > 0) {
                var obj = path.Pop();
                foreach (var ch in obj.Channels) {
                    var channelTreeNode = GetChildChannelsTreeNodeById(ch.Id, node);
                    if (channelTreeNode != null) {
                        DeleteSecChannel(channelTreeNode, isSecObjectTransfering);
                    }
                }
                var curTreeNode = GetChildChannelsTreeNodeById(obj.Id, node);
                _chConf.RemoveSecObject(obj.Id);
                (curTreeNode.Parent as ChannelsTreeNodeObject)?.Children.Remove(curTreeNode);
            }
        }

        /// <summary>
        /// Breadth-first search from the given node, which is itself included, for the node whose
        /// description has the given Id; returns null when no node in that subtree matches.
        /// </summary>
        private ChannelsTreeNode GetChildChannelsTreeNodeById(Guid id, ChannelsTreeNode parent) {
            if (parent.BaseDescription.Id == id) return parent;
            var queue = new Queue<ChannelsTreeNode>();
            queue.Enqueue(parent);
            while (queue.Count > 0) {
                var node = queue.Dequeue();
                for (int i = 0; i < node.ChildCount; i++) {
                    var item = node.Children[i] as ChannelsTreeNode;
                    if (item != null && item.BaseDescription.Id == id)
                        return item;
                    queue.Enqueue(item);
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing without a selection. The stream warning is reset before the confirmation
        /// dialog, and a declined dialog leaves the tree unchanged.
        /// </summary>
        private void delElement_Executed(object sender, ExecutedRoutedEventArgs e) {
            if (TreeChannelsEditor.SelectedItem == null) return;

            ShowChangedStreamWarningReset();
            if (!GUIcommon.ConfirmDlg(this, Localization.Strings.Configurator.ChannelsConfigEditor.ElementDeleteConfirmDialog, Localization.Strings.Configurator.ChannelsConfigEditor.ElementDeleteConfirmDialogTitle))
                return;
            DelElement(TreeChannelsEditor.SelectedItem as ChannelsTreeNode);
        }

        /// <summary>
        /// The root cannot be deleted, and deleting also requires the group's remove right.
        /// </summary>
        private void delElement_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = ItemIsEditable() && !IsRemoveForbidden();
        }

        private void moveUpDown_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = ItemIsEditable();
        }

        /// <summary>
        /// Besides needing a non-root selection, renaming is checked against the channel node last
        /// bound to the editor, not against the selected item.
        /// </summary>
        private void rename_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = ItemIsEditable() && !IsModifyForbidden(_lastChannelNode);
        }

        /// <summary>
        /// True only for a selected item that is not the top visible node.
        /// </summary>
        private bool ItemIsEditable() {
            if (TreeChannelsEditor?.SelectedItem != null) {
                return TreeChannelsEditor?.SelectedItem != _channelsTreeBuilder.TopVisibleNode;
            }
            return false;
        }

        /// <summary>
        /// The toolbar button saves the whole root, while the context menu saves only the selected
        /// node. For the root, its direct child objects and channels are collected, and
        /// ExtractChannelsConfig builds the config that is written.
        /// </summary>
        private void saveChannelsConfig_Executed(object sender, ExecutedRoutedEventArgs e) {
            if (ShowChangedStreamSettingsWarningIsShould()) {
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
            ChannelsTreeNode selectedNode = null;
            if (e.OriginalSource is Button) {
                selectedNode = _channelsTreeBuilder.TopVisibleNode;
            }
            else {
                selectedNode = TreeChannelsEditor.SelectedItem as ChannelsTreeNode;
            }
            if (selectedNode == null) {
                ExceptionLog.L(this, "Не выбран узел дерева для сохранения");
                MessageBox.Show(Localization.Strings.Configurator.ChannelsConfigEditor.ChannelsConfigSaveError, Localization.Strings.Configurator.ChannelsConfigEditor.Error, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            var secObjects = new List<SecObject>();
            var secChannels = new List<SecChannel>();
            if (selectedNode == _channelsTreeBuilder.TopVisibleNode) {
                if (selectedNode.Children != null) {
                    for (int i = 0; i < selectedNode.Children.Count; i++) {
                        var node = selectedNode.Children[i];
                        if ((node as ChannelsTreeNode)?.BaseDescription is SecObject) {
                            secObjects.Add((node as ChannelsTreeNodeObject)?.Description as SecObject);
                        }
                        if ((node as ChannelsTreeNode)?.BaseDescription is SecChannel) {
                            secChannels.Add((node as ChannelsTreeNodeChannel)?.Description as SecChannel);
                        }
                    }
                }
            } else {
                var secDescrObject = selectedNode.BaseDescription;
                if (secDescrObject is SecObject) {
                    secObjects.Add(secDescrObject as SecObject);
                }
                if (secDescrObject is SecChannel) {
                    secChannels.Add(secDescrObject as SecChannel);
                }
            }
            var curConfig = ChannelsConfig.ExtractChannelsConfig(secObjects, secChannels);
            // Makes device-archive options depend on IsUseDeviceArchive. If it is false, all four
            // flags become false. If it is true and synchronization is on,
            // IsOnlyRegistratorChannel becomes false; if synchronization is off, it keeps its
            // value.
            foreach (var secChannel in curConfig.SecChannels) {
                secChannel.DeviceArchiveSynchronization = secChannel.DeviceArchiveSynchronization && secChannel.IsUseDeviceArchive;
                secChannel.IsOnlyRegistratorChannel = secChannel.IsOnlyRegistratorChannel && secChannel.IsUseDeviceArchive && !secChannel.DeviceArchiveSynchronization;
                secChannel.SDVideoStabilizationEnabled = secChannel.SDVideoStabilizationEnabled && secChannel.IsUseDeviceArchive;
                secChannel.SDVideoCorrectionEnabled = secChannel.SDVideoCorrectionEnabled && secChannel.IsUseDeviceArchive;
            }
            // The folder chosen in the dialog is remembered in ConfiguratorMain.InitialPath for
            // the next save or load dialog.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = ConfiguratorMain.InitialPath;
            dlg.FileName = "";
            dlg.DefaultExt = ".ChConf";
            dlg.Filter = Localization.Strings.Configurator.ChannelsConfigEditor.ChannelsConfigDialogFilter + "|*.ChConf";
            if (dlg.ShowDialog() == true) {
                ConfiguratorMain.InitialPath = System.IO.Path.GetDirectoryName(dlg.FileName);
                string filePath = dlg.FileName;
                try {
                    // Serializes to memory first and writes the bytes in one call. A failure in
                    // either step is logged and reported in a message box, and no exception leaves
                    // the handler.
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
                        XmlSerializer.Serialize(ms, curConfig);
                        FileHelper.WriteAllBytes(filePath, ms.ToArray());
                    }
                }
                catch (Exception ex) {
                    ExceptionLog.L(this, ex, "Ошибка записи конфигурации в файл.");
                    MessageBox.Show(Localization.Strings.Configurator.ChannelsConfigEditor.ChannelsConfigSaveError, Localization.Strings.Configurator.ChannelsConfigEditor.Error, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// The toolbar button loads into the root after clearing it; the context menu merges into
        /// the object that GetCurParent resolves. Nothing happens if the target's description is
        /// not a SecObject.
        /// </summary>
        private void loadChannelsConfig_Executed(object sender, ExecutedRoutedEventArgs e) {
            if (ShowChangedStreamSettingsWarningIsShould()) {
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
            ChannelsTreeNodeObject selectedNode = null;
            SecObject secObject = null;
            // Если нажали на "Загрузить конфигурацию каналов", то загружаем в корень
            bool isClearNeeded = false;
            if (e.OriginalSource is Button) {
                selectedNode = _channelsTreeBuilder.TopVisibleNode;
                isClearNeeded = true;
            }
            else {
                // Иначе, если сработало по контекстному меню, то в тот, на л.кн. которого мышь
                selectedNode = GetCurParent();
            }
            secObject = selectedNode.Description as SecObject;
            if (secObject == null) return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = ConfiguratorMain.InitialPath;
            dlg.FileName = "";
            dlg.DefaultExt = ".ChConf";
            dlg.Filter = Localization.Strings.Configurator.ChannelsConfigEditor.ChannelsConfigDialogFilter + "|*.ChConf";

            if (dlg.ShowDialog() == true) {
                ConfiguratorMain.InitialPath = System.IO.Path.GetDirectoryName(dlg.FileName);
                string filePath = dlg.FileName;
                try {
                    using (var ms = new System.IO.MemoryStream(FileHelper.ReadAllBytes(filePath))) {
                        var config = XmlSerializer.Deserialize<ChannelsConfig>(ms);
                        // The toolbar Load replaces the contents of the root: children are deleted one by
                        // one until none are left. The loop stops at the first child that is not a
                        // ChannelsTreeNode, so that it cannot spin forever. This deletion happens after
                        // the file is read, so a file that fails to load leaves the root as it was.
                        if (isClearNeeded) {
                            while (selectedNode.Children.Count > 0) {
                                var node = selectedNode.Children[0] as ChannelsTreeNode;
                                if (node == null) break;
                                DelElement(node);
                            }
                        }
                        // The loaded config is merged into the model under the target object
                        // first, and only then are tree nodes built for its root's contents.
                        _chConf.AddChannelsConfig(secObject, config);
                        AddChannelsConfig(config.RootSecObject, selectedNode);
                    }
                }
                catch (Exception ex) {
                    ExceptionLog.L(this, ex, "Ошибка загрузки конфигурации.");
                    MessageBox.Show(Localization.Strings.Configurator.ChannelsConfigEditor.ChannelsConfigLoadError, Localization.Strings.Configurator.ChannelsConfigEditor.Error, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// While the stream warning is pending, the key is marked handled so the tree ignores it.
        /// F2 starts a rename unless modifying is forbidden, and Ctrl with Up or Down runs the move
        /// commands on the tree.
        /// </summary>
        private void chTree_KeyDown(object sender, KeyEventArgs e) {
            if (ShowChangedStreamSettingsWarningIsShould()) {
                e.Handled = true;
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
            if (e.Key == Key.F2) {
                if (IsModifyForbidden(_lastChannelNode)) return;
                SetCurrentItemInEditMode(true);
            }
            if (e.Key == Key.Up) {
                if (Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) {
                    ChannelTreeCommands.MoveUp.Execute(null, TreeChannelsEditor);
                }
            }
            if (e.Key == Key.Down) {
                if (Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftCtrl)) {
                    ChannelTreeCommands.MoveDown.Execute(null, TreeChannelsEditor);
                }
            }

        }

        #endregion

        #region ContextMenu
        /// <summary>
        /// The menu item gets its header from the command's text, which is why the constructor sets
        /// localized texts on the application commands; the item is returned so that callers can
        /// add a gesture hint.
        /// </summary>
        private MenuItem AddItem(ContextMenu target, ICommand command) {
            MenuItem item = new MenuItem();
            item.Command = command;
            target.Items.Add(item);
            return item;
        }

        private void AddSeparator(ContextMenu target) {
            target.Items.Add(new Separator());
        }

        /// <summary>
        /// Builds one shared menu: add, delete, rename, expand and collapse, clipboard, move, save
        /// and load, and open in browser, with separators between groups. Whether each item is
        /// enabled comes from the CanExecute handlers.
        /// </summary>
        private ContextMenu GenerateContextMenu() {
            var contextMenu = new ContextMenu();
            
            // Добавление канала - Добавление объекта
            AddItem(contextMenu, ChannelTreeCommands.AddChannel);
            AddItem(contextMenu, ChannelTreeCommands.AddSecObject);
            AddSeparator(contextMenu);

            // Удаление
            AddItem(contextMenu, ApplicationCommands.Delete);
            AddSeparator(contextMenu);

            // Переименование
            AddItem(contextMenu, ChannelTreeCommands.Rename).InputGestureText = "F2";
            AddSeparator(contextMenu);

            // Раскрыть - Скрыть все
            AddItem(contextMenu, ChannelTreeCommands.ExpandAll);
            AddItem(contextMenu, ChannelTreeCommands.CollapseAll);
            AddSeparator(contextMenu);

            // Cкопировать - вырезать - вставить
            AddItem(contextMenu, ApplicationCommands.Copy);
            AddItem(contextMenu, ApplicationCommands.Cut);
            AddItem(contextMenu, ApplicationCommands.Paste);
            AddSeparator(contextMenu);

            // Вверх - вниз
            AddItem(contextMenu, ChannelTreeCommands.MoveUp).InputGestureText = Localization.Strings.Configurator.ChannelsConfigEditor.MoveUpMenuItemInputGesture;
            AddItem(contextMenu, ChannelTreeCommands.MoveDown).InputGestureText = Localization.Strings.Configurator.ChannelsConfigEditor.MoveDownMenuItemInputGesture;
            AddSeparator(contextMenu);

            // Сохранить выбранное - Загрузить
            AddItem(contextMenu, ChannelTreeCommands.SaveChannelsConfig);
            AddItem(contextMenu, ChannelTreeCommands.LoadChannelsConfig);
            AddSeparator(contextMenu);

            AddItem(contextMenu, ChannelTreeCommands.OpenInBrowser);
            
            return contextMenu;
        }
        #endregion

        /// <summary>
        /// Returns the selected node. Opening the context menu selects the node under the mouse, so
        /// in menu commands this is the item that was right-clicked.
        /// </summary>
        private ChannelsTreeNode _curClickedItem {
            get {
                return TreeChannelsEditor.SelectedItem as ChannelsTreeNode;
            }
        }

        #region Drag&Drop
        // Автоскатроллинг при дрэге под мышь
        private ScrollViewer _mScrollViewer;
        private DragDropEffects _dragEffects;

        /// <summary>
        /// Holding either Ctrl key makes a drag a copy; otherwise it is a move. Drop reads the
        /// result stored by the last DragOver.
        /// </summary>
        private DragDropEffects GetDragDropEffects() {
            DragDropEffects dragDropEffectses = DragDropEffects.None;
            bool shouldCopy = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);

            if (shouldCopy) {
                dragDropEffectses |= DragDropEffects.Copy;
            } else {
                dragDropEffectses |= DragDropEffects.Move;
            }
            return dragDropEffectses;
        }

        /// <summary>
        /// Searches the tree control's visual tree breadth-first and caches the first ScrollViewer
        /// it finds. When none is found, it stays null and the search runs again on the next
        /// access.
        /// </summary>
        private ScrollViewer ScrollViewer {
            get {
                if (_mScrollViewer == null) {
                    var queue = new Queue<DependencyObject>();
                    queue.Enqueue(TreeChannelsEditor);
                    while (queue.Count > 0) {
                        var item = queue.Dequeue();
                        if (item is ScrollViewer) {
                            _mScrollViewer = item as ScrollViewer;
                            break;
                        }
                        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(item); i++) {
                            var child = VisualTreeHelper.GetChild(item, i);
                            if (child is ScrollViewer) {
                                _mScrollViewer = child as ScrollViewer;
                                return _mScrollViewer;
                            }
                            if (VisualTreeHelper.GetChildrenCount(child) > 0)
                                queue.Enqueue(child);
                        }
                    }
                }
                return _mScrollViewer;
            }
        }

        /// <summary>
        /// Scrolls by 3 units when the mouse is within 20 units of the bottom or the top edge; the
        /// bottom is checked first. The offset is clamped to the range from 0 to ScrollableHeight.
        /// For example, with offset 10 and the mouse at Y 5, the new offset is 7.
        /// </summary>
        private void ScrollIfNeeded(System.Windows.Point mouseLocation) {
            if (ScrollViewer == null) return;
            double scrollOffset = 0;
            if (ScrollViewer.ActualHeight - mouseLocation.Y < 20) {
                scrollOffset = 3;
            }
            else if (mouseLocation.Y < 20) {
                scrollOffset = -3;
            }
            if (scrollOffset != 0) {
                scrollOffset += ScrollViewer.VerticalOffset;
                if (scrollOffset < 0) {
                    scrollOffset = 0;
                }
                else if (scrollOffset > ScrollViewer.ScrollableHeight) {
                    scrollOffset = ScrollViewer.ScrollableHeight;
                }
                ScrollViewer.ScrollToVerticalOffset(scrollOffset);
            }
        }

        /// <summary>
        /// Also stores the chosen effect in _dragEffects, because the Drop handler reads that field
        /// rather than the event's effects.
        /// </summary>
        private void chTree_DragOver(object sender, DragEventArgs e) {
            // мигнуть пунктами в разделе "настройка параметров каналов" когда надо было сохранить изменения
            if (ShowChangedStreamSettingsWarningIsShould()) {
                e.Handled = true;
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
            _dragEffects = GetDragDropEffects();
            e.Effects = _dragEffects;

            var mouseLocation = MouseUtilities.GetMousePosition(TreeChannelsEditor.GetItemsSelector());
            ScrollIfNeeded(mouseLocation);
        }

        #endregion

        /// <summary>
        /// Holds the config taken by Copy or Cut, or by a drag, until a paste uses it;
        /// PasteFromBuffer clears it, so each buffered config can be pasted once.
        /// </summary>
        ChannelsConfig _bufferChConfig;

        #region Buffer commands
        /// <summary>
        /// Exactly one of the two arrays is filled, with the node's object or its channel; the
        /// other stays null when passed to ExtractChannelsConfig.
        /// </summary>
        void CopyToBuffer(ChannelsTreeNode sourceNode) {
            SecObject[] copyFromSecObject = null;
            SecChannel[] copyFromSecChannel = null;
            if (sourceNode.BaseDescription is SecObject) {
                copyFromSecObject = new SecObject[] { sourceNode.BaseDescription as SecObject };
            }
            else if (sourceNode.BaseDescription is SecChannel) {
                copyFromSecChannel = new SecChannel[] { sourceNode.BaseDescription as SecChannel };
            }
            _bufferChConfig = ChannelsConfig.ExtractChannelsConfig(copyFromSecObject, copyFromSecChannel);
        }

        private void bufferCopy_Executed(object sender, ExecutedRoutedEventArgs e) {
            if (ShowChangedStreamSettingsWarningIsShould()) {
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
            var node = TreeChannelsEditor.SelectedItem as ChannelsTreeNode;
            if (node == null) return;
            CopyToBuffer(node);
        }

        /// <summary>
        /// Cut is a copy followed by a full delete, so the channels are also removed from the
        /// plans.
        /// </summary>
        private void bufferCut_Executed(object sender, ExecutedRoutedEventArgs e) {
            if (ShowChangedStreamSettingsWarningIsShould()) {
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
            var node = TreeChannelsEditor.SelectedItem as ChannelsTreeNode;
            if (node == null) return;
            CopyToBuffer(node);
            DelElement(node);
        }

        /// <summary>
        /// Merges the buffer into the target object in the model, builds its nodes, notifies about
        /// the change and empties the buffer. The root object may be renamed first to avoid a
        /// clash.
        /// </summary>
        private void PasteFromBuffer(ChannelsTreeNodeObject target) {
            SecObject pesteIntoSecObject = target.BaseDescription as SecObject;
            if (pesteIntoSecObject == null) return;

            ChangeNameOfBufferedRootObjectIfNeeded();

            _chConf.AddChannelsConfig(pesteIntoSecObject, _bufferChConfig);
            AddChannelsConfig(_bufferChConfig.RootSecObject, target);
            _cmnConf.NotifyChannelsConfigChanged(_currentUserGroup);
            _bufferChConfig = null;
        }

        /// <summary>
        /// Does nothing when the buffered root has no child objects, for example when a single
        /// channel was copied.
        /// </summary>
        private void ChangeNameOfBufferedRootObjectIfNeeded() {
            var rootSecObject = _bufferChConfig.RootSecObject;
            if (rootSecObject.ChildObject.Count == 0) return;
            
            // В качестве корневого объекта конфиша каналов выступает нулевой объект - единственный дочерний объект корневого объекта вставленного конфига.
            var sourceRootSecObject = rootSecObject.ChildObject[0] as SecObject;

            // По keyboard shortcuts доступна вставка конфига в корневой объект - присутсвует общий алгоритм вставки. По кнопкам вставить невозможно.

            var targetGuid = _channelsTreeBuilder.TopVisibleNode.Description.Id;

            // Переименование необходимо то для случая когда вставляем конфиг который сами вырезали из корневого объекта. Случай когда прочли из *.chconf*-файла рассматривается не будет. Рассмотрим случай.
            // У нас в корне единственный объект. Вырезаем его. В буфер скописался конфиг с u бъекта в корневом объекте, осталась пустая кореная папка. Выолняет слудующее действие - вставляем в корень.
            // Добавляем объекты из корневого объекта буфера в корень оригинального конфига. В правильной реализации ломать корневую папку не должны, т.е. действия прямо противоположны PasteFromBuffer.
            // Обходим объекты в корневом объекте буфера... и тут мы поняли что объект называется так же как и объект из оригинального конфига корене и добавлять его в корень не сможем. Ломаем логику.
            if (sourceRootSecObject != null && sourceRootSecObject.Id == targetGuid) {
                sourceRootSecObject.Name = _channelConfigNameGenerator.GenerateNameForNewSecurityObject();
            }
        }

        /// <summary>
        /// Needs a buffered config and a selected tree node; the paste target is the object that
        /// GetCurParent resolves from that selection.
        /// </summary>
        private void bufferPaste_Executed(object sender, ExecutedRoutedEventArgs e) {
            if (_bufferChConfig == null) return;
            if (!(TreeChannelsEditor.SelectedItem is ChannelsTreeNode)) return;
            var target = GetCurParent();
            PasteFromBuffer(target);
        }

        private void bufferPaste_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = _bufferChConfig != null;
        }
        #endregion

        /// <summary>
        /// An object node's children list holds its child objects first and then its channels, so a
        /// channel's tree index is turned into a channel index and back. For example, with 2
        /// objects and 3 channels, the channel at tree index 3 is channel 1; MoveChannelUp(1)
        /// succeeds, and the node moves from tree index 3 to 2. The tree changes only if the model
        /// reports success.
        /// </summary>
        private void moveUp_Executed(object sender, ExecutedRoutedEventArgs e) {
            var node = TreeChannelsEditor.SelectedItem as ChannelsTreeNode;
            var parentNode = (node as ChannelsTreeNode)?.Parent as ChannelsTreeNodeObject;
            if (parentNode != null) {
                int index = parentNode.Children.IndexOf(node);
                var secParent = parentNode.BaseDescription as SecObject;
                bool resultOfMoving;
                if (node.BaseDescription is SecChannel) {
                    index -= secParent.childObjects.Count;
                    resultOfMoving = secParent.MoveChannelUp(index);
                    index += secParent.childObjects.Count;
                } else {
                    resultOfMoving = secParent.MoveObjectUp(index);
                }
                if (resultOfMoving) {
                    parentNode.Children.RemoveAt(index);
                    parentNode.Children.Insert(index - 1, node);
                    node.IsSelectedInEditor = true;
                }
            }
        }

        /// <summary>
        /// Mirror of moveUp: the same index conversion for channels, and the node moves one place
        /// toward the end only when the model accepts the move.
        /// </summary>
        private void moveDown_Executed(object sender, ExecutedRoutedEventArgs e) {
            var node = TreeChannelsEditor.SelectedItem as ChannelsTreeNode;
            var parentNode = (node as ChannelsTreeNode)?.Parent as ChannelsTreeNodeObject;
            if (parentNode != null) {
                int index = parentNode.Children.IndexOf(node);
                var secParent = parentNode.BaseDescription as SecObject;
                bool resultOfMoving;
                if (node.BaseDescription is SecChannel) {
                    index -= secParent.childObjects.Count;
                    resultOfMoving = secParent.MoveChannelDown(index);
                    index += secParent.childObjects.Count;
                } else {
                    resultOfMoving = secParent.MoveObjectDown(index);
                }
                if (resultOfMoving) {
                    parentNode.Children.RemoveAt(index);
                    parentNode.Children.Insert(index + 1, node);
                    node.IsSelectedInEditor = true;
                }
            }
        }

        /// <summary>
        /// Expands or collapses only the selected node, not its descendants.
        /// </summary>
        private void SetIsExpandedForClickedItem(bool value) {
            _curClickedItem.IsExpanded = value;
        }

        private void expandAll_Executed(object sender, ExecutedRoutedEventArgs e) {
            SetIsExpandedForClickedItem(true);
        }

        private void expandAll_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Expanding is offered only for security objects.
            e.CanExecute = _curClickedItem != null && _curClickedItem.BaseDescription is SecObject;
        }

        private void collapseAll_Executed(object sender, ExecutedRoutedEventArgs e) {
            SetIsExpandedForClickedItem(false);
        }

        private void rename_Executed(object sender, ExecutedRoutedEventArgs e) {
            SetCurrentItemInEditMode(true);
        }

        /// <summary>
        /// Builds an http URL from the channel's Ip and gives up when it is not a valid absolute
        /// URL with the http scheme. It tries iexplore.exe first and then the shell's default
        /// handler; failures are only logged.
        /// </summary>
        private void openInBrowser_Executed(object sender, ExecutedRoutedEventArgs e) {
            SecChannel channel = _curClickedItem?.BaseDescription as SecChannel;
            if (channel == null) return;
            Uri uri;
            if (!Uri.TryCreate($"http://{channel.Ip}", UriKind.Absolute, out uri) || uri.Scheme != Uri.UriSchemeHttp) return;
            string url = uri.AbsoluteUri;
            try {
                System.Diagnostics.Process.Start("iexplore.exe", url);
            } catch (Exception ex1) {
                ExceptionLog.L(ex1, string.Empty);
                try {
                    System.Diagnostics.Process.Start(url);
                } catch (Exception ex2) {
                    ExceptionLog.L(ex2, string.Empty);
                }
            }
        }

        private void openInBrowser_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = _curClickedItem != null && _curClickedItem.BaseDescription is SecChannel;
        }

        /// <summary>
        /// Releases the drag helper, the tree builder and the channel editor and stops the timer.
        /// Any exception is logged and swallowed, so disposal never throws.
        /// </summary>
        public void Dispose() {
            try {
                if (_dragAndDropHelper != null) _dragAndDropHelper.Dispose();
                _channelsTreeBuilder.Dispose();
                if (_channelEditor != null) _channelEditor.Dispose();
                if (_unlockTime != null) _unlockTime.Stop();
                GC.SuppressFinalize(this);
            } catch (Exception ex) {
                ExceptionLog.L(ex, "dffvmdfkdk");
            }
        }

        /// <summary>
        /// Created in InitChannelsTree from the channels model; it supplies names for new channels
        /// and objects and for renamed pasted roots.
        /// </summary>
        private ChannelConfigNameGenerator _channelConfigNameGenerator;

        /// <summary>
        /// Builds a modal window in code that hosts the camera discovery view in a
        /// SelectActionTemplate. The view gets the add callback, the channels model and the window
        /// itself. Failing to set the owner is ignored, and any other failure is logged.
        /// </summary>
        private void camDiscovery_Executed(object sender, EventArgs e) {
            try {
                if (ShowChangedStreamSettingsWarningIsShould()) {
                    ShowChangedStreamSettingsWarningBeginInvoke();
                    return;
                }
                Window dlg = new Window();
                if (Application.Current != null && Application.Current.MainWindow != null) {
                    dlg.Title = Application.Current.MainWindow.Title;
                }
                dlg.Width = 640;
                dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dlg.SizeToContent = SizeToContent.WidthAndHeight;
                dlg.ResizeMode = ResizeMode.NoResize;
                dlg.ShowInTaskbar = true;

                var dialog = new SelectActionTemplate();
                dialog.Title = Localization.Strings.Configurator.ChannelsConfigEditor.CameraSearchTitle;
                dialog.SubTitle = Localization.Strings.Configurator.ChannelsConfigEditor.CameraSearchSubTitle;
                dialog.TemplateContent = new CamDiscovery.CamDiscoveryViewer(AddChannelsFromDiscovery, _chConf, dlg);
                dlg.Content = dialog;
                try {
                    dlg.Owner = GUIcommon.FindAncestor<Window>(this);
                } catch (Exception) { }
                dlg.ShowDialog();
            } catch (Exception exc) {
                ExceptionLog.L(exc, "Исключение при создании окна автопоиска");
            }
        }

        /// <summary>
        /// For each discovered channel without event handlers, default scenarios are first filled
        /// in on the discovered object itself. The channel is then cloned with its ONVIF settings
        /// kept; the clone has a new Id, its handlers cleared and its own defaults rebuilt, and it
        /// is added to the tree.
        /// </summary>
        private void AddChannelsFromDiscovery(IEnumerable<SecChannel> channels) {
            foreach (var channel in channels) {
                SecChannel copyOfChannel;
                if (channel.EventHandlers.Count == 0) {
                    foreach (var eventDescr in ChannelLibrariesHolder.Singelton.EventDescriptions.Values) {
                        if (!eventDescr.NotUseInScenarios && eventDescr.ActionsByDefault.Any()) {
                            var scenarios = new List<ScenarioAction>();
                            if (eventDescr.ActionsByDefault.Any(x => x is GenerateAlarmAction)) {
                                var scenario = new ScenarioAction() { OwnerChannelId = channel.Id };
                                scenario.ChannelIdList.Add(channel.Id);
                                scenario.UseBroadcast = false;
                                scenario.Action = new GenerateAlarmAction();
                                scenarios.Add(scenario);
                            }
                            if (eventDescr.ActionsByDefault.Any(x => x is EventEnableRecordingByDefault)) {
                                var scenario = new ScenarioAction() { OwnerChannelId = channel.Id };
                                scenario.ChannelIdList.Add(channel.Id);
                                scenario.UseBroadcast = false;
                                scenario.Action = new EnableRecAction(RecordInitiatorTypes.Scenario);
                                scenarios.Add(scenario);
                            }
                            if (eventDescr.ActionsByDefault.Any(x => x is EventAddToDoorphoneLogByDefault)) {
                                var scenario = new ScenarioAction() { OwnerChannelId = channel.Id };
                                scenario.ChannelIdList.Add(channel.Id);
                                scenario.UseBroadcast = false;
                                scenario.Action = new AddToEventsLogAction();
                                scenarios.Add(scenario);
                            }
                            channel.EventHandlers.Add(eventDescr.GUID, scenarios);
                        }
                    }

                }

                copyOfChannel = CloneSecChannel(channel, false);
                // Adding selects the new channel node, so for the next discovered channel
                // GetCurParent returns that channel's parent, and the whole batch lands under the
                // same object.
                AddChannelIntoTree(copyOfChannel, GetCurParent());
            }
        }

        // ReSharper disable once RedundantAssignment : contextMenuEventArgs - method signature
        private void ContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e) {
            if (ShowChangedStreamSettingsWarningIsShould()) {
                e.Handled = true;
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
            var srcElem = e.OriginalSource as UIElement;
            var parent = AncestorHelper.FindVisualParent<TreeListViewItem>(srcElem);
            var node = parent?.DataContext as ChannelsTreeNode;
            _channelsTreeBuilder.SetSelectedNode(node, false);
            _isContextMenuOpen = true;
        }

        // ReSharper disable once RedundantAssignment : contextMenuEventArgs - method signature
        private void ContextMenu_ContextMenuClosing(object sender, ContextMenuEventArgs contextMenuEventArgs) {
            _isContextMenuOpen = false;
        }

        /// <summary>
        /// Focusing the tree while the stream warning is pending only triggers the flash.
        /// </summary>
        private void chTree_GotFocus(object sender, RoutedEventArgs e) {
            if (ShowChangedStreamSettingsWarningIsShould()) {
                e.Handled = true;
                ShowChangedStreamSettingsWarningBeginInvoke();
                return;
            }
        }

        /// <summary>
        /// With no channels in the configuration, the parent editor shows a help panel whose
        /// add-camera button calls AddChannelFromHelp.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            if (_cmnConf.ChannelsConfig.SecChannels.Any()) return;
            var commonConfigEditor = GUISDK.Helpers.AncestorHelper.FindAncestor<CommonConfigEditor>(this);
            commonConfigEditor?.ShowConfiguratorHelp(
                Localization.Strings.Configurator.CommonConfigEditor.ConfiguratorHelpHeaderNoCameras,
                Localization.Strings.Configurator.CommonConfigEditor.ConfiguratorHelpTextNoCameras,
                Localization.Strings.Configurator.CommonConfigEditor.ConfiguratorHelpButtonTextAddCamera,
                AddChannelFromHelp);
        }

        #region DAD
        UserControl IDragAndDropable.DragAndDropableUserControl { get { return this; } }

        /// <summary>
        /// Starts a drag only from a tree item that is not the root; a press on an expander is
        /// treated as expand or collapse and returns null.
        /// </summary>
        public DragAndDropableItem GetItemByMouseButtonDown(object sender, MouseButtonEventArgs e) {
            var fe = (FrameworkElement)sender;
            var clickedElem = fe.InputHitTest(e.GetPosition(fe)) as FrameworkElement;
            var ne = clickedElem != null ? AncestorHelper.FindAncestor<NodeExpander>(clickedElem) : null;
            if (ne != null) {
                // Скорее всего, пользователь не собиралась переносить элемент. Он хочет его расскрыть/закрыть
                return null;
            }
            var tli = (clickedElem != null ? AncestorHelper.FindAncestor<TreeListViewItem>(clickedElem) : null);
            var node = tli?.Node as ChannelsTreeNode;
            if (node == null) return null;

            // We shouldn't drag the root
            if (node == _channelsTreeBuilder.TopVisibleNode)
                return null;

            return GenerateDraganddropItemWithDataContext(node);
        }

        /// <summary>
        /// The drag item carries the node's description Id, and its TextBlock carries the node as
        /// DataContext, which is how the Drop handler gets the source node back.
        /// </summary>
        private DragAndDropableItem GenerateDraganddropItemWithDataContext(ChannelsTreeNode dataContext) {
            // Create the content to display on the drag adorner
            // It makes sense here since the content is the same as the originating UIElement.
            // Typically you will want to provide something that is representative of the data
            if (dataContext == null)
                return null;

            return new DragAndDropableItem {
                Id = dataContext.BaseDescription.Id,
                Content = new TextBlock() { Text = dataContext.BaseDescription.Id.ToString(), DataContext = dataContext }
            };
        }

        /// <summary>
        /// Walks up from the target through its parents; true when the source is the target itself
        /// or one of its ancestors.
        /// </summary>
        private bool IsNodeParentFor(TreeViewModel sourceNode, TreeViewModel targetNode) {
            for (TreeViewModel node = targetNode; node != null; node = node.Parent) {
                if (node == sourceNode)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the drop target object, rejects drops onto the source itself or into its own
        /// subtree, and then copies through the buffer. Unless the last DragOver chose Copy, the
        /// source is deleted first with the transfer flag, so plans keep its cameras, and then
        /// pasted into the target.
        /// </summary>
        private void MainTreeViewOnDrop(object sender, DragEventArgs e) {
            if (_isContextMenuOpen) return;

            // Удаляем подсказки потому, что они привязаны к пропадающему во время драгээфектов контролу
            _channelEditor?.ClearTips();

            var fe = (FrameworkElement)e.OriginalSource;
            var clickedElem = fe.InputHitTest(e.GetPosition(fe)) as FrameworkElement;
            var node = (clickedElem != null ? AncestorHelper.FindAncestor<TreeListViewItem>(clickedElem)?.Node : null) as ChannelsTreeNode;

            // A drop onto a channel goes to that channel's parent object.
            if (!(node is ChannelsTreeNodeObject))
                node = node?.Parent as ChannelsTreeNodeObject;

            if (node == null) {
                return;
            }
            var sourceNode = ((e.Data.GetData(typeof(DragAndDropableItem)) as DragAndDropableItem)?.Content.DataContext as ChannelsTreeNode);
            if (sourceNode == null || sourceNode == node || IsNodeParentFor(sourceNode, node)) {
                // запрещаем сбрасывать тому в себя или родителю
                return;
            }

            CopyToBuffer(sourceNode);
            if (_dragEffects != DragDropEffects.Copy)
                DelElement(sourceNode, true);

            PasteFromBuffer(node as ChannelsTreeNodeObject);
        }
        #endregion

        /// <summary>
        /// Adding is blocked only when the group explicitly lacks the add right.
        /// </summary>
        private void addChannel_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = !IsAddForbidden();
        }
    }
}
