/*
 * Keeps an ordered list of grid-profile items in step with SecMapsSwitcher.Maps, which the code
 * treats as position-aligned: item i of GridsSequence corresponds to map i. Each item is built by
 * ConstructGridInSequenceItem, which subscribes to the item's events, so context-menu actions
 * (remove, move up, move down) and changes to an item's chosen grid come back here. Each such
 * change is applied to both lists at the same index. The interval and the name are written through
 * to the same switcher. IsAvailableProfileGridsEmpty follows the shared available-profiles
 * collection through its CollectionChanged event.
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
using Configurator.TabProfiles.Profiles;
using GUISDK;

namespace Configurator.TabProfiles.GridsAutoSwitching
{
    internal class GridsSequenceVm : NamedEditableItemVm
    {
        public const int DefaultIntervalBetweenMapSecs = 10;

        /// <summary>
        /// Shared with every item created here, so all items offer the same choices and AddProfile
        /// picks from it.
        /// </summary>
        private readonly ReadOnlyObservableCollection<GridProfileVm> _availableProfileGrids;

        public event Action NewProfileGridRequested;

        public GridsSequenceVm(
            SecMapsSwitcher secMapsSwitcher,
            IEnumerable<GridProfileVm> profileGrids,
            ReadOnlyObservableCollection<GridProfileVm> availableProfileGrids)
            : base(secMapsSwitcher.Name)
        {
            SecMapsSwitcher = secMapsSwitcher;
            _availableProfileGrids = availableProfileGrids;

            GridsSequence = new ObservableCollection<OneGridInSequenceVm>();
            foreach (var gridProfileVm in profileGrids)
            {
                // Items are added without touching Maps, so the switcher's maps are expected to
                // already match profileGrids in order.
                var gridInSequenceVm = ConstructGridInSequenceItem(gridProfileVm);
                GridsSequence.Add(gridInSequenceVm);
            }
            
            // Selects the first item, or null when the sequence is empty.
            SelectedItem = GridsSequence.FirstOrDefault();

            // Goes through the property setter, so the value read from the switcher is also
            // written back to it.
            IntervalBetweenGridSwitchSecs = SecMapsSwitcher.Interval;

            AddCommand = new RelayCommand(AddProfile);
            CreateNewProfileGridCommand = new RelayCommand(CreateNewProfileGrid);

            // The handler reads _availableProfileGrids.Count, so it is attached only when the
            // collection exists.
            if (_availableProfileGrids != null)
            {
                ((INotifyCollectionChanged)_availableProfileGrids).CollectionChanged += OnAvailableProfileGridsChanged;
            }

            IsAvailableProfileGridsEmpty = _availableProfileGrids == null || _availableProfileGrids.Count == 0;
        }
        
        public SecMapsSwitcher SecMapsSwitcher { get; }

        public ObservableCollection<OneGridInSequenceVm> GridsSequence { get; }

        public OneGridInSequenceVm SelectedItem
        {
            get => NotifyPropertyGet(() => SelectedItem);
            set => NotifyPropertySet(() => SelectedItem, value);
        }

        public int IntervalBetweenGridSwitchSecs
        {
            get => NotifyPropertyGet(() => IntervalBetweenGridSwitchSecs);
            set
            {
                NotifyPropertySet(() => IntervalBetweenGridSwitchSecs, value);
                // Writes through immediately, so the switcher's interval changes on every edit,
                // not only on save.
                SecMapsSwitcher.Interval = value;
            }
        }

        public ICommand AddCommand { get; }

        public ICommand CreateNewProfileGridCommand { get; }

        public bool IsAvailableProfileGridsEmpty
        {
            get => NotifyPropertyGet(() => IsAvailableProfileGridsEmpty);
            set => NotifyPropertySet(() => IsAvailableProfileGridsEmpty, value);
        }

        public void RemoveGridProfile(GridProfileVm gridProfileVm)
        {
            // ToList snapshots the matches first, because removing from GridsSequence while
            // enumerating it directly would throw.
            foreach (var gridInSequenceVm in GridsSequence.Where(oneGridInSequenceVm => oneGridInSequenceVm.SelectedGridItem == gridProfileVm).ToList())
            {
                GridsSequence.Remove(gridInSequenceVm);
                // Called once per removed item, so a profile used twice in the sequence leads to
                // two removal calls.
                RemoveMap(gridProfileVm.SecMap);
            }
        }

        protected override void NotifyNameChanged(string newName)
        {
            // A null or empty name is not copied, so the switcher keeps its previous name.
            if (SecMapsSwitcher != null && !string.IsNullOrEmpty(newName))
            {
                SecMapsSwitcher.Name = newName;
            }
        }

        private void AddProfile(object obj)
        {
            // Prefers the first available profile not yet in the sequence, else repeats the first
            // one; with A, B, C available and A, B in the sequence, C is added, and with all three
            // present, A is added again.
            var selectedGridProfile =
                _availableProfileGrids.FirstOrDefault(
                    item => GridsSequence.All(gridProfileVm => gridProfileVm.SelectedGridItem != item))
                ?? _availableProfileGrids.FirstOrDefault();
            if (selectedGridProfile == null)
            {
                return;
            }

            var gridInSequenceVm = ConstructGridInSequenceItem(selectedGridProfile);
            GridsSequence.Add(gridInSequenceVm);
            AddMap(selectedGridProfile.SecMap);
            SelectedItem = gridInSequenceVm;
        }

        private void CreateNewProfileGrid(object obj)
        {
            NewProfileGridRequested?.Invoke();
        }

        private void OnItemCommandExecuted(ContextMenuAction menuAction)
        {
            // Every action applies to the currently selected item, not to whichever item raised
            // it.
            var selectedItem = SelectedItem;
            if (selectedItem == null)
            {
                return;
            }

            switch (menuAction)
            {
                case ContextMenuAction.Remove:
                    OnItemRemoved();
                    break;
                case ContextMenuAction.MoveDown:
                    MoveDownItem(selectedItem);
                    break;
                case ContextMenuAction.MoveUp:
                    MoveUpItem(selectedItem);
                    break;
                default:
                    // Only Remove, MoveDown and MoveUp are handled; any other value throws.
                    throw new ArgumentOutOfRangeException(nameof(menuAction), menuAction, null);
            }
        }

        private void MoveDownItem(OneGridInSequenceVm selectedItem)
        {
            var itemIndex = GridsSequence.IndexOf(selectedItem);

            // The last item has nothing below it to swap with, and an item that is not found (-1) is ignored.
            if (itemIndex < 0 || itemIndex >= GridsSequence.Count - 1)
            {
                return;
            }

            var nextIndex = itemIndex + 1;
            MoveMapAndGrid(itemIndex, nextIndex);
        }

        private void MoveUpItem(OneGridInSequenceVm selectedItem)
        {
            var itemIndex = GridsSequence.IndexOf(selectedItem);

            // Index 0 has nothing above it, and -1 means the item was not found.
            if (itemIndex <= 0)
            {
                return;
            }

            var prevIndex = itemIndex - 1;
            MoveMapAndGrid(itemIndex, prevIndex);
        }

        private void MoveMapAndGrid(int oldIndex, int newIndex)
        {
            // Both lists get the same move, which keeps map i aligned with item i.
            MoveMap(oldIndex, newIndex);
            GridsSequence.Move(oldIndex, newIndex);
        }

        private void OnItemRemoved()
        {
            var selectedItem = SelectedItem;
            if(selectedItem == null)
            {
                return;
            }

            // Detaching the handlers stops the removed item from acting on this sequence later.
            selectedItem.ItemCommandExecuted -= OnItemCommandExecuted;
            selectedItem.ItemSecMapChanged -= OnItemSecMapChanged;
            // Read before the removal, because IndexOf returns -1 once the item is gone.
            var itemIndex = GridsSequence.IndexOf(selectedItem);
            // The neighbour after the item is preferred, else the one before it; removing the only
            // item leaves the selection null.
            SelectedItem = GridsSequence.NextOrDefault(selectedItem) ?? GridsSequence.PreviousOrDefault(selectedItem);
            GridsSequence.Remove(selectedItem);

            var profile = selectedItem.SelectedGridItem;
            if (profile == null || itemIndex < 0)
            {
                return;
            }

            // Removes the map by the item's old position, relying on the two lists being aligned.
            SecMapsSwitcher.Maps.RemoveAt(itemIndex);
        }

        private void OnItemSecMapChanged(OneGridInSequenceVm sender, GridProfileVm gridProfileVm)
        {
            var index = GridsSequence.IndexOf(sender);
            if (index < 0)
            {
                return;
            }

            // The item keeps its position, so only the map at that index is swapped.
            ReplaseMapByIndex(index, gridProfileVm.SecMap);
        }

        private void RemoveMap(SecMap secMap)
        {
            // A map whose Id is not in the list is skipped.
            if (SecMapsSwitcher.Maps.All(x => x.Id != secMap.Id))
            {
                return;
            }

            SecMapsSwitcher.Maps.Remove(secMap);
        }

        private void MoveMap(int oldIndex, int newIndex)
        {
            // For [a, b, c] moved from 1 to 2: RemoveAt(1) gives [a, c], then Insert(2, b) gives
            // [a, c, b], matching ObservableCollection.Move.
            var secMap = SecMapsSwitcher.Maps[oldIndex];
            SecMapsSwitcher.Maps.RemoveAt(oldIndex);
            SecMapsSwitcher.Maps.Insert(newIndex, secMap);
        }

        private void AddMap(SecMap secMap)
        {
            SecMapsSwitcher.Maps.Add(secMap);
        }

        private void ReplaseMapByIndex(int index, SecMap secMap)
        {
            SecMapsSwitcher.Maps[index] = secMap;
        }

        private OneGridInSequenceVm ConstructGridInSequenceItem(GridProfileVm selectedGridProfile)
        {
            // Handlers attached here are detached in OnItemRemoved.
            var newItem = new OneGridInSequenceVm(_availableProfileGrids, selectedGridProfile);
            newItem.ItemCommandExecuted += OnItemCommandExecuted;
            newItem.ItemSecMapChanged += OnItemSecMapChanged;

            return newItem;
        }

        private void OnAvailableProfileGridsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Recomputed on every add, remove or reset of the shared collection.
            IsAvailableProfileGridsEmpty = _availableProfileGrids.Count == 0;
        }
    }
}
