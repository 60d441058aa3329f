using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using FaceRecognition.Client.Common;
using FaceRecognition.Common;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase
{
    /// <summary>
    /// A record of the face database as its window shows and edits it: the person's names and note,
    /// the database's groups it belongs to, and its photos (loaded from the server's face patterns
    /// when the record is made; a photo added from a frame is sent to the server, which finds the face
    /// and its index). GetRecord, GetFacePatterns and Indices give what the window saves.
    /// </summary>
    internal class FaceDatabaseRecordVm : BaseViewModel, IDisposable
    {
        private readonly FaceDatabaseClientCache _cache;
        private FaceRecord _record;
        private bool _isChanged;

        public FaceDatabaseRecordVm(FaceDatabaseClientCache cache, FaceRecord record, List<FaceGroup> groups, ICommand saveRecordCommand, bool isDatabaseAvailableForAdding)
        {
            _cache = cache;
            _record = record;
            SaveRecordCommand = saveRecordCommand;
            IsDatabaseAvailableForAdding = isDatabaseAvailableForAdding;
            Photos = new ObservableCollection<FacePhotoVm>();
            FaceSelectorVm = new FaceSelectorVm();
            Groups = groups.Select(group => new FaceDatabaseGroupVm(group) { IsSelected = record.Groups.Any(g => g.Id == group.Id) }).ToList();
            foreach (FaceDatabaseGroupVm group in Groups)
            {
                group.IsModified = false;
                group.PropertyChanged += OnGroupPropertyChanged;
            }

            ReadRecord();
            SelectCommand = new RelayCommand(o => SelectedRecordChanged?.Invoke(this));
            DeleteRecordCommand = new RelayCommand(o => RecordDeleting?.Invoke());
            FindPhotoDuplicatesCommand = new RelayCommand(o => PhotoDuplicatesFinding?.Invoke());
            ConfirmRecordCommand = new RelayCommand(o => RecordConfirmed?.Invoke());
            PhotosLoading = LoadPhotosAsync();
        }

        public event Action RecordDeleting;
        public event Action PhotoDuplicatesFinding;
        public event Action<FaceDatabaseRecordVm> SelectedRecordChanged;
        public event Action<GroupsAttachEventArgs> GroupsAttachStatusChanged;
        public event Action UnrecognizedPhotoAdding;
        public event Action UnrecognizedPhotoDeleting;
        public event Action RecordConfirmed;

        public ICommand SaveRecordCommand { get; }
        public ICommand OpenGroupsEditorCommand { get; set; }
        public ICommand SelectCommand { get; }
        public ICommand DeleteRecordCommand { get; }
        public ICommand FindPhotoDuplicatesCommand { get; }
        public ICommand ConfirmRecordCommand { get; }

        /// <summary>Completes when the record's stored photos are loaded.</summary>
        public Task PhotosLoading { get; }

        public bool IsDatabaseAvailableForAdding { get; }

        public Guid Id => _record.Id;

        public DateTime CreationTimeLocal => _record.CreationTimeUtc.ToLocalTime();

        public List<FaceDatabaseGroupVm> Groups { get; }

        public ObservableCollection<FacePhotoVm> Photos { get; }

        public FaceSelectorVm FaceSelectorVm { get; }

        public FacePhotoVm SelectedItem
        {
            get => NotifyPropertyGet(() => SelectedItem);
            set => NotifyPropertySet(() => SelectedItem, value);
        }

        public bool IsReadonly
        {
            get => NotifyPropertyGet(() => IsReadonly);
            set => NotifyPropertySet(() => IsReadonly, value);
        }

        public bool IsSelected
        {
            get => NotifyPropertyGet(() => IsSelected);
            set => NotifyPropertySet(() => IsSelected, value);
        }

        public string FirstName
        {
            get => NotifyPropertyGet(() => FirstName);
            set { NotifyPropertySet(() => FirstName, value); Changed(); }
        }

        /// <summary>The last name.</summary>
        public string SecondName
        {
            get => NotifyPropertyGet(() => SecondName);
            set { NotifyPropertySet(() => SecondName, value); Changed(); }
        }

        public string Patronymic
        {
            get => NotifyPropertyGet(() => Patronymic);
            set { NotifyPropertySet(() => Patronymic, value); Changed(); }
        }

        public string AdditionalInfo
        {
            get => NotifyPropertyGet(() => AdditionalInfo);
            set { NotifyPropertySet(() => AdditionalInfo, value); Changed(); }
        }

        /// <summary>"Last First Patronymic", without the empty parts.</summary>
        public string UserFullName => string.Join(" ", new[] { SecondName, FirstName, Patronymic }.Where(part => !string.IsNullOrEmpty(part)));

        /// <summary>Each photo's index, null for a photo without a face (the server stores both).</summary>
        public List<byte[]> Indices => Photos.Select(photo => photo.FaceSelectorVm.FaceData?.Index).ToList();

        /// <summary>
        /// Adds a photo taken from a frame: the server finds the face on it and its index. A photo on
        /// which it finds none is kept unrecognized (UnrecognizedPhotoAdding).
        /// </summary>
        public async void AddFacePhotoFromFrame(BitmapFrame frame)
        {
            try
            {
                var pattern = new FacePattern { Photo = ImageCompressed24BitExtension.GetCompressedImage(frame) };
                FaceData faceData = (await _cache.GetFaceDataAsync(pattern)).FaceData;
                await AddPhotoAsync(pattern, faceData);
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Failed to add a photo to the record " + Id);
            }
        }

        /// <summary>Adds a photo with the face the server found on it (faceData null: none).</summary>
        public Task AddPhotoAsync(FacePattern pattern, FaceData faceData)
        {
            if (faceData != null)
            {
                pattern.FaceLeft = faceData.FaceLeft;
                pattern.FaceTop = faceData.FaceTop;
                pattern.FaceWidth = faceData.FaceWidth;
                pattern.FaceHeight = faceData.FaceHeight;
                pattern.BinaryIndex = faceData.Index == null ? null : new FaceCompressedIndex(faceData.Index, 1);
            }

            bool wasRecognizable = Photos.All(photo => photo.IsRecognizable);
            var photoVm = new FacePhotoVm(pattern, FacePhotoState.NotProcessed);
            Photos.Add(photoVm);
            SelectedItem = photoVm;
            if (wasRecognizable && !photoVm.IsRecognizable)
            {
                UnrecognizedPhotoAdding?.Invoke();
            }

            Changed();
            return Task.CompletedTask;
        }

        public void RemovePhoto(FacePhotoVm photo)
        {
            Photos.Remove(photo);
            if (!photo.IsRecognizable && Photos.All(p => p.IsRecognizable))
            {
                UnrecognizedPhotoDeleting?.Invoke();
            }

            Changed();
        }

        public bool IsFaceDataBaseRecordChanged()
        {
            return _isChanged;
        }

        /// <summary>Writes the chosen groups into the record (the groups editor's counts follow).</summary>
        public void UpdateGroupsInRecord()
        {
            _record.Groups = Groups.Where(group => group.IsSelected).Select(ToFaceGroup).ToList();
        }

        /// <summary>The edit is stored: the record becomes the edited one.</summary>
        public void UpdateFaceDatabaseRecord()
        {
            _record = GetRecord();
            _isChanged = false;
        }

        public FaceRecord GetRecord()
        {
            return new FaceRecord
            {
                Id = _record.Id,
                LastName = SecondName,
                FirstName = FirstName,
                Patronymic = Patronymic,
                AdditionalInfo = AdditionalInfo,
                CreationTimeUtc = _record.CreationTimeUtc,
                Groups = _record.Groups.ToList()
            };
        }

        public FacePatterns GetFacePatterns()
        {
            return new FacePatterns { Array = Photos.Select(photo => photo.FacePattern).ToList() };
        }

        /// <summary>Puts the record in (isMember) or out of the groups; the record counts as changed.</summary>
        public void ChangeMembershipInGroups(IEnumerable<Guid> groupIds, bool isMember)
        {
            var ids = new HashSet<Guid>(groupIds);
            foreach (FaceDatabaseGroupVm group in Groups.Where(group => ids.Contains(group.Id)))
            {
                group.IsSelected = isMember;
            }

            UpdateGroupsInRecord();
        }

        /// <summary>Drops unsaved edits of the names and shows the record read-only.</summary>
        public void GotoReadonlyMode()
        {
            ReadRecord();
            IsReadonly = true;
        }

        public void Dispose()
        {
            foreach (FaceDatabaseGroupVm group in Groups)
            {
                group.PropertyChanged -= OnGroupPropertyChanged;
            }
        }

        private void ReadRecord()
        {
            NotifyPropertySet(() => FirstName, _record.FirstName);
            NotifyPropertySet(() => SecondName, _record.LastName);
            NotifyPropertySet(() => Patronymic, _record.Patronymic);
            NotifyPropertySet(() => AdditionalInfo, _record.AdditionalInfo);
            _isChanged = false;
        }

        private void Changed()
        {
            _isChanged = true;
            OnPropertyChanged(nameof(UserFullName));
        }

        private void OnGroupPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(FaceDatabaseGroupVm.IsSelected))
            {
                return;
            }

            var group = (FaceDatabaseGroupVm)sender;
            Changed();
            GroupsAttachStatusChanged?.Invoke(new GroupsAttachEventArgs(group, group.IsSelected));
        }

        private async Task LoadPhotosAsync()
        {
            try
            {
                Dictionary<Guid, FacePatterns> patterns = await _cache.GetFacePatternsAsync(new List<Guid> { Id });
                if (patterns == null || !patterns.TryGetValue(Id, out FacePatterns stored))
                {
                    return;
                }

                // The load resumes on the thread that made the record (the window's), which owns Photos.
                foreach (FacePattern pattern in stored.Array)
                {
                    Photos.Insert(Photos.Count, new FacePhotoVm(pattern, FacePhotoState.Confirmed));
                }

                SelectedItem = SelectedItem ?? Photos.FirstOrDefault();
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Failed to load the photos of the record " + Id);
            }
        }

        private static FaceGroup ToFaceGroup(FaceDatabaseGroupVm group)
        {
            return new FaceGroup(group.Id, group.ExternalId, group.Name, group.Color, group.IsAlarm, "");
        }
    }
}
