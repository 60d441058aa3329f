/*
 * Edits the hierarchy of floor plans kept in the shared CommonConfig.Plans list, where index 0 is
 * the root plan and its Id is Guid.Empty when this editor creates it. The tree builder raises
 * events for selection, renaming and context-menu actions. Switching plans saves the shown plan
 * through SavePlan and then shows the new one through LoadPlan, which hands drawing to
 * PlansImageEditor. Two fields are kept in step: _currentPlanNumber, an index into Plans, and
 * _curPlanIdInTreeNew, the selected plan's Id. Initialize must run before any other member. Drag
 * and drop places cameras on the canvas and moves plans between parents in the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using Microsoft.Win32;
using Action = System.Action;
using ChannelsConfigEditorStrings = Localization.Strings.Configurator.ChannelsConfigEditor;
using CommonStrings = Localization.Strings.Common;
using DataFormats = System.Windows.DataFormats;
using DragEventArgs = System.Windows.DragEventArgs;
using MessageBox = GUISDK.Controls.McMessageBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using PlansEditorStrings = Localization.Strings.Configurator.PlansEditor;
using UserControl = System.Windows.Controls.UserControl;

namespace Configurator.TabPlans
{
    public partial class PlansEditor
    {
        /// <summary>
        /// Set in Initialize. Every method indexes into its Plans list, and index 0 is treated as
        /// the root "all plans" view.
        /// </summary>
        private CommonConfig _commonConfig;
        /// <summary>
        /// Cached from _commonConfig in Initialize. SecObjHierarchy_Click takes the root security
        /// object from here.
        /// </summary>
        private ChannelsConfig _chConf;

        /// <summary>
        /// True while the tree is rebuilt or a branch is deleted, so that
        /// PlansTreeSelectedItemChanged ignores the selection events those changes raise.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Set when a plan drag starts in the tree and cleared on the next left button down or
        /// drop. MouseMove starts no second drag while it is set, and DropList_Drop acts only when
        /// it is set.
        /// </summary>
        private bool _dragPlan;
        /// <summary>
        /// Index into _commonConfig.Plans of the shown plan. Zero means the root view, for which
        /// SavePlan and SavePlanToDisk do nothing.
        /// </summary>
        private int _currentPlanNumber;
        /// <summary>
        /// Window-relative point of the last left button down in the tree. MouseMove measures the
        /// drag distance from it.
        /// </summary>
        private Point _startPoint;
        /// <summary>
        /// Id of the plan selected in the tree. New plans become its children, DeleteElement
        /// removes it, and SavePlan writes only when it matches the plan at _currentPlanNumber.
        /// </summary>
        private Guid _curPlanIdInTreeNew;
        private ConfiguratorServerInfo _connectedServerInfo;
        /// <summary>
        /// Passed by ref to PlansImageEditor.LoadPlan, which may change it. AddPlan and the
        /// hierarchy generation set it, and NotifyConfigApplying clears it.
        /// </summary>
        private bool _isNewPlan;
        private readonly PlansTreeBuilder _plansTreeBuilder;
        private IDecodedVideoProviderCreator _decodedVideoProviderCreator;
        private IUserInteractiveService _userInteractiveService;

        public PlansEditor()
        {
            InitializeComponent();

            // The tree builder works on the Tree control. Its three events are the only way tree
            // actions reach this editor.
            _plansTreeBuilder = new PlansTreeBuilder(Tree);
            _plansTreeBuilder.NameChanged += OnNameChanged;
            _plansTreeBuilder.PlanInTreeSelected += PlansTreeSelectedItemChanged;
            _plansTreeBuilder.ContextMenuActionExecuted += OnContextMenuActionExecuted;

            _loading = false;

            // Ctrl+N runs AddPlan through this command while the key binding sits on this
            // control's InputBindings.
            AddNewPlanCommand = new RelayCommand(AddPlan);
            var newAddKeyBinding = new KeyBinding(AddNewPlanCommand, Key.N, ModifierKeys.Control);
            InputBindings.Add(newAddKeyBinding);
        }

        public RelayCommand AddNewPlanCommand { get; }

        /// <summary>
        /// Reacts only to channel data stored under the "chDef" format, and highlights the
        /// ChannelGridPanel under the pointer as a drop target.
        /// </summary>
        private void chGrid_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("chDef"))
                return;

            var panel = AncestorHelper.FindAncestor<ChannelGridPanel>((DependencyObject)e.OriginalSource);
            if (panel == null)
                return;

            panel.IsSelected = true;
            e.Handled = true;
        }

        private void chGrid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            var currentPos = e.GetPosition(null);

            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            // The position is taken relative to the window. The drag starts once either coordinate
            // is larger than the system minimum drag distance for its axis.
            if (Math.Abs(currentPos.X) <= SystemParameters.MinimumHorizontalDragDistance && Math.Abs(currentPos.Y) <= SystemParameters.MinimumVerticalDragDistance)
                return;

            var panel = AncestorHelper.FindAncestor<ChannelGridPanel>((DependencyObject)e.OriginalSource);
            if (panel?.Channel == null)
                return;

            // The image editor is told that a camera drag is in progress. DoDragDrop then blocks
            // until the drop ends.
            PlansImageEditor.CameraDrag = true;
            var dragData = new DataObject("chDef", panel);
            DragDrop.DoDragDrop(panel, dragData, DragDropEffects.Move);
        }

        /// <summary>
        /// Accepts only "chDef" data that is a ChannelTreeViewModel whose Description is a
        /// SecChannel. The drop point is measured in DrawingCanvas coordinates, and the plan is
        /// PlansImageEditor.CurrentPlanNum.
        /// </summary>
        private void chGrid_Drop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("chDef"))
                return;

            var treeViewModel = e.Data.GetData("chDef") as ChannelTreeViewModel;
            if (!(treeViewModel?.Description is SecChannel secChannel))
                return;

            Guid channelId = secChannel.Id;

            double x = e.GetPosition(PlansImageEditor.DrawingCanvas).X;
            double y = e.GetPosition(PlansImageEditor.DrawingCanvas).Y;
            int planNum = PlansImageEditor.CurrentPlanNum;
            var plansCamera = _commonConfig.Plans[planNum].GetCameraById(channelId);
            // A camera that is not yet on this plan is drawn at the drop point. A camera already
            // on the plan is moved only after the user answers Yes.
            if (plansCamera == null)
            {
                PlansImageEditor.DrawCamera(x, y, channelId, 0, false, false);
            }
            else if (MessageBox.Show(this, PlansEditorStrings.CameraAlreadyOnThePlan, CommonStrings.DialogTitle, GUISDK.Controls.McMessageBoxButton.YesNo, MessageBoxType.Question) == MessageBoxResult.Yes)
            {
                // The icons are collected first and removed afterwards, so the canvas Children
                // collection is not changed while it is being enumerated.
                var toDeleteViews = new List<UIElement>();
                foreach (CameraContentControl cameraIcon in PlansImageEditor.DrawingCanvas.Children.OfType<CameraContentControl>())
                    if (cameraIcon.PlanElementId == plansCamera.id)
                        toDeleteViews.Add(cameraIcon);

                foreach (UIElement toDeleteView in toDeleteViews)
                    PlansImageEditor.DrawingCanvas.Children.Remove(toDeleteView);

                // The old camera is removed by channel id before it is redrawn at the new point.
                // The redraw passes true as its first flag, where a new camera passes false.
                PlansImageEditor.RemoveCamera(plansCamera.channel_id);

                PlansImageEditor.DrawCamera(x, y, channelId, 0, true, false);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Stores the dependencies and returns early, leaving no tree built, when the channels
        /// configuration or its root security object is missing. It makes sure a root plan exists
        /// and builds the tree. It then shows the first non-root plan if there is one, or else
        /// stays on the root. Example: Plans [root, A] loads A with the coordinate-link button
        /// disabled, while [root, A, B] enables it, because Count &gt; 2.
        /// </summary>
        internal void Initialize(ConfiguratorServerInfo connectedServerInfo,
                               CommonConfig config,
                               User authorizedUser,
                               IDecodedVideoProviderCreator decodedVideoProviderCreator,
                               IChannelsConfigReader channelsConfigReader,
                               IRtChannelsProvider rtChannelsProvider, IPluginClientToolSet pluginClientTool,
                               IUserInteractiveService userInteractiveService, ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            _decodedVideoProviderCreator = decodedVideoProviderCreator;
            _commonConfig = config;
            _userInteractiveService = userInteractiveService;
            _chConf = _commonConfig.ChannelsConfig;
            _connectedServerInfo = connectedServerInfo;

            if (_commonConfig == null || _commonConfig.ChannelsConfig == null || _commonConfig.ChannelsConfig.RootSecObject == null)
                return;

            if (_commonConfig.Plans == null || _commonConfig.Plans.Count == 0)
            {
                // An empty or missing list gets one localized root plan, so index 0 always exists
                // from here on.
                _commonConfig.Plans = new List<Plan>();
                PlansConfigProcessor.AddPlan(PlansEditorStrings.RootPlan, _commonConfig);
                // Guid.Empty marks the root elsewhere: DeleteElement, the context menu and tree
                // selection all test for it.
                _commonConfig.Plans[0].Id = Guid.Empty;
            }

            _plansTreeBuilder.CurrentConfig = _commonConfig;

            PlansImageEditor.Initialize(authorizedUser, _commonConfig, this, _decodedVideoProviderCreator, channelsConfigReader, rtChannelsProvider, pluginClientTool, userInteractiveService, timeZoneSettingsProvider);

            PlansTree_Build_New();

            if (_commonConfig.Plans.Count > 1)
            {
                _currentPlanNumber = 1;
                PlansImageEditor.CurrentPlanNum = _currentPlanNumber;
                LoadPlan(PlansImageEditor.CurrentPlanNum);
                PlansImageEditor.AddCoordLinkButton.IsEnabled = _commonConfig.Plans.Count > 2;
            }
            else
            {
                _currentPlanNumber = 0;
            }

            SetCurrentPlanIdInTree();
        }

        /// <summary>
        /// Grants a channel only when the user's group is forbidden neither live view nor archive
        /// in the bindings for that channel id.
        /// </summary>
        public bool IsAllowedThisChannel(SecChannel secChannel, User curUser)
        {
            var archiveAccess = _commonConfig.ChannelsBindings;
            UserGroup group = curUser.Group;
            return !archiveAccess[secChannel.Id].IsRealTimeForbidden(group) && !archiveAccess[secChannel.Id].IsArchiveForbidden(group);
        }

        /// <summary>
        /// Saves the shown plan first, then appends a plan named with the localized new-plan text
        /// plus the current count. Example: root plus two plans gives plansCount 3 and the suffix "
        /// 3". The new plan becomes a child of the selected plan.
        /// </summary>
        private void AddPlan(object o)
        {
            _isNewPlan = true;

            int plansCount = _commonConfig.Plans.Count;
            if (plansCount > 1)
                SavePlan();

            string planName = PlansEditorStrings.NewPlan;
            if (plansCount > 0)
                planName = $"{planName} {plansCount}";

            PlansConfigProcessor.AddPlan(planName, _commonConfig);
            PlansImageEditor.AddCoordLinkButton.IsEnabled = _commonConfig.Plans.Count > 2;

            // The shown code relies on PlansConfigProcessor.AddPlan appending the new plan at the
            // end of the list.
            Plan newPlan = _commonConfig.Plans.Last();
            newPlan.Parent = _curPlanIdInTreeNew;
            PlansCommonProcessor.GetPlanById(_curPlanIdInTreeNew, _commonConfig.Plans).Children.Add(newPlan.Id);

            _plansTreeBuilder.AddPlanToTree(newPlan);

            // The selection id moves to the new plan before LoadPlan. This keeps SavePlan's id
            // check true for the plan now shown. The modal size window opens last.
            _curPlanIdInTreeNew = newPlan.Id;
            LoadPlan(_commonConfig.Plans.Count - 1);
            new Plans.PlansSizeWindow(PlansImageEditor, this, newPlan.Id).ShowDialog();
        }

        /// <summary>
        /// Deletes the selected plan and its whole subtree. LoadMode stays true throughout so that
        /// PlansTreeSelectedItemChanged ignores the tree changes, and every exit resets it.
        /// </summary>
        private void DeleteElement()
        {
            PlansImageEditor.LoadMode = true;
            MessageBoxResult picResult = MessageBoxResult.Yes;

            Guid idDel = _curPlanIdInTreeNew;

            bool deleteElement = true;
            // The root, found either by index 0 or by the empty Id, is never deleted.
            if (_currentPlanNumber == 0 | idDel == Guid.Empty)
            {
                PlansImageEditor.LoadMode = false;
                return;
            }

            // A plan with children asks through a message box. A leaf plan asks through the user
            // interaction service. Either "no" aborts.
            if (_commonConfig.Plans[_currentPlanNumber].Children.Count > 0)
            {
                picResult = MessageBox.Show(this, PlansEditorStrings.QuestDeletePlans, PlansEditorStrings.DeletingPlans,
                    McMessageBoxButton.YesNo, MessageBoxType.Question);
            }
            else
            {
                string elementDeleteConfirmDialog = ChannelsConfigEditorStrings.ElementDeleteConfirmDialog;
                string elementDeleteConfirmDialogTitle = ChannelsConfigEditorStrings.ElementDeleteConfirmDialogTitle;
                deleteElement = _userInteractiveService.GetUserConfirmation(elementDeleteConfirmDialog, elementDeleteConfirmDialogTitle);
            }

            if (picResult == MessageBoxResult.No || !deleteElement)
            {
                PlansImageEditor.LoadMode = false;
                return;
            }

            // The plan is detached from its parent's Children before the branch is cleared, so
            // that no parent keeps an Id of a removed plan.
            Plan currentObjInTree = PlansCommonProcessor.GetPlanById(idDel, _commonConfig.Plans);
            int indexCurParent = PlansCommonProcessor.GetPlansIndexById(currentObjInTree.Parent, _commonConfig.Plans);
            _commonConfig.Plans[indexCurParent].Children.Remove(idDel);

            _loading = true;

            ClearBranch_New(_curPlanIdInTreeNew);

            _loading = false;

            _plansTreeBuilder.DeletePlanFromTree(currentObjInTree);

            // With only the root left, the canvas is reset and the root view is shown. Otherwise
            // index 1 is loaded, which is the first remaining plan and not necessarily the deleted
            // plan's parent.
            if (_commonConfig.Plans.Count < 2)
            {
                PlansImageEditor.ResetCanvas();

                _currentPlanNumber = 0;
                SetCurrentPlanIdInTree();
            }
            else
            {
                _currentPlanNumber = 1;
                SetCurrentPlanIdInTree();
                PlansImageEditor.CurrentPlanNum = _currentPlanNumber;
                LoadPlan(_currentPlanNumber);

                if (_commonConfig.Plans.Count < 3)
                    PlansImageEditor.AddCoordLinkButton.IsEnabled = false;
            }

            PlansImageEditor.LoadMode = false;
        }

        public void NotifyConfigApplying()
        {
            // The next LoadPlan no longer treats the plan as new.
            _isNewPlan = false;
        }

        /// <summary>
        /// Does nothing on the root or when only the root exists. Close and CancelSecondCoordLink
        /// run even when the id check below skips the write. The write stores the editor's image,
        /// height, width and the tree node's name into the plan.
        /// </summary>
        public void SavePlan()
        {
            if (_commonConfig.Plans.Count <= 1 || _currentPlanNumber == 0)
                return;

            PlansImageEditor.Close();
            PlansImageEditor.CancelSecondCoordLink();
            string planName = _plansTreeBuilder.FindNodeNameByPlanId(_curPlanIdInTreeNew);
            Plan curPlan = _commonConfig.Plans[_currentPlanNumber];

            // Skips the save when the index and the tree selection point at different plans.
            if (curPlan.Id != _curPlanIdInTreeNew)
                return;

            if (_currentPlanNumber != 0 && planName != null)
                PlansConfigProcessor.SavePlan(curPlan, PlansImageEditor.CurrentPlanImage, Convert.ToDouble(PlansImageEditor.PlanHeight), Convert.ToDouble(PlansImageEditor.PlanWidth), planName);
        }

        /// <summary>
        /// Makes planIndex current and loads the plan into the image editor with the URLs of the
        /// connected server for its protocol. It then draws sensors and relays. Any sensor or relay
        /// whose channel no longer exists is removed from the plan, which changes the
        /// configuration. Finally LoadMode is cleared and, unless the same plan is being reloaded,
        /// the plan is selected in the tree.
        /// </summary>
        public void LoadPlan(int planIndex, bool reloadingSamePlan = false, bool undoOrRedo = false)
        {
            _currentPlanNumber = planIndex;
            Plan curPlan = _commonConfig.Plans[planIndex];
            ServerUrls serverUrls = _commonConfig.Servers.FirstOrDefault(srv => srv.Id == _connectedServerInfo.ServerId).GetServerUrls(_connectedServerInfo.Credentials.NetworkProtocol);
            PlansImageEditor.LoadPlan(curPlan, _connectedServerInfo.Credentials, serverUrls, ref _isNewPlan, reloadingSamePlan, undoOrRedo);

            PlanNameTb.Text = curPlan.Name;

            var sensorsToBeDeleted = new List<PlansCameraSensor>();
            foreach (PlansCameraSensor sensor in curPlan.Sensors)
            {
                if (_commonConfig.ChannelsConfig.GetChannel(sensor.ChannelId) == null)
                    sensorsToBeDeleted.Add(sensor);
                else
                    PlansImageEditor.DrawSensor(sensor);
            }
            // Stale entries are removed only after the loop, so the collection is not changed
            // while the foreach walks it.
            foreach (PlansCameraSensor sensor in sensorsToBeDeleted)
                curPlan.Sensors.Remove(sensor);

            var relaysToBeDeleted = new List<PlansCameraRelay>();
            foreach (PlansCameraRelay relay in curPlan.Relays)
            {
                if (_commonConfig.ChannelsConfig.GetChannel(relay.ChannelId) == null)
                    relaysToBeDeleted.Add(relay);
                else
                    PlansImageEditor.DrawRelay(relay);
            }
            foreach (PlansCameraRelay relay in relaysToBeDeleted)
                curPlan.Relays.Remove(relay);

            PlansImageEditor.LoadMode = false;

            if (!reloadingSamePlan)
                SelectTreeItemByPlansId_New(curPlan.Id);
        }

        private void SelectTreeItemByPlansId_New(Guid planId)
        {
            _plansTreeBuilder.SelectPlanInTree(planId);
        }

        /// <summary>
        /// Empties the plan's cameras, relays, sensors and coordinate links, and sets its image to
        /// an empty byte array. The plan itself stays in the list.
        /// </summary>
        public void ClearPlan_New(Guid id)
        {
            int planIndex = PlansCommonProcessor.GetPlansIndexById(id, _commonConfig.Plans);
            Plan curPlan = _commonConfig.Plans[planIndex];
            curPlan.cameras.Clear();
            curPlan.Relays.Clear();
            curPlan.Sensors.Clear();

            // Each link is mirrored on its target plan under id2. That mirror is deleted so no
            // other plan keeps a link to this one. Targets that are not found (-1) are skipped.
            for (int i = 0; i < curPlan.CoordLinksCount; i++)
            {
                int numLink = PlansCommonProcessor.GetPlansIndexById(curPlan.coord_links[i].target_plan, _commonConfig.Plans);
                if (numLink != -1)
                    _commonConfig.Plans[numLink].DeleteCoordLink(curPlan.coord_links[i].id2);
            }
            curPlan.coord_links.Clear();

            PlansConfigProcessor.ImageArrays[curPlan.ImageId] = new byte[0];
        }

        /// <summary>
        /// Clears and removes the plan depth-first, descendants before the plan itself.
        /// </summary>
        private void ClearBranch_New(Guid id)
        {
            int planIndex = PlansCommonProcessor.GetPlansIndexById(id, _commonConfig.Plans);

            if (planIndex != -1)
            {
                foreach (Guid oid in _commonConfig.Plans[planIndex].Children)
                {
                    ClearBranch_New(oid);
                }
            }

            ClearPlan_New(id);
            // The index is looked up again because removing descendants during the recursion may
            // have shifted this plan's position in the list.
            _commonConfig.Plans.RemoveAt(PlansCommonProcessor.GetPlansIndexById(id, _commonConfig.Plans));
        }

        public void PlansTree_Build_New()
        {
            // _loading hides the selection events raised while the tree is rebuilt.
            _loading = true;
            _plansTreeBuilder.RebuildPlansTree(_commonConfig.Plans);
            _loading = false;
        }

        /// <summary>
        /// Applies the new name to the plan at _currentPlanNumber, not to a plan looked up from the
        /// renamed node.
        /// </summary>
        private void OnNameChanged(TreeViewModel treeViewModel)
        {
            PlanNameTb.Text = treeViewModel.Name;
            _commonConfig.Plans[_currentPlanNumber].Name = treeViewModel.Name;
        }

        private void PlansTreeSelectedItemChanged(Guid selectedPlanId)
        {
            // Ignores selections raised by rebuilding, deleting or loading.
            if (_loading || PlansImageEditor.LoadMode)
                return;

            // The outgoing plan is saved only once the canvas has a laid-out, nonzero size.
            if (PlansImageEditor.DrawingCanvas.ActualHeight > 0 &&
                PlansImageEditor.DrawingCanvas.ActualWidth > 0 &&
                _currentPlanNumber != -1 &&
                _commonConfig.Plans.Count > 0)
                SavePlan();

            // A real plan is loaded. The root (Guid.Empty) only has its index set, leaving the
            // canvas untouched while SetCurrentPlanIdInTree switches to the all-plans tab.
            if (!selectedPlanId.Equals(Guid.Empty))
            {
                _currentPlanNumber = PlansCommonProcessor.GetPlansIndexById(selectedPlanId, _commonConfig.Plans);
                PlansImageEditor.CurrentPlanNum = _currentPlanNumber;
                LoadPlan(_currentPlanNumber);
            }
            else
            {
                _currentPlanNumber = PlansCommonProcessor.GetPlansIndexById(selectedPlanId, _commonConfig.Plans);
                PlansImageEditor.CurrentPlanNum = _currentPlanNumber;
            }

            SetCurrentPlanIdInTree();
        }

        /// <summary>
        /// Copies the Id at _currentPlanNumber into _curPlanIdInTreeNew and selects it in the tree.
        /// Index 0 shows the all-plans tab with the root name, and any other index shows the
        /// single-plan tab. The placeholder shows only while the root is the sole plan.
        /// </summary>
        private void SetCurrentPlanIdInTree()
        {
            _curPlanIdInTreeNew = _commonConfig.Plans[_currentPlanNumber].Id;

            if (_currentPlanNumber == 0)
            {
                AllPlansTabItem.Visibility = Visibility.Visible;
                PlanTabItem.Visibility = Visibility.Collapsed;

                TabControlEx.SelectedIndex = 0;

                PlanNameTb.Text = PlansEditorStrings.RootPlan;
            }
            else
            {
                AllPlansTabItem.Visibility = Visibility.Collapsed;
                PlanTabItem.Visibility = Visibility.Visible;

                TabControlEx.SelectedIndex = 1;
            }

            _plansTreeBuilder.SelectPlanInTree(_curPlanIdInTreeNew);

            PlaceHolder.Visibility = _commonConfig.Plans.Count > 1 ? Visibility.Collapsed : Visibility.Visible;
        }

        private void plansTree2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each new press clears the drag flag, so a fresh plan drag can begin.
            _dragPlan = false;
            _startPoint = e.GetPosition(null);
        }

        private void plansTree2_MouseMove(object sender, MouseEventArgs e)
        {
            Point position = e.GetPosition(null);
            var diff = _startPoint - position;

            //Проверяем точку старта и точку перехода мышки
            bool minDisanceExceeded = Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance;
            if (e.LeftButton != MouseButtonState.Pressed || !minDisanceExceeded)
                return;

            // The plan's Id travels as a string and is read back by DropList_Drop.
            var treeViewItem = FindAnchestor<TreeListViewItem>((DependencyObject)e.OriginalSource);
            if (treeViewItem == null || _dragPlan)
                return;

            var treeViewModel = treeViewItem.DataContext as ItemWithEditableNameTreeViewModel;
            var modelContent = treeViewModel?.ModelContent as PlansTreeViewModelContent;
            // The flag is set before the checks below. A gesture on a node in edit mode therefore
            // starts no drag and no further one until the next button down.
            _dragPlan = true;

            try
            {
                if (modelContent != null && !treeViewModel.IsInEditMode)
                    DragDrop.DoDragDrop(treeViewItem, modelContent.PlanId.ToString(), DragDropEffects.Move);
            }
            catch (COMException comException)
            {
                // A COM failure during the drag is logged as information, and the drag is dropped.
                comException.LogErrorAsInformation("Error while dragging the plans in the tree");
                return;
            }
        }

        /// <summary>
        /// Walks up the visual tree from current and returns the first T, or null at the top. Each
        /// element must be a Visual or Visual3D, as VisualTreeHelper.GetParent throws otherwise.
        /// </summary>
        private T FindAnchestor<T>(DependencyObject current)
            where T : DependencyObject
        {
            do
            {
                if (current is T t)
                {
                    return t;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);

            return null;
        }

        /// <summary>
        /// Handles only a plan drag started in this tree, carrying string data with a Move effect,
        /// and dropped on a plan node. It moves the dragged plan under the target plan.
        /// </summary>
        private void DropList_Drop(object sender, DragEventArgs e)
        {
            if (!_dragPlan)
                return;

            _dragPlan = false;

            var item = FindAnchestor<TreeListViewItem>((DependencyObject)e.OriginalSource);
            if (item == null)
                return;

            var itemTreeViewModel = item.DataContext as ItemWithEditableNameTreeViewModel;
            var modelContent = itemTreeViewModel?.ModelContent as PlansTreeViewModelContent;
            if (modelContent == null)
                return;

            if (!e.Data.GetDataPresent(DataFormats.StringFormat) || e.Effects != DragDropEffects.Move)
                return;

            var str = (string)e.Data.GetData(DataFormats.StringFormat);
            if (str == null)
                return;

            Guid stringGuid = Guid.Parse(str);

            int chPlansNumInConfig = PlansCommonProcessor.GetPlansIndexById(stringGuid, _commonConfig.Plans); //Plan that we are dragging
            int curPlansNumInConfig = PlansCommonProcessor.GetPlansIndexById(modelContent.PlanId, _commonConfig.Plans); //Plan that we're dragging to
            int curParPlansNumInConfig = PlansCommonProcessor.GetPlansIndexById(_commonConfig.Plans[chPlansNumInConfig].Parent, _commonConfig.Plans); //Plan that we're dragging from

            //Plan that we're dragging from
            Plan curParPlan = _commonConfig.Plans[curParPlansNumInConfig];

            //Plan that we're dragging into
            Plan curPlan = _commonConfig.Plans[curPlansNumInConfig];

            //Plan that we're dragging
            Plan chPlan = _commonConfig.Plans[chPlansNumInConfig];

            // No move happens if the dragged plan is not in its recorded parent's Children, is
            // already a child of the target, or is dropped on itself.
            if (!curParPlan.Children.Contains(stringGuid))
                return;
            if (curPlan.Children.Contains(stringGuid))
                return;
            if (curPlan.Id == stringGuid)
                return;

            _plansTreeBuilder.DeletePlanFromTree(chPlan);
            curParPlan.Children.Remove(stringGuid); //Delete from Children of drag parent

            curPlan.Children.Add(stringGuid); //Add to Children of drop parent
            chPlan.Parent = curPlan.Id; //Set new parent

            // When the target lies under the dragged plan, the move would create a loop, so the
            // target is lifted to the dragged plan's former parent. Example: root→A→B with A
            // dropped on B: A goes under B, A contains B, so B leaves A and joins root, giving
            // root→B→A.
            if (ContainsPlan(chPlan, curPlan))
            {
                _plansTreeBuilder.DeletePlanFromTree(curPlan);
                int curPlanDropParPlansNumInConfig = PlansCommonProcessor.GetPlansIndexById(curPlan.Parent, _commonConfig.Plans);
                _commonConfig.Plans[curPlanDropParPlansNumInConfig].Children.Remove(curPlan.Id); //Delete from Children of plan with changed parent

                curParPlan.Children.Add(curPlan.Id); //Add to Children of drag parent
                curPlan.Parent = curParPlan.Id; //Set new parent

                _plansTreeBuilder.AddPlanToTree(curPlan);
                return;
            }
            _plansTreeBuilder.AddPlanToTree(chPlan);
        }

        /// <summary>
        /// Tells whether childPlan is anywhere below parentPlan, searching the Children Ids
        /// recursively, depth-first.
        /// </summary>
        private bool ContainsPlan(Plan parentPlan, Plan childPlan)
        {
            if (parentPlan.Children.Contains(childPlan.Id))
                return true;

            foreach (Guid oid in parentPlan.Children)
            {
                int pid = PlansCommonProcessor.GetPlansIndexById(oid, _commonConfig.Plans);
                Plan plan = _commonConfig.Plans[pid];

                if (ContainsPlan(plan, childPlan))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing without security objects. Otherwise it saves the shown plan, appends plans
        /// built from the security object hierarchy, and then loads and saves every plan as new so
        /// each one gets its image. The last plan stays loaded, and the root is skipped by
        /// SavePlan.
        /// </summary>
        private void SecObjHierarchy_Click(object sender, RoutedEventArgs e)
        {
            if (_commonConfig.ChannelsConfig.SecObjectsCount == 0)
                return;

            if (_commonConfig.Plans.Count > 0)
                SavePlan();

            BuildHierarchyOnSecObj(_chConf.RootSecObject);

            PlansImageEditor.AddCoordLinkButton.IsEnabled = _commonConfig.Plans.Count > 2;

            for (int i = 0; i < _commonConfig.Plans.Count; i++)
            {
                _isNewPlan = true;
                PlansImageEditor.CurrentPlanNum = i;
                LoadPlan(i);

                SavePlan();
            }
        }

        /// <summary>
        /// The converter adds the plans to the config and returns them. Only plans whose Parent is
        /// Guid.Empty, the root's Id, are added to the tree here. A plan that fails to load or save
        /// is logged and the loop goes on.
        /// </summary>
        private void BuildHierarchyOnSecObj(SecObject secObject)
        {
            SecObjToPlanHierarchyConverter.AddSecObjHierarchyToConfig(_commonConfig, secObject, out var secObjPlanConvertResults);

            foreach (Plan plan in secObjPlanConvertResults)
            {
                if (plan.Parent == Guid.Empty)
                    _plansTreeBuilder.AddPlanToTree(plan);

                _isNewPlan = true;
                try
                {
                    int planNum = PlansCommonProcessor.GetPlansIndexById(plan.Id, _commonConfig.Plans);
                    LoadPlan(planNum);
                    SavePlan();
                }
                catch (Exception e)
                {
                    e.LogErrorAsInformation("Error while generating plan images for secObject's plans.");
                }
            }
        }

        /// <summary>
        /// Renders a copy of the plan canvas at the visible canvas's size, rounded to whole pixels,
        /// at 96 DPI, so one pixel equals one device-independent unit. It writes the result to a
        /// JPEG, BMP or PNG file chosen by the extension. The root has nothing to export.
        /// </summary>
        private void SavePlanToDisk()
        {
            if (_currentPlanNumber == 0)
                return;

            Canvas canvas = PlansImageEditor.GetCopyPlanCanvas();
            var width = Convert.ToInt32(PlansImageEditor.DrawingCanvas.ActualWidth);
            var height = Convert.ToInt32(PlansImageEditor.DrawingCanvas.ActualHeight);

            var rtb = new RenderTargetBitmap(width, height, 96d, 96d, PixelFormats.Pbgra32);
            // Measure and Arrange lay the copy out at that size before Render, because
            // RenderTargetBitmap draws an element according to its layout.
            canvas.Measure(new Size(width, height));
            canvas.Arrange(new Rect(new Size(width, height)));
            rtb.Render(canvas);

            var saveFileDialog = new SaveFileDialog
            {
                FileName = "plan",
                DefaultExt = ".jpg",
                Filter = "jpg|*.jpg|bmp|*.bmp|png|*.png"
            };

            if (saveFileDialog.ShowDialog() != true)
                return;

            string filename = saveFileDialog.FileName;

            if (System.IO.Path.GetExtension(filename) == ".jpg")
            {
                // QualityLevel 100 is the highest JPEG quality the encoder accepts.
                var encoder = new JpegBitmapEncoder {QualityLevel = 100};
                encoder.Frames.Add(BitmapFrame.Create(rtb));
                var fs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
                encoder.Save(fs);
                fs.Close();
            }
            else if (System.IO.Path.GetExtension(filename) == ".bmp")
            {
                var encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(rtb));
                var fs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
                encoder.Save(fs);
                fs.Close();
            }
            else if (System.IO.Path.GetExtension(filename) == ".png")
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(rtb));
                var fs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
                encoder.Save(fs);
                fs.Close();
            }
        }

        /// <summary>
        /// Handles context-menu actions on plan nodes only. Save and delete are ignored on the
        /// root. All three actions use the current plan fields, not the clicked node: export uses
        /// the shown plan, delete removes the selected plan, and add creates a child of the
        /// selected plan.
        /// </summary>
        private void OnContextMenuActionExecuted(ContextMenuActionWithInitiator contextMenuActionWithInitiator)
        {
            var plansTreeViewModelContent = contextMenuActionWithInitiator.TreeViewModel.ModelContent as PlansTreeViewModelContent;
            if(plansTreeViewModelContent == null)
                return;

            switch (contextMenuActionWithInitiator.ContextMenuAction)
            {
                case ContextMenuAction.SaveToDisk:
                    if(plansTreeViewModelContent.PlanId != Guid.Empty)
                        SavePlanToDisk();
                    break;
                case ContextMenuAction.Delete when plansTreeViewModelContent.PlanId != Guid.Empty:
                    DeleteElement();
                    break;
                case ContextMenuAction.Add:
                    AddPlan(null);
                    break;
            }
        }
    }
}
