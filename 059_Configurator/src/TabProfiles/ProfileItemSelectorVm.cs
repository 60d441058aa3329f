/*
 * Builds and keeps the profile list: one ProfileItemVm for each layout (SecMap) the current user's
 * group can see, followed by one for each layout sequence (SecMapsSwitcher), all read through
 * ProfilesProvider. Each grid profile added to or removed from Items is mirrored into a separate
 * collection by the CollectionChanged handler. Every sequence view model gets a read-only view of
 * that collection as the grids it can choose from. Two flags decide which kind of item is enabled,
 * and changing either one re-evaluates every item and moves the selection. Commands and
 * context-menu actions create, rename, delete or reconfigure items, acting on SelectedItem and
 * writing each change into the config through ProfilesProvider.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.Common;
using Configurator.TabProfiles.GridsAutoSwitching;
using Configurator.TabProfiles.Profiles;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization.Strings.Configurator;
using Action = System.Action;

namespace Configurator.TabProfiles
{
    internal class ProfileItemSelectorVm : BaseViewModel, IDisposable
    {
        private readonly ProfilesProvider _profilesProvider;

        /// <summary>
        /// Holds each GridProfileVm currently in Items, in the order they were added. Only
        /// NotifyAboutItemsCollectionChanged adds to it or removes from it.
        /// </summary>
        private readonly ObservableCollection<GridProfileVm> _avaliableProfileGrids;

        /// <summary>
        /// Live read-only wrapper over the same list. It is handed to every GridsSequenceVm, so
        /// sequences see grids added or removed later but cannot change the list themselves.
        /// </summary>
        private readonly ReadOnlyObservableCollection<GridProfileVm> _avaliableProfileGridsReadOnly;

        private readonly IUserInteractiveService _userInteractiveService;

        private readonly IWindowPresenter _windowPresenter;

        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;


        public ProfileItemSelectorVm(ProfilesProvider profilesProvider,
            IUserInteractiveService userInteractiveService,
            IWindowPresenter windowPresenter,
            DisabledFeaturesInfo disabledFeaturesInfo)
        {
            _profilesProvider = profilesProvider;
            _userInteractiveService = userInteractiveService;

            _avaliableProfileGrids = new ObservableCollection<GridProfileVm>();
            _avaliableProfileGridsReadOnly = new ReadOnlyObservableCollection<GridProfileVm>(_avaliableProfileGrids);

            _windowPresenter = windowPresenter;

            _disabledFeaturesInfo = disabledFeaturesInfo;

            CreateProfileGridCommand = new RelayCommand(CreateProfileGrid);
            CreateProfileTourCommand = new RelayCommand(CreateProfileTour);

            Items = new ObservableCollection<ProfileItemVm>();

            // Subscribed before any item is added, so the grids added by the first loop already
            // land in _avaliableProfileGrids. The sequence loop looks grids up there, so the two
            // loops must stay in this order.
            Items.CollectionChanged += NotifyAboutItemsCollectionChanged;
            foreach (var secMap in profilesProvider.GetCurrentUserSecMaps())
            {
                var profileItemVm = new ProfileItemVm(new GridProfileVm(secMap, profilesProvider))
                {
                    ProfileItemContextMenuVm = new ProfileItemContextMenuVm(true)
                };

                profileItemVm.ProfileItemContextMenuVm.ContextMenuActionExecuted +=
                    OnGridProfileContextMenuActionExecuted;

                Items.Add(profileItemVm);
            }

            foreach (var gridsSwitcher in profilesProvider.GetSecMapsSwitchers())
            {
                // Maps each of the switcher's layouts to the GridProfileVm built above, matching
                // by SecMap equality. Layouts missing from the current user's list have no match
                // and are dropped. For example, a switcher over A, B and C, where the user has
                // only A and C, yields a sequence of A and C.
                var gridProfileVms = gridsSwitcher.Maps
                    .Select(secMap => _avaliableProfileGridsReadOnly
                        .FirstOrDefault(profileVm => Equals(profileVm.SecMap, secMap)))
                    .Where(gridProfileVm => gridProfileVm != null).ToList();
                var profileItemVm = new ProfileItemVm(
                        new GridsSequenceVm(gridsSwitcher, gridProfileVms, _avaliableProfileGridsReadOnly))
                {
                    ProfileItemContextMenuVm = new ProfileItemContextMenuVm(false)
                };
                profileItemVm.ProfileItemContextMenuVm.ContextMenuActionExecuted +=
                    OnGridsSequenceContextMenuActionExecuted;

                Items.Add(profileItemVm);
            }

            // Null when Items is empty, for example with no user, no visible layouts and no
            // sequences.
            SelectedItem = Items.FirstOrDefault();

            AreProfilesEnabled = true;
            AreGridsSequencesEnabled = true;
        }

        public event Action FilterApplied;

        public ObservableCollection<ProfileItemVm> Items { get; }

        public ProfileItemVm SelectedItem
        {
            get { return NotifyPropertyGet(() => SelectedItem); }
            set
            {
                // Detach runs while SelectedItem still returns the old value, so it unhooks the
                // previous sequence. As a result, only the selected sequence can raise
                // CreateProfileGrid through NewProfileGridRequested.
                Detach();
                NotifyPropertySet(() => SelectedItem, value);

                var gridsSequenceVm = SelectedItem?.ItemContentVm as GridsSequenceVm;
                if (gridsSequenceVm != null)
                {
                    gridsSequenceVm.NewProfileGridRequested += CreateProfileGrid;
                }
            }
        }

        /// <summary>
        ///     Признак что СС в списке видны и доступны.
        /// </summary>
        public bool AreProfilesEnabled
        {
            get { return NotifyPropertyGet(() => AreProfilesEnabled); }
            set
            {
                // An unchanged value returns early, so re-assigning the flag neither refilters nor
                // resets the selection; AreGridsSequencesEnabled follows the same rule.
                if (AreProfilesEnabled == value)
                {
                    return;
                }

                NotifyPropertySet(() => AreProfilesEnabled, value);
                StartFilterBySearchText();
            }
        }

        /// <summary>
        ///     Признак что Туры автопоказа в списке видны и доступны.
        /// </summary>
        public bool AreGridsSequencesEnabled
        {
            get { return NotifyPropertyGet(() => AreGridsSequencesEnabled); }
            set
            {
                if (AreGridsSequencesEnabled == value)
                {
                    return;
                }

                NotifyPropertySet(() => AreGridsSequencesEnabled, value);
                StartFilterBySearchText();
            }
        }

        public ICommand CreateProfileGridCommand { get; private set; }

        public ICommand CreateProfileTourCommand { get; private set; }

        #region IDisposable

        public void Dispose()
        {
            Detach();
        }

        private void Detach()
        {
            var gridsSequenceVm = SelectedItem?.ItemContentVm as GridsSequenceVm;
            if (gridsSequenceVm != null)
            {
                gridsSequenceVm.NewProfileGridRequested -= CreateProfileGrid;
            }
        }

        #endregion

        /// <summary>
        /// Raises FilterApplied first, then enables or disables each item by its content type, then
        /// selects the first enabled item, or null if there is none. The selection moves even when
        /// the current item stays enabled. Example: with AreProfilesEnabled false and
        /// AreGridsSequencesEnabled true, every grid profile item is disabled and the first
        /// sequence becomes selected.
        /// </summary>
        private void StartFilterBySearchText()
        {
            FilterApplied?.Invoke();

            foreach (var profileItemVm in Items)
            {
                if (profileItemVm.ItemContentVm is GridProfileVm && !AreProfilesEnabled)
                {
                    profileItemVm.IsEnabled = false;
                    continue;
                }

                if (profileItemVm.ItemContentVm is GridsSequenceVm && !AreGridsSequencesEnabled)
                {
                    profileItemVm.IsEnabled = false;
                    continue;
                }

                profileItemVm.IsEnabled = true;
            }

            SelectedItem = Items.FirstOrDefault(a => a.IsEnabled);
        }

        private void CreateProfileGrid()
        {
            var gridType = GridTypes.OneByOne;

            // The suffix counts existing grid profiles, so with three already in Items the new
            // name ends in " 4".
            var name = MapsConfigEditor.NewProfileDefaultName + string.Format(" {0}",
                           Items.Count(t => t.ItemContentVm is GridProfileVm) + 1);
            // The layout is added to the config before the permission dialog and is taken out
            // again when the dialog is cancelled.
            var newSecMap = _profilesProvider.CreateNewSecMap(name, gridType);

            var gridProfileVm = new ProfileItemVm(new GridProfileVm(newSecMap, _profilesProvider))
            {
                ProfileItemContextMenuVm = new ProfileItemContextMenuVm(true)
            };

            gridProfileVm.ProfileItemContextMenuVm.ContextMenuActionExecuted += OnGridProfileContextMenuActionExecuted;


            // The new ProfileItemVm is not in Items yet, so on cancel only the config entry has to
            // be undone.
            if (!TrySetPermissionByProfile(newSecMap))
            {
                _profilesProvider.RemoveSecMap(newSecMap);
                return;
            }

            Items.Add(gridProfileVm);

            // Refiltering resets the selection to the first enabled item. The new item is
            // therefore selected afterwards, and only if the current flags leave it enabled.
            StartFilterBySearchText();

            if (gridProfileVm.IsEnabled)
            {
                SelectedItem = gridProfileVm;
            }
        }

        /// <summary>
        /// Returns true without a dialog unless the current user's group is an admin group; a null
        /// user or group counts as non-admin. For admins it shows the permission editor for the
        /// layout with OK/Cancel buttons, then returns the editor's NeedCreateView.
        /// </summary>
        private bool TrySetPermissionByProfile(SecMap secMap)
        {
            if (UserSession.CurrentUser?.Group?.IsAdmin != true)
            {
                return true;
            }
            var name = string.Format(PermissionsEditor.RigthOnSystemRigth, secMap.Name);
            var viewModel = new ViewsPermissionEditorVm(_profilesProvider,secMap.Id, name,_disabledFeaturesInfo);

            var options = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel, WindowPresenterColorScheme.Light, true);
            _windowPresenter.ShowOkCancel(viewModel, options);

            return viewModel.NeedCreateView;
        }

        /// <summary>
        /// The command parameter is not used. A new sequence starts with no grids and an interval
        /// of 10. Unlike a new grid, it is added to the config without any permission dialog.
        /// </summary>
        private void CreateProfileTour(object obj)
        {
            var intervalBetweenMapSecs = 10;
            var name = ProfilesEditor.NewProfileTourDefaultName + string.Format(" {0}",
                           Items.Count(t => t.ItemContentVm is GridsSequenceVm) + 1);

            var newSecMapSwitcher = _profilesProvider.CreateNewSecMapSwitcher(name, intervalBetweenMapSecs);

            var gridsSequenceVm =
                new ProfileItemVm(new GridsSequenceVm(newSecMapSwitcher, new List<GridProfileVm>(),
                    _avaliableProfileGridsReadOnly))
                {
                    ProfileItemContextMenuVm = new ProfileItemContextMenuVm(false)
                };
            gridsSequenceVm.ProfileItemContextMenuVm.ContextMenuActionExecuted +=
                OnGridsSequenceContextMenuActionExecuted;

            Items.Add(gridsSequenceVm);

            StartFilterBySearchText();

            if (gridsSequenceVm.IsEnabled)
            {
                SelectedItem = gridsSequenceVm;
            }
        }

        /// <summary>
        /// Works on the selected item and does nothing unless that item holds a grid profile. The
        /// grid is removed from every sequence first, then its layout from the config, then the
        /// item from Items. Removing the item also drops the grid from the list that sequences
        /// choose from.
        /// </summary>
        private void OnGridProfileRemoved()
        {
            var profileItemVm = SelectedItem;
            if (profileItemVm == null)
            {
                return;
            }

            var gridProfileVm = profileItemVm.ItemContentVm as GridProfileVm;
            if (gridProfileVm == null)
            {
                return;
            }

            foreach (var gridsSequence in
                Items.Where(item => item.ItemContentVm is GridsSequenceVm)
                    .Select(item => item.ItemContentVm as GridsSequenceVm))
            {
                gridsSequence.RemoveGridProfile(gridProfileVm);
            }

            _profilesProvider.RemoveSecMap(gridProfileVm.SecMap);

            profileItemVm.ProfileItemContextMenuVm.ContextMenuActionExecuted -= OnGridProfileContextMenuActionExecuted;

            // The next item is chosen, or the previous one when the removed item is last. This is
            // computed while the item is still in Items, since both neighbours are found relative
            // to it.
            SelectedItem = Items.NextOrDefault(profileItemVm) ?? Items.PreviousOrDefault(profileItemVm);

            Items.Remove(profileItemVm);
        }

        private void OnGridsSequenceRemoved()
        {
            var profileItemVm = SelectedItem;
            if (profileItemVm == null)
            {
                return;
            }

            profileItemVm.ProfileItemContextMenuVm.ContextMenuActionExecuted -=
                OnGridsSequenceContextMenuActionExecuted;

            SelectedItem = Items.NextOrDefault(profileItemVm) ?? Items.PreviousOrDefault(profileItemVm);

            Items.Remove(profileItemVm);

            var gridsSequenceVm = profileItemVm.ItemContentVm as GridsSequenceVm;
            if (gridsSequenceVm == null)
            {
                return;
            }

            // Only the switcher leaves the config; the layouts it referenced stay.
            _profilesProvider.RemoveSecMapSwitcher(gridsSequenceVm.SecMapsSwitcher);

            gridsSequenceVm.NewProfileGridRequested -= CreateProfileGrid;
        }

        /// <summary>
        /// Keeps _avaliableProfileGrids in step with the grid profiles in Items. Added
        /// GridProfileVm contents are appended and removed ones are taken out, while sequence items
        /// are skipped.
        /// </summary>
        private void NotifyAboutItemsCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            if (notifyCollectionChangedEventArgs.NewItems != null)
            {
                foreach (var newItem in notifyCollectionChangedEventArgs.NewItems)
                {
                    var profileItemVm = newItem as ProfileItemVm;
                    if (profileItemVm == null)
                    {
                        continue;
                    }

                    var gridProfileVm = profileItemVm.ItemContentVm as GridProfileVm;
                    if (gridProfileVm == null)
                    {
                        continue;
                    }

                    _avaliableProfileGrids.Add(gridProfileVm);
                }
            }

            if (notifyCollectionChangedEventArgs.OldItems != null)
            {
                foreach (var oldItem in notifyCollectionChangedEventArgs.OldItems)
                {
                    var profileItemVm = oldItem as ProfileItemVm;
                    if (profileItemVm == null)
                    {
                        continue;
                    }

                    var gridProfileVm = profileItemVm.ItemContentVm as GridProfileVm;
                    if (gridProfileVm == null)
                    {
                        continue;
                    }

                    _avaliableProfileGrids.Remove(gridProfileVm);
                }
            }
        }


        #region Context menu's handlers

        /// <summary>
        /// Rename and Delete act on SelectedItem, not on the item whose menu raised the action; any
        /// other action does nothing for sequences.
        /// </summary>
        private void OnGridsSequenceContextMenuActionExecuted(ContextMenuAction contextMenuAction)
        {
            switch (contextMenuAction)
            {
                case ContextMenuAction.Rename:
                    SelectedItem.Edit();
                    break;
                case ContextMenuAction.Delete:
                    OnGridsSequenceRemoved();
                    break;
            }
        }

        private void OnGridProfileContextMenuActionExecuted(ContextMenuAction contextMenuAction)
        {
            switch (contextMenuAction)
            {
                case ContextMenuAction.Rename:
                    SelectedItem.Edit();
                    break;
                // This guarded case must stay above the plain Delete case. When CanDeleteElement
                // returns false the deletion is skipped; only otherwise does the next case run.
                case ContextMenuAction.Delete when !_userInteractiveService.CanDeleteElement():
                    break;
                case ContextMenuAction.Delete:
                    OnGridProfileRemoved();
                    break;
                // Reopens the permission editor for an existing layout. Its result is ignored, so
                // cancelling leaves the layout in place.
                case ContextMenuAction.Settings:
                    var mapToConfigure = (SelectedItem.ItemContentVm as GridProfileVm)?.SecMap;
                    if (mapToConfigure == null)
                    {
                        return;
                    }

                    TrySetPermissionByProfile(mapToConfigure);
                    break;
            }
        }

        #endregion
    }
}
