using System;
using System.Windows.Input;
using System.Windows.Media;
using FaceRecognition.Client.Common;
using FaceRecognition.Common;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase
{
    /// <summary>
    /// A face group as the group editor and the selection panel show it: its editable name, colour and
    /// alarm flag (IsModified once one changes, until the editor saves), its number of faces and
    /// whether it is selected.
    /// </summary>
    internal class FaceDatabaseGroupVm : BaseViewModel
    {
        public FaceDatabaseGroupVm(FaceGroup faceGroup)
        {
            Id = faceGroup.Id;
            ExternalId = faceGroup.ExternalId;
            NotifyPropertySet(() => Name, faceGroup.Name);
            NotifyPropertySet(() => Color, faceGroup.Color);
            NotifyPropertySet(() => IsAlarm, faceGroup.IsAlarm);
            DeleteGroupCommand = new RelayCommand(o => GroupDeleting?.Invoke(this));
        }

        public event Action<FaceDatabaseGroupVm> GroupDeleting;

        public Guid Id { get; }

        public string ExternalId { get; }

        public ICommand DeleteGroupCommand { get; }

        public string Name
        {
            get => NotifyPropertyGet(() => Name);
            set { NotifyPropertySet(() => Name, value); IsModified = true; }
        }

        /// <summary>The colour as ARGB.</summary>
        public int Color
        {
            get => NotifyPropertyGet(() => Color);
            set
            {
                NotifyPropertySet(() => Color, value);
                OnPropertyChanged(nameof(Brush));
                IsModified = true;
            }
        }

        public SolidColorBrush Brush => new SolidColorBrush(Color.GetColorFromInt());

        public bool IsAlarm
        {
            get => NotifyPropertyGet(() => IsAlarm);
            set { NotifyPropertySet(() => IsAlarm, value); IsModified = true; }
        }

        public bool IsModified { get; set; }

        public int FaceCount
        {
            get => NotifyPropertyGet(() => FaceCount);
            set => NotifyPropertySet(() => FaceCount, value);
        }

        public bool IsSelected
        {
            get => NotifyPropertyGet(() => IsSelected);
            set => NotifyPropertySet(() => IsSelected, value);
        }
    }
}
