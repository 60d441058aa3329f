/*
 * View model for picking face groups from a searchable list. Each FaceGroup is wrapped once in a
 * FaceDatabaseGroupVm kept in _allGroups. Groups exposes either that full list or a filtered copy
 * holding the same item objects, so selections survive filtering. Selection queries and clearing
 * work on the full list, hidden items included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using FaceRecognition.Common;
using GUISDK;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase
{
    internal class FaceGroupsSelectionPanelVm : BaseViewModel
    {
        private readonly List<FaceDatabaseGroupVm> _allGroups;

        public FaceGroupsSelectionPanelVm(ICollection<FaceGroup> faceGroups)
        {
            UnselectAllGroupsCommand = new Gardalor.GUI.RelayCommand(o => UnselectAllGroups());
            CountSelectedGroupsCommand = new Gardalor.GUI.RelayCommand(o => CountSelectedGroups());
            SearchVm = new SearchVm();
            SearchVm.TextChangedDelayed += OnSearchTextChanged;
            _allGroups = faceGroups.Select(g => new FaceDatabaseGroupVm(g)).ToList();
            Groups = _allGroups;
        }

        public ICommand UnselectAllGroupsCommand { get; }
        public ICommand CountSelectedGroupsCommand { get; }

        public SearchVm SearchVm { get; }

        public List<FaceDatabaseGroupVm> Groups
        {
            get => NotifyPropertyGet(() => Groups);
            set => NotifyPropertySet(() => Groups, value);
        }

        /// <summary>
        /// Updated only when CountSelectedGroupsCommand runs, not when an item's IsSelected
        /// changes.
        /// </summary>
        public int SelectedGroupsCount
        {
            get => NotifyPropertyGet(() => SelectedGroupsCount);
            set => NotifyPropertySet(() => SelectedGroupsCount, value);
        }

        public IEnumerable<Guid> SelectedGroupIds => _allGroups.Where(g => g.IsSelected).Select(g => g.Id);

        public void UnselectAllGroups()
        {
            foreach (FaceDatabaseGroupVm groupVm in _allGroups)
            {
                groupVm.IsSelected = false;
            }
        }

        /// <summary>
        /// Assigning a new list makes Groups raise its change notification; names are matched as
        /// case-insensitive substrings of the search text.
        /// </summary>
        private void OnSearchTextChanged(object sender, EventArgs e)
            => Groups = _allGroups.Where(g => g.Name.ContainsInvariantIgnoreCase(SearchVm.Text)).ToList();

        private void CountSelectedGroups() => SelectedGroupsCount = _allGroups.Count(g => g.IsSelected);
    }
}
