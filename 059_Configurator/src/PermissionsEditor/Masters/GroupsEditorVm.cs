/*
 * Runs a wizard that edits a UserGroup in place and then either keeps or rolls back the edits. The
 * constructor snapshots the group and registers it in the config when its Id is not found there.
 * It then seeds the group's rights and builds two stage lists: PageViewModels, walked with GoBack
 * and GoNext, and ConfigureStages, shown while the group is a junior admin. ChangeViewModel saves
 * the outgoing stage before showing the next one. Saving writes every stage into the group, sets
 * _successOperation and raises the result events; cancelling through TryProcessCancel calls
 * CancelAdding, which removes a new group or copies the snapshot back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.Extensions;
using Gardalor.GUI;
using Configurator.TabPermissions.Analytics;
using Configurator.TabPermissions.ObjectAndCamerasTree;
using Configurator.TabPermissions.Plans;
using Configurator.TabPermissions.SecMaps;
using Configurator.TabPermissions.Servers;
using Configurator.TabPermissions.SystemTree;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;

namespace Configurator.TabPermissions.Masters
{
    /// <summary>
    /// Wizard that edits a UserGroup in place. Stages write into the group as the user moves
    /// between them. CancelAdding (Cancel) undoes the changes unless a save has already happened.
    /// </summary>
    [View(typeof(GroupsEditorView))]
    internal class GroupsEditorVm : ViewModelWithOkCancelOptions, ISelectedItemProvider
    {
        #region Fields

        /// <summary>
        /// Set only by SaveGroupAndCloseEditor, before any event is raised; once true, CancelAdding
        /// does nothing, so a later cancel keeps the saved edits.
        /// </summary>
        private bool _successOperation;
        /// <summary>
        /// Backing list for PageViewModels. GoBackPage, GoNextPage and their checks read this field
        /// directly, which works because the constructor always adds at least the system
        /// permissions page.
        /// </summary>
        private List<IStage> _pageViewModels;
        private List<IStage> _configurePageViewModels;
        /// <summary>
        /// Deep clone taken before FillGroupPermissions or any stage writes into the group;
        /// CancelAdding copies it back when an existing group was edited.
        /// </summary>
        private readonly UserGroup _originalUserGroup;
        private readonly CommonConfig _config;
        /// <summary>
        /// The group every stage writes into directly, so edits land on it whenever a stage saves,
        /// not only on Save.
        /// </summary>
        private readonly UserGroup _group;
        /// <summary>
        /// True when the group's Id was not found in the config at construction. It picks
        /// GroupAdded or GroupEdited, and on cancel it picks removing the group or restoring the
        /// snapshot.
        /// </summary>
        private bool _isAddingMode;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;

        #endregion

        #region Events

        public event Action Finished;
        public event Action<Guid> GroupAdded;
        public event Action<Guid> GroupEdited;
        public event Action OnCloseEditor;

        #endregion

        #region Properties

        public ICommand ChangePageCommand { get; private set; }
        /// <summary>
        /// A new command is built on every read. Its CanExecute uses CurrentPageViewModel's index
        /// in PageViewModels, so the buttons only enable within that list.
        /// </summary>
        public RelayCommand GoBack => new RelayCommand(GoBackPage, IsEnabledBackMove);
        public RelayCommand GoNext => new RelayCommand(GoNextPage, IsEnabledNextMove);
        public ICommand SaveCommand { get; set; }
        /// <summary>
        /// Only raises OnCloseEditor; rolling back unsaved edits happens in CancelAdding, which
        /// this command does not call.
        /// </summary>
        public ICommand CancelCommand { get; set; }
        /// <summary>
        /// Name, comment and category stage. It is a wizard page only when config rights are
        /// disabled; otherwise it is shown apart from PageViewModels and saved explicitly by
        /// SaveGroupAndCloseEditor.
        /// </summary>
        public GroupPropertiesVm GeneralSettingStage
        {
            get { return NotifyPropertyGet(() => GeneralSettingStage); }
            private set { NotifyPropertySet(() => GeneralSettingStage, value); }
        }

        public List<IStage> PageViewModels
        {
            get { return _pageViewModels ?? (_pageViewModels = new List<IStage>()); }
        }

        /// <summary>
        /// Servers and channel configure stages. The list is filled only when config rights are
        /// enabled and is shown while IsConfigureStagesVisible is true.
        /// </summary>
        public List<IStage> ConfigureStages
        {
            get { return _configurePageViewModels ?? (_configurePageViewModels = new List<IStage>()); }
        }

        public IStage CurrentPageViewModel
        {
            get { return NotifyPropertyGet(() => CurrentPageViewModel); }
            set { NotifyPropertySet(() => CurrentPageViewModel, value); }
        }

        public string CurrentGroupName
        {
            get { return NotifyPropertyGet(() => CurrentGroupName); }
            private set { NotifyPropertySet(() => CurrentGroupName, value); }
        }

        /// <summary>
        /// Follows the group's IsJuniorAdmin; it is set in the constructor and refreshed by
        /// OnCategoryChanged.
        /// </summary>
        public bool IsConfigureStagesVisible
        {
            get { return NotifyPropertyGet(() => IsConfigureStagesVisible); }
            private set { NotifyPropertySet(() => IsConfigureStagesVisible, value); }
        }

        public Guid Id
        {
            get { return _group.Id; }
        }
        
        #endregion

        public GroupsEditorVm(CommonConfig config, DisabledFeaturesInfo disabledFeaturesInfo, UserGroup userGroup,
            bool saveRights, Guid byGroup, string title, string selectedStage, AnalyticsStageVm analyticsStageVm)
            : base(title)
        {
            // The clone must come first, because FillGroupPermissions and the stages built below
            // may change the group's rights.
            _originalUserGroup = userGroup.DeepClone();
            CurrentGroupName = userGroup.Name;
            _config = config;
            _group = userGroup;

            // Save and Ok both go through SaveGroupAndCloseEditor, and both stay disabled while
            // the general stage reports a name error.
            SaveCommand = new RelayCommand(o =>
            {
                SaveGroupAndCloseEditor();
            }, CanSave);

            CancelCommand = new RelayCommand(o =>
            {
                OnCloseEditor?.Invoke();
            });

            // The parameter must be an IStage; any other value leaves the command disabled, so the
            // cast is never reached for it.
            ChangePageCommand = new RelayCommand(p => ChangeViewModel((IStage)p), p => p is IStage);
            _disabledFeaturesInfo = disabledFeaturesInfo;

            // Runs before any stage is built, so the trees and lists below are filled from the
            // group's seeded rights.
            FillGroupPermissions(saveRights, byGroup);

            IsConfigureStagesVisible = _group.IsJuniorAdmin;
            GeneralSettingStage = new GroupPropertiesVm(_group, _config, disabledFeaturesInfo);
            GeneralSettingStage.CategoryChanged += OnCategoryChanged;

            // With config rights disabled, the general stage becomes the first wizard page;
            // otherwise it stays outside PageViewModels.
            if (_disabledFeaturesInfo.IsConfigRightDisabled)
                PageViewModels.Add(GeneralSettingStage);

            EditableSystemPermissionsTreeVm systemPermissions = new EditableSystemPermissionsTreeVm(_group, disabledFeaturesInfo);
            PageViewModels.Add(systemPermissions);

            EditableObjectsAndCamerasTreeVm channelsPermissions = new EditableObjectsAndCamerasTreeVm(_group, _config, disabledFeaturesInfo);
            if (config.ChannelsConfig.SecChannelsCount > 0) 
                PageViewModels.Add(channelsPermissions);
            // The channel tree is rebuilt even when there are no channels and the page is left
            // out.
            channelsPermissions.ReBuildTree();

            SecMapsStageVm secMapTreeVm = new SecMapsStageVm(false, config);
            // The map list is filled from the group only when at least one map exists and the page
            // is added.
            if (config.SecMaps.Count > 0)
            {
                PageViewModels.Add(secMapTreeVm);
                secMapTreeVm.FillSecMapsList(_group);
            }

            if (!disabledFeaturesInfo.AnalyticsManagementWindowDisabled)
            {
                // The analytics stage comes from the caller and is only filled with this group's
                // modules here.
                analyticsStageVm.FillModulesList(_group);
                PageViewModels.Add(analyticsStageVm);
            }

            if (!disabledFeaturesInfo.CameraPlansDisabled)
            {
                PlansTreeVm plansTreeVm = new PlansTreeVm(new PlansTreeBuilder(this, _config, false), PermissionsEditorStrings.PlansStageName);
                // The tree is built only when its page is added.
                if (config.PlansExist())
                {
                    plansTreeVm.ReBuildTree();
                    PageViewModels.Add(plansTreeVm);
                }
            }

            // Configure stages exist only when config rights are enabled; with no channels, only
            // the servers stage is added.
            if (!disabledFeaturesInfo.IsConfigRightDisabled)
            {
                ServersStageVm serversStageVm = new ServersStageVm(false, _config);
                serversStageVm.FillServersList(_group);
                ConfigureStages.Add(serversStageVm);

                SimpleTreeVm configChannelTreeVm = new SimpleTreeVm(new ChannelsTreeBuilder(this, config, false), PermissionsEditorStrings.ObjectsAndCamerasHeader);
                ChannelsConfigureStage channelsConfigureStage = new ChannelsConfigureStage(_group, configChannelTreeVm, PermissionsEditorStrings.ObjectsAndCamerasHeader);
                if (config.ChannelsConfig.SecChannelsCount > 0)
                {
                    channelsConfigureStage.Reinitialize();
                    ConfigureStages.Add(channelsConfigureStage);
                }
            }

            // selectedStage is matched against each stage's full type name, and an empty string
            // opens the general stage. With no match CurrentPageViewModel stays null. With several
            // matches the last one is shown, and each switch saves the stage before it.
            if (selectedStage == string.Empty)
            {
                ChangeViewModel(GeneralSettingStage);
            }
            else
            {
                foreach (var vm in PageViewModels.Concat(ConfigureStages))
                {
                    if (vm.GetType().FullName == selectedStage)
                    {
                        ChangeViewModel(vm);
                    }
                }
            }
        }

        /// <summary>
        /// Both Save and Ok depend on this, so a group with an empty or duplicate name can't be
        /// saved.
        /// </summary>
        private bool CanSave(object o)
        {
            return GeneralSettingStage.ErrorState == ErrorState.None;
        }

        protected override bool CanProcessOk(object parameter)
        {
            return CanSave(parameter);
        }

        /// <summary>
        /// Always returns true once the stages are saved and the events have run.
        /// </summary>
        protected override Task<bool> TryProcessOkAsync()
        {
            SaveGroupAndCloseEditor();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Rolls back through CancelAdding and always allows the cancel.
        /// </summary>
        protected override bool TryProcessCancel()
        {
            CancelAdding();
            return true;
        }

        private void OnCategoryChanged(object sender, UserGroup group)
        {
            // Runs after GroupPropertiesVm.Category has written the category's flags into the
            // group, so IsJuniorAdmin is read from the updated group.
            IsConfigureStagesVisible = group.IsJuniorAdmin;
        }

        private void GoBackPage(object o)
        {
            int pageViewModelIndex = _pageViewModels.IndexOf(CurrentPageViewModel);
            if (IsEnabledBackMove(o))
            {
                ChangeViewModel(_pageViewModels[pageViewModelIndex - 1]);
            }
        }

        /// <summary>
        /// IndexOf returns -1 for a stage outside PageViewModels, such as a configure stage or the
        /// separate general stage, so Back is disabled there.
        /// </summary>
        private bool IsEnabledBackMove(object o)
        {
            return _pageViewModels.IndexOf(CurrentPageViewModel) > 0;
        }

        /// <summary>
        /// Example: with pages [general, system, channels] and system current, the index is 1; 1 +
        /// 1 &lt; 3 holds, so channels is shown, while from channels 2 + 1 &lt; 3 fails and nothing
        /// happens.
        /// </summary>
        private void GoNextPage(object o)
        {
            int pageViewModelIndex = _pageViewModels.IndexOf(CurrentPageViewModel);
            if (IsEnabledNextMove(o))
            {
                ChangeViewModel(_pageViewModels[pageViewModelIndex + 1]);
            }
        }

        private bool IsEnabledNextMove(object o)
        {
            // For a stage outside PageViewModels, IndexOf gives -1 and -1 + 1 < Count holds, so
            // Next moves to the first page.
            return _pageViewModels.IndexOf(CurrentPageViewModel) + 1 < _pageViewModels.Count;
        }

        private void FillGroupPermissions(bool saveRights, Guid byGroup)
        {
            // Rights are seeded only for a new group; a group whose Id is already in the config
            // keeps its rights and leaves _isAddingMode false. A new group is added to the config
            // first. It then gets default permissions, with FullConfigAccess turned off when
            // config rights are enabled, or, when saveRights is true, a copy of byGroup's rights.
            if (_config.GetGroupById(_group.Id) == null)
            {
                _isAddingMode = true;
                _config.AddUserGroup(_group);
                if (!saveRights)
                {
                    _group.GrantDefaultPermissions();
                    if (!_disabledFeaturesInfo.IsConfigRightDisabled)
                    {
                        _group.FullConfigAccess = false;
                    }
                }
                else
                {
                    FillRightsFromGroup(byGroup);
                }
            }
        }

        /// <summary>
        /// Copies realtime, archive and configure rights for every channel, and the map rights, as
        /// explicit allow or forbid.
        /// </summary>
        private void FillRightsFromGroup(Guid byUser)
        {
            // byUser holds a group Id and is looked up in the config.
            UserGroup currentEditGroup = _config.GetGroupById(byUser);

            // Each channel gets all three rights set explicitly, allowed or forbidden, so every
            // channel ends with a setting that matches the source group.
            foreach (SecChannel channel in _config.ChannelsConfig.SecChannels)
            {
                if (_config.IsGrantedRtForGroup(currentEditGroup, channel.Id))
                    _config.AllowRTchannel(channel.Id, _group);
                else
                    _config.ForbidRTchannel(channel.Id, _group);

                if (_config.IsGrantedArchiveForGroup(currentEditGroup, channel.Id))
                    _config.AllowArchiveChannel(channel.Id, _group);
                else
                    _config.ForbidArchiveChannel(channel.Id, _group);

                if (_config.IsGrantedConfigureForGroup(currentEditGroup, channel.Id))
                    _config.AllowChannelToConfigure(channel.Id, _group);
                else
                    _config.ForbidChannelToConfigure(channel.Id, _group);
            }

            // Maps are allowed or forbidden by the group's Id rather than by the group object.
            foreach (SecMap secMap in _config.SecMaps)
            {
                if (_config.UserGroupHasSecMap(currentEditGroup.Id, secMap))
                    _config.AllowSecMap(_group.Id, secMap);
                else
                    _config.ForbidSecMap(_group.Id, secMap);
            }
        }

        private void ChangeViewModel(IStage viewModel)
        {
            // The outgoing stage is saved before the incoming one is reinitialized, so the new
            // stage reads the edits just made, such as a category changed on the general stage. On
            // the first call there is no current stage, so nothing is saved or reinitialized.
            if (CurrentPageViewModel != null)
            {
                CurrentPageViewModel.SaveChanges();
                viewModel.Reinitialize();
                CurrentPageViewModel.IsStageChecked = false;
            }

            CurrentPageViewModel = viewModel;
            CurrentPageViewModel.IsStageChecked = true;
        }

        /// <summary>
        /// Public, so callers can roll back directly. A new group is removed from the config; an
        /// existing one gets the constructor's snapshot copied back through CopyRigthsFromGroup.
        /// </summary>
        public void CancelAdding()
        {
            if (_successOperation)
            {
                return;
            }

            if (_isAddingMode)
            {
                _config.RemoveUserGroup(_group);
            }
            else
            {
                _group.CopyRigthsFromGroup(_originalUserGroup);
            }
        }

        private void SaveGroupAndCloseEditor()
        {
            // With config rights enabled, the general stage is outside PageViewModels and is saved
            // here; otherwise the page loop below saves it.
            if (!_disabledFeaturesInfo.IsConfigRightDisabled)
                GeneralSettingStage.SaveChanges();

            foreach (IStage configureStage in PageViewModels)
            { 
                configureStage.SaveChanges();
            }
            
            // Configure stages are saved even while they are hidden for a group that is not a
            // junior admin.
            foreach (IStage configureStage in ConfigureStages)
            {
                configureStage.SaveChanges();
            }
            
            // Set before the events, so a CancelAdding called from any handler below leaves the
            // saved group in place.
            _successOperation = true;

            if (_isAddingMode)
                GroupAdded?.Invoke(_group.Id);
            else
                GroupEdited?.Invoke(_group.Id);
            // Events run in order: GroupAdded or GroupEdited first, then Finished, then
            // OnCloseEditor.
            Finished?.Invoke();
            OnCloseEditor?.Invoke();
        }
    }
}
