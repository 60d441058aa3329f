/*
 * Code-behind for the database list view. It copies the list selection into the view model, tracks
 * the Ctrl key and forwards record double-clicks to the selected record's command. It also relays
 * the groups editor's activation as ActivateGroupsEditor for the presenter. It reaches the view
 * model only through the field set when the data context changes.
 */
namespace PlateRecognition.Client.CarDatabase
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using GUISDK;
    using GUISDK.Controls;

    /// <summary>
    /// Логика взаимодействия для CarDatabaseView.xaml
    /// </summary>
    internal partial class CarDatabaseView : UserControl
    {
        private CarDatabaseVm _carDatabaseVm;

        public event Action ActivateGroupsEditor;

        public CarDatabaseView()
        {
            InitializeComponent();
            // Rebuilds SelectedRecordList from scratch on each change, casting every selected item
            // to a record view model. It scrolls only when exactly one record is selected and
            // SelectedRecord is set.
            CatalogListView.SelectionChanged += (sender, args) =>
            {
                _carDatabaseVm.SelectedRecordList.Clear();
                foreach (var item in CatalogListView.SelectedItems)
                {
                    _carDatabaseVm.SelectedRecordList.Add((CarDatabaseRecordVm)item);
                }
                if (_carDatabaseVm?.SelectedRecord != null)
                {
                    if (_carDatabaseVm?.SelectedRecordList.Count == 1)
                    {
                        CatalogListView.ScrollIntoView(_carDatabaseVm?.SelectedRecord);
                    }
                }
            };
            CarDatabaseGroupsEditor.Activate += CarDatabaseGroupsEditorOnActivate;
        }

        public void ShowInfo(string errorMessage)
        {
            McMessageBox.ShowInfo(this, errorMessage);
        }

        /// <summary>
        /// Closing the editor here only clears group editing mode; the presenter calls this for the
        /// window's Back button.
        /// </summary>
        public void CloseGroupsEditor()
        {
            _carDatabaseVm.IsInGroupEditingMode = false;
        }


        private void CarDatabaseGroupsEditorOnActivate()
        {
            ActivateGroupsEditor?.Invoke();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // Any data context other than a CarDatabaseVm sets the field to null.
            _carDatabaseVm = args.NewValue as CarDatabaseVm;
        }

        private void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.LeftCtrl || e.Key == System.Windows.Input.Key.RightCtrl)
                _carDatabaseVm.IsCtrlPressed = true;
        }

        private void OnRecordDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _carDatabaseVm?.SelectedRecord?.DoubleClickCommand?.Execute(null);
        }

        private void OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Any key release clears the flag, not only a Ctrl release.
            _carDatabaseVm.IsCtrlPressed = false;
        }
    }
}
