/*
 * Backs the face database group editor by keeping an observable list of group view models, sorted
 * by name, with a face count for each group. Add, rename, recolor and delete actions become calls
 * on the shared face database client cache. Selecting a different group first saves the group
 * being left if it was modified, so edits are stored on navigation as well as through the save
 * command. Every group placed in the list gets this editor's deletion handler, and the handler is
 * detached when the list is rebuilt or a group is deleted. GroupsUpdated is raised after adds,
 * deletes and updates reach the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor;
using Gardalor.GUI;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.FaceDatabase.ColorPicker;
using FaceRecognition.Common;
using GUISDK;
using GUISDK.Helpers;
using Localization;

namespace FaceRecognition.Client.FaceDatabase
{
    internal class FaceDatabaseGroupEditorVm : BaseViewModel
    {
        /// <summary>
        /// Shows the duplicate-name error and the delete confirmation; the constructor does not
        /// assign it.
        /// </summary>
        [InjectableField] private readonly IUserInteractiveService _userInteractiveService;

        private readonly FaceDatabaseClientCache _faceDatabaseCache;

        public FaceDatabaseGroupEditorVm(FaceDatabaseClientCache faceDatabaseCache)
        {
            _faceDatabaseCache = faceDatabaseCache;

            // Only saving goes through the async command with an error callback; the other
            // commands run async void handlers that catch and log their own exceptions.
            SaveGroupCommand = new AsyncRelayCommand(SaveGroupAsync,
                e => LogManager.LogException(e, "Error while saving group"));
            AddGroupCommand = new RelayCommand(AddNewGroupAsync);
            UpdateGroupsCommand = new RelayCommand(UpdateGroupsListAsync);
            ExportFaceGroupsReportCommand = new RelayCommand(ExportFaceGroupsReportAsync);

            Groups = new ObservableCollection<FaceDatabaseGroupVm>();
            ColorPickerVm = new ColorPickerForGroupsVm();
        }

        /// <summary>
        /// Raised after a group is added, deleted or updated in the list, so listeners can reload
        /// their group data.
        /// </summary>
        public event Action GroupsUpdated;

        public FaceDatabaseGroupVm SelectedFaceGroup
        {
            get { return NotifyPropertyGet(() => SelectedFaceGroup); }
            set
            {
                // The save is started before the new value is stored, so it captures the group
                // being left; only the wait for its completion is queued.
                var pendingSave = SaveGroupAsync();
                Invoking.BeginInvokeIfRequired(async () => await pendingSave);
                NotifyPropertySet(() => SelectedFaceGroup, value);

                // Reads back the stored value so the color picker follows the newly selected
                // group.
                ColorPickerVm.SelectedFaceGroup = SelectedFaceGroup;
            }
        }

        public ObservableCollection<FaceDatabaseGroupVm> Groups
        {
            get { return NotifyPropertyGet(() => Groups); }
            private set { NotifyPropertySet(() => Groups, value); }
        }

        public ColorPickerForGroupsVm ColorPickerVm
        {
            get { return NotifyPropertyGet(() => ColorPickerVm); }
            set { NotifyPropertySet(() => ColorPickerVm, value); }
        }

        public ICommand AddGroupCommand { get; }

        public ICommand SaveGroupCommand { get; }

        public ICommand UpdateGroupsCommand { get; }

        public ICommand ExportFaceGroupsReportCommand { get; }

        /// <summary>
        /// Saves the selected group only when it is marked modified, building a plain FaceGroup
        /// from the view model with an empty last argument and passing it to UpdateGroupAsync.
        /// </summary>
        public async Task SaveGroupAsync()
        {
            if (SelectedFaceGroup == null)
                return;

            if (!SelectedFaceGroup.IsModified)
                return;

            // The flag is cleared before awaiting, so a second call made while this save is in
            // flight, for example from a selection change, returns early instead of saving the
            // same edit twice.
            SelectedFaceGroup.IsModified = false;

            var faceGroup = new FaceGroup(SelectedFaceGroup.Id, SelectedFaceGroup.ExternalId, SelectedFaceGroup.Name,
                SelectedFaceGroup.Color, SelectedFaceGroup.IsAlarm, "");

            await UpdateGroupAsync(faceGroup);
        }

        /// <summary>
        /// Reloads groups and records from the cache and rebuilds the list; with needUpdateCache
        /// true the cache is refreshed before reading.
        /// </summary>
        public async Task UpdateGroupsListAsync(bool needUpdateCache = false)
        {
            var groups = await GetGroupsAsync(needUpdateCache);
            var records = await _faceDatabaseCache.GetRecordsAsync();
            FillGroups(groups, records.Values);
        }

        /// <summary>
        /// Changes the face count of one listed group by one when a face is attached to it or
        /// detached from it; events for groups not in the list are ignored.
        /// </summary>
        public void UpdateGroupsFacesCounter(GroupsAttachEventArgs eventArgs)
        {
            if (eventArgs == null)
                return;

            var modifiedGroup = eventArgs.Group;
            var isAttached = eventArgs.IsAttached;

            var existingGroup = Groups.FirstOrDefault(g => g.Id == modifiedGroup.Id);
            if (existingGroup == null)
                return;

            if (isAttached)
                existingGroup.FaceCount++;
            else
                existingGroup.FaceCount--;
        }

        /// <summary>
        /// Handler of UpdateGroupsCommand: pending edits are saved before the list is rebuilt from
        /// a refreshed cache, so the reload includes them.
        /// </summary>
        private async void UpdateGroupsListAsync(object o)
        {
            try
            {
                await SaveGroupAsync();
                await UpdateGroupsListAsync(true);
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Error while loading groups");
            }
        }

        /// <summary>
        /// Deletion request raised by a group view model. Selecting the group first, which also
        /// saves the group being left, lets DeleteGroupAsync act on SelectedFaceGroup.
        /// </summary>
        private async void OnGroupDeleting(FaceDatabaseGroupVm selectedFaceGroup)
        {
            try
            {
                SelectedFaceGroup = selectedFaceGroup;
                await DeleteGroupAsync();
            }
            catch
            {
                LogManager.LogError("Error while deleting group");
            }
        }

        private async void AddNewGroupAsync(object o)
        {
            try
            {
                // Every new group starts with an empty name and this fixed default color.
                var color = BrushColorIntConverterHelper.GetIntFromColor(
                    ColorStringToBrushConverter.Convert("#FF5C00").Color);

                var faceGroup = new FaceGroup(Guid.NewGuid(), string.Empty,
                    string.Empty, color, false, "");

                // New groups always have an empty name, so this check fails while another group is
                // still unnamed: adding twice without renaming the first group shows the
                // duplicate-name error on the second attempt.
                if (Groups.Any(gr => gr.Name == faceGroup.Name && gr.Id != faceGroup.Id))
                {
                    _userInteractiveService.ShowError(Strings.AutoVPRSPlugin.CarCatalog.ErorrTheSameGroupName);
                    return;
                }

                // The cache is updated before the list, so a failed add leaves the list untouched
                // and is only logged.
                await _faceDatabaseCache.AddGroupsAsync(new List<FaceGroup> { faceGroup });
                SelectedFaceGroup = new FaceDatabaseGroupVm(faceGroup);
                SelectedFaceGroup.GroupDeleting += OnGroupDeleting;
                // Inserted at the top rather than in name order; the next FillGroups call sorts it
                // into place.
                Groups.Insert(0, SelectedFaceGroup);
                GroupsUpdated?.Invoke();
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Error while adding group");
            }
        }

        private async Task<List<FaceGroup>> GetGroupsAsync(bool needUpdateCache)
        {
            if (needUpdateCache)
                await _faceDatabaseCache.UpdateCacheAsync();

            return await _faceDatabaseCache.GetGroupsAsync();
        }

        /// <summary>
        /// Asks the user to confirm, then removes the selected group from the cache and from the
        /// list, and selects the first remaining group, or null when none is left.
        /// </summary>
        private async Task DeleteGroupAsync()
        {
            var faceGroup = SelectedFaceGroup;
            if (faceGroup == null)
                return;

            if (!_userInteractiveService.GetUserConfirmation(string.Format(Strings.FaceRecognitionPlugin.Catalog.SureRemoveGroup,
                faceGroup.Name)))
                return;

            var group = Groups.FirstOrDefault(a => a.Id == faceGroup.Id);
            // Returns quietly when no listed group has the selected group's id.
            if (group == null)
                return;

            try
            {
                await _faceDatabaseCache.RemoveGroupsAsync(new List<Guid> { group.Id });
                // The handler is detached only after the cache removal succeeds; on failure the
                // group stays listed and subscribed.
                group.GroupDeleting -= OnGroupDeleting;
                Groups.Remove(group);
                GroupsUpdated?.Invoke();
                SelectedFaceGroup = Groups.FirstOrDefault();
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Error while deleting face database group");
            }
        }

        /// <summary>
        /// Saves one group unless its name clashes with another listed group. On a clash it shows
        /// an error and reloads the list from the cache without refreshing it, which discards the
        /// rename.
        /// </summary>
        private async Task UpdateGroupAsync(FaceGroup faceGroup)
        {
            try
            {
                if (Groups.Any(gr => gr.Name == faceGroup.Name && gr.Id != faceGroup.Id))
                {
                    _userInteractiveService.ShowError(Strings.AutoVPRSPlugin.CarCatalog.ErorrTheSameGroupName);
                    await UpdateGroupsListAsync();
                }
                else
                {
                    await _faceDatabaseCache.UpdateGroupsAsync(new List<FaceGroup> { faceGroup });
                }

                if (SelectedFaceGroup == null)
                    return;

                var existingGroup = Groups.FirstOrDefault(a => a.Id == SelectedFaceGroup.Id);
                if (existingGroup == null)
                    return;

                // Removing before adding keeps exactly one deletion handler attached, however many
                // times a group is saved.
                SelectedFaceGroup.GroupDeleting -= OnGroupDeleting;
                SelectedFaceGroup.GroupDeleting += OnGroupDeleting;
                // Copies the edited fields onto the list entry that has the selected group's id.
                existingGroup.Color = SelectedFaceGroup.Color;
                existingGroup.IsAlarm = SelectedFaceGroup.IsAlarm;
                existingGroup.Name = SelectedFaceGroup.Name;
                GroupsUpdated?.Invoke();
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Error while updating face database group");
            }
        }

        /// <summary>
        /// Rebuilds the list from the given groups, sorted by name, and restores the earlier
        /// selection by id.
        /// </summary>
        private void FillGroups(IReadOnlyCollection<FaceGroup> groups, IReadOnlyCollection<FaceRecord> records)
        {
            var selectedFaceGroupId = SelectedFaceGroup != null ? SelectedFaceGroup.Id : Guid.Empty;
            foreach (var groupVm in Groups)
            {
                // Old view models are detached before clearing, so discarded groups no longer call
                // OnGroupDeleting.
                groupVm.GroupDeleting -= OnGroupDeleting;
            }

            Groups.Clear();

            // With no groups the list stays empty and the selection is left as it was.
            if (groups == null)
                return;

            foreach (var faceGroup in groups.OrderBy(group => group.Name)
                .Select(faceGroup => new FaceDatabaseGroupVm(faceGroup)))
            {
                Groups.Add(faceGroup);
                faceGroup.GroupDeleting += OnGroupDeleting;
            }

            foreach (var group in Groups)
            {
                // Counts records whose group list contains this group's id. With three records,
                // two of them in group A, A gets 2; a record in several groups counts once for
                // each.
                group.FaceCount = records.Count(r => r.Groups.Select(faceGroup => faceGroup.Id).Contains(group.Id));
            }

            // Keeps the earlier selection when its id is still present, otherwise falls back to
            // the first group, or null for an empty list.
            SelectedFaceGroup = Groups.FirstOrDefault(group => group.Id == selectedFaceGroupId)
                    ?? Groups.FirstOrDefault();
        }

        /// <summary>
        /// Exports the current group list together with the total number of records in the cache.
        /// </summary>
        private async void ExportFaceGroupsReportAsync(object obj)
        {
            try
            {
                var faceGroupsReportExporter = new FaceGroupsReportExporter();
                var records = await _faceDatabaseCache.GetRecordsAsync();
                await faceGroupsReportExporter.ExportReportAsync(Groups, records.Count);
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Error while exporting face groups report");
            }
        }
    }
}
