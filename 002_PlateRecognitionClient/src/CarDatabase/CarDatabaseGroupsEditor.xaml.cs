namespace PlateRecognition.Client.CarDatabase
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// The groups editor of the car database window (its view model is CarDatabaseGroupsEditorVm).
    /// Activate is raised each time the editor is shown.
    /// </summary>
    internal partial class CarDatabaseGroupsEditor : UserControl
    {
        public CarDatabaseGroupsEditor()
        {
            InitializeComponent();
        }

        public event Action Activate;

        private CarDatabaseGroupsEditorVm ViewModel => DataContext as CarDatabaseGroupsEditorVm;

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                Activate?.Invoke();
            }
        }

        /// <summary>
        /// The list's selection is copied into the view model, which deletes the groups selected.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.SelectedCarGroupList.Clear();
            foreach (CarDatabaseGroupVm item in GroupsListView.SelectedItems)
            {
                ViewModel.SelectedCarGroupList.Add(item);
            }
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ViewModel?.SelectedCarGroup?.DoubleClickCommand?.Execute(null);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl) && ViewModel != null)
                ViewModel.IsCtrlPressed = true;
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (ViewModel != null)
                ViewModel.IsCtrlPressed = false;
        }
    }
}
