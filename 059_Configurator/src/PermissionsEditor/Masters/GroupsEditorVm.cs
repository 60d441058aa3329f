using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.PermissionsEditor.Analitics;
using Configurator.PermissionsEditor.ObjectAndCamerasTree;
using Configurator.PermissionsEditor.Plans;
using Configurator.PermissionsEditor.SecMaps;
using Configurator.PermissionsEditor.Servers;
using Configurator.PermissionsEditor.SystemTree;
using GUISDK.Helpers;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;

namespace Configurator.PermissionsEditor.Masters
{
    /// <summary>
    /// Wizard that edits a UserGroup in place. Stages write into the group as the user moves
    /// between them. CancelAdding undoes the changes unless a save has already happened.
    /// </summary>
    public class GroupsEditorVm : BaseViewModel, ISelectedItemProvider
    {
        #region Fields

        private bool _successOperation;
        private List<IStage> _pageViewModels;
        private List<IStage> _configurePageViewModels;
        private readonly UserGroup _originalUserGroup;
        private readonly CommonConfig _config;
        private readonly UserGroup _group;
        private bool _isAddingMode;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;

        #endregion

        #region Events

        public event Action OnSuccessAdding;
        public event Action OnCloseEditor;

        #endregion

        #region Properties

        public ICommand ChangePageCommand { get; private set; }
        /// <summary>
        /// A new command is built on every read. The enabled check uses the current page index each
        /// time.
        /// </summary>
        public RelayCommand GoBack => new RelayCommand(GoBackPage, IsEnabledBackMove);
        public RelayCommand GoNext => new RelayCommand(GoNextPage, IsEnabledNextMove);
        public ICommand SaveCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        public GroupPropertiesVm GeneralSettingStage
        {
            get { return NotifyPropertyGet(() => GeneralSettingStage); }
            private set { NotifyPropertySet(() => GeneralSettingStage, value); }
        }

        public List<IStage> PageViewModels
        {
            get { return _pageViewModels ?? (_pageViewModels = new List<IStage>()); }
        }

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
            bool saveRights, Guid byGroup, string selectedStage)
        {
            // The snapshot is taken before any change, so CancelAdding can restore the rights of
            // an existing group.
            _originalUserGroup = userGroup.DeepClone();
            CurrentGroupName = userGroup.Name;
            _config = config;
            _group = userGroup;

            SaveCommand = new RelayCommand(o =>
            {
                SaveGroupAndCloseEditor();
            }, CanSave);

            CancelCommand = new RelayCommand(o =>
            {
                OnCloseEditor?.Invoke();
            });

            ChangePageCommand = new RelayCommand(p => ChangeViewModel((IStage)p), p => p is IStage);
            _disabledFeaturesInfo = disabledFeaturesInfo;

            // This must run before the stages are built, so that they read rights that are already
            // filled in or copied.
            FillGroupPermissions(saveRights, byGroup);

            IsConfigureStagesVisible = _group.IsJuniorAdmin;
            GeneralSettingStage = new GroupPropertiesVm(_group, _config, disabledFeaturesInfo);
            GeneralSettingStage.CategoryChanged += OnCategoryChanged;

            // The general stage is in the page list only when roles are hidden. Otherwise it is
            // shown apart from the pages, and Save writes it separately.
            if (_disabledFeaturesInfo.OnlySuperAdmin())
                PageViewModels.Add(GeneralSettingStage);

            EditableSystemPermissionsTreeVm systemPermissions = new EditableSystemPermissionsTreeVm(_group, disabledFeaturesInfo);
            PageViewModels.Add(systemPermissions);

            EditableObjectsAndCamerasTreeVm channelsPermissions = new EditableObjectsAndCamerasTreeVm(_group, _config, disabledFeaturesInfo);
            // The tree is built even when there are no channels and the page is left out.
            if (config.ChannelsConfig.SecChannelsCount > 0) 
                PageViewModels.Add(channelsPermissions);
            channelsPermissions.ReBuildTree();

            GridTypesTreeVm gridsTreeVm = new GridTypesTreeVm(new GridTypesTreeBuilder(this, config, false), PermissionsEditorStrings.AllGrids);
            PageViewModels.Add(gridsTreeVm);
            gridsTreeVm.ReBuildTree();

            SecMapTreeVm secMapTreeVm = new SecMapTreeVm(new SecMapsTreeBuilder(this, config, false), PermissionsEditorStrings.AllSecmapsHeader);
            if (config.SecMapsCount > 0)
                PageViewModels.Add(secMapTreeVm);
            secMapTreeVm.ReBuildTree();

            if (!disabledFeaturesInfo.AnalyticLicenseDisabled())
            {
                AnaliticsTreeVm analiticsTreeVm = new AnaliticsTreeVm(new AnaliticTreeBuilder(this, _config, false), PermissionsEditorStrings.AnaliticsStageName);
                analiticsTreeVm.ReBuildTree();
                PageViewModels.Add(analiticsTreeVm);
            }

            if (!disabledFeaturesInfo.PlanLicenseDisabled())
            {
                PlansTreeVm plansTreeVm = new PlansTreeVm(new PlansTreeBuilder(this, _config, false), PermissionsEditorStrings.PlansStageName);
                plansTreeVm.ReBuildTree();
                if (config.PlansExist())
                {
                    PageViewModels.Add(plansTreeVm);
                }
            }

            if (!disabledFeaturesInfo.OnlySuperAdmin())
            {
                ServersStageVm serversStageVm = new ServersStageVm(new ServersTreeBuilder(this, _config, false), PermissionsEditorStrings.ServersStageName);
                serversStageVm.Reinitialize();
                ConfigureStages.Add(serversStageVm);

                SimpleTreeVm configChannelTreeVm = new SimpleTreeVm(new ChannelsTreeBuilder(this, config, false), PermissionsEditorStrings.ObjectsAndCamerasHeader);
                ChannelsConfigureStage channelsConfigureStage = new ChannelsConfigureStage(_group, configChannelTreeVm, PermissionsEditorStrings.ObjectsAndCamerasHeader);
                channelsConfigureStage.Reinitialize();
                if (config.ChannelsConfig.SecChannelsCount > 0)
                {
                    ConfigureStages.Add(channelsConfigureStage);
                }
            }

            // An empty string opens the general stage. Otherwise the stage whose full type name
            // matches is opened. If none matches, no page is current.
            if (selectedStage == string.Empty)
            {
                ChangeViewModel(GeneralSettingStage);
            }
            else
            {
                // If more than one stage matches, the last match wins.
                foreach (var vm in PageViewModels.Concat(ConfigureStages))
                {
                    if (vm.GetType().FullName == selectedStage)
                    {
                        ChangeViewModel(vm);
                    }
                }
            }
        }

