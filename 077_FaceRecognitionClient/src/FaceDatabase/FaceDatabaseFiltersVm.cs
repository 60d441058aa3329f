using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FaceRecognition.Client.Common;
using FaceRecognition.Common;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase
{
    /// <summary>
    /// The search of the face database window: words of the name (each must be in the last, first or
    /// middle name), a note, groups, a photo (records whose faces are at least UnknownFaceThreshold
    /// percent alike), records with unrecognized photos, and the selected records only.
    /// </summary>
    internal class FaceDatabaseFiltersVm : BaseViewModel
    {
        public FaceDatabaseFiltersVm(FaceDatabaseClientCache cache, IWindowPresenter windowPresenter)
        {
            FaceFilterPanelVm = new FaceFilterPanelVm(cache);
            GroupsFilter = new ObservableCollection<FaceDatabaseGroupVm>();
            UnknownFaceThreshold = (int)FaceRecognition.Constants.DEFAULT_UNKNOWN_FACE_THRESHOLD;
        }

        public FaceFilterPanelVm FaceFilterPanelVm { get; }

        public ObservableCollection<FaceDatabaseGroupVm> GroupsFilter { get; }

        public string FullNameFilter
        {
            get => NotifyPropertyGet(() => FullNameFilter);
            set => NotifyPropertySet(() => FullNameFilter, value);
        }

        public IEnumerable<string> FullNameFilters => (FullNameFilter ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        public string AdditionalInfoFilter
        {
            get => NotifyPropertyGet(() => AdditionalInfoFilter);
            set => NotifyPropertySet(() => AdditionalInfoFilter, value);
        }

        public int UnknownFaceThreshold
        {
            get => NotifyPropertyGet(() => UnknownFaceThreshold);
            set => NotifyPropertySet(() => UnknownFaceThreshold, value);
        }

        public bool IsUnrecognizedFilterApplied
        {
            get => NotifyPropertyGet(() => IsUnrecognizedFilterApplied);
            set => NotifyPropertySet(() => IsUnrecognizedFilterApplied, value);
        }

        public bool IsSelectedRecordsFilterEnabled
        {
            get => NotifyPropertyGet(() => IsSelectedRecordsFilterEnabled);
            set => NotifyPropertySet(() => IsSelectedRecordsFilterEnabled, value);
        }

        public bool IsFacePhotoLoaded => FaceFilterPanelVm.IsFacePhotoLoaded;

        public byte[] SearchIndex => FaceFilterPanelVm.SearchIndex;

        public List<Guid> SelectedGroupsIds => GroupsFilter.Where(group => group.IsSelected).Select(group => group.Id).ToList();

        public bool AreFiltersApplied => !string.IsNullOrEmpty(FullNameFilter) || !string.IsNullOrEmpty(AdditionalInfoFilter) || SelectedGroupsIds.Any()
                                         || IsFacePhotoLoaded || IsUnrecognizedFilterApplied || IsSelectedRecordsFilterEnabled;

        public void UpdateGroups(IEnumerable<FaceGroup> groups)
        {
            GroupsFilter.Clear();
            foreach (FaceGroup group in groups.OrderBy(group => group.Name))
            {
                GroupsFilter.Add(new FaceDatabaseGroupVm(group));
            }
        }

        public void ClearFilters()
        {
            FullNameFilter = null;
            AdditionalInfoFilter = null;
            IsUnrecognizedFilterApplied = false;
            IsSelectedRecordsFilterEnabled = false;
            FaceFilterPanelVm.ClearPhoto();
            foreach (FaceDatabaseGroupVm group in GroupsFilter)
            {
                group.IsSelected = false;
            }
        }
    }
}
