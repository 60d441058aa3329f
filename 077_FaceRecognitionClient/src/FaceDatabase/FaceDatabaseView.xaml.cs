namespace FaceRecognition.Client.FaceDatabase
{
    /// <summary>The face database window's content: the search, the records, the selected record's editor and the group operations.</summary>
    internal partial class FaceDatabaseView
    {
        public FaceDatabaseView()
        {
            InitializeComponent();
        }

        /// <summary>The window's back button: leaves the groups editor (saving the group being edited) or the group operations.</summary>
        public async void CloseGroupsEditorAsync()
        {
            if (!(DataContext is FaceDatabaseVm vm))
            {
                return;
            }

            if (vm.FaceDatabaseState == FaceDatabaseState.EditingGroups)
            {
                await vm.CloseGroupsEditorAsync();
            }
            else
            {
                await vm.CloseGroupOperationsModeAsync();
            }
        }
    }
}