        private bool CanSave(object o)
        {
            return GeneralSettingStage.ErrorState == ErrorState.None;
        }

        private void OnCategoryChanged(object sender, UserGroup group)
        {
            IsConfigureStagesVisible = group.IsJuniorAdmin;
        }

        private void GoBackPage(object o)
        {
            // These helpers assume at least one page exists, because _pageViewModels is only
            // created when something is added to it.
            int pageViewModelIndex = _pageViewModels.IndexOf(CurrentPageViewModel);
            if (IsEnabledBackMove(o))
            {
                ChangeViewModel(_pageViewModels[pageViewModelIndex - 1]);
            }
        }

        private bool IsEnabledBackMove(object o)
        {
            return _pageViewModels.IndexOf(CurrentPageViewModel) > 0;
        }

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
            return _pageViewModels.IndexOf(CurrentPageViewModel) + 1 < _pageViewModels.Count;
        }

        /// <summary>
        /// A group unknown to the config is added to it at once, so the other stages can look it up
        /// by Id. CancelAdding removes it again.
        /// </summary>
        private void FillGroupPermissions(bool saveRights, Guid byGroup)
        {
            if (_config.GetGroupById(_group.Id) == null)
            {
                _isAddingMode = true;
                _config.AddUserGroup(_group);
                if (!saveRights)
                {
                    _group.GrantDefaultPermissions();
                    if (!_disabledFeaturesInfo.OnlySuperAdmin())
                    {
                        // When roles exist, a new group starts without full config access until a
                        // role is applied.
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
        /// explicit allow or forbid. Grid types are only added, never removed.
        /// </summary>
        private void FillRightsFromGroup(Guid byUser)
        {
            UserGroup currentEditGroup = _config.GetGroupById(byUser);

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

            foreach (SecMap secMap in _config.SecMaps)
            {
                if (_config.UserGroupHasSecMap(currentEditGroup.Id, secMap))
                    _config.AllowSecMap(_group.Id, secMap);
                else
                    _config.ForbidSecMap(_group.Id, secMap);
            }

            foreach (GridTypes grid in currentEditGroup.GridTypesAllowed)
            {
                // Duplicates are possible if the new group already holds some of these grid types.
                _config.GetGroupById(_group.Id).GridTypesAllowed.Add(grid);
            }
        }

        /// <summary>
        /// The stage being left saves first, then the target reloads, so it sees those saved
        /// values. The very first call skips both steps.
        /// </summary>
        private void ChangeViewModel(IStage viewModel)
        {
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
        /// This does nothing after a successful save. A new group is dropped. An existing group
        /// gets its rights back from the snapshot, but its name and comment are not restored.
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
            // When roles exist the general stage is not in PageViewModels, so it has to be saved
            // here on its own.
            if (!_disabledFeaturesInfo.OnlySuperAdmin())
                GeneralSettingStage.SaveChanges();

            foreach (IStage configureStage in PageViewModels)
            { 
                configureStage.SaveChanges();
            }
            
            foreach (IStage configureStage in ConfigureStages)
            {
                configureStage.SaveChanges();
            }
            
            // This is set before the events fire, so a close handler that calls CancelAdding
            // leaves the saved group alone.
            _successOperation = true;

            OnSuccessAdding?.Invoke();
            OnCloseEditor?.Invoke();
        }
    }
}
