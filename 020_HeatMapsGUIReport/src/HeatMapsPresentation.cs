using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using HeatMaps.GUI.Report.Settings;
using Microsoft.Win32;

namespace HeatMaps.GUI.Report
{
    /// <summary>The heat maps report's result: the picture shown, the slices to choose from and the button that saves the picture.</summary>
    public class HeatMapsPresentation : UserControl
    {
        private readonly HeatMapsReportSettingsPresentationViewModel _viewModel;
        private readonly Image _map = new Image { Stretch = System.Windows.Media.Stretch.Uniform };
        private readonly ComboBox _slices = new ComboBox();
        private readonly Button _save = new Button { Content = "JPEG", HorizontalAlignment = HorizontalAlignment.Right };

        public HeatMapsPresentation(HeatMapsReportSettingsPresentationViewModel viewModel)
        {
            _viewModel = viewModel;
            DataContext = viewModel;
            _slices.SelectionChanged += (sender, e) => _viewModel.SelectedSliceIndex = _slices.SelectedIndex;
            _save.Click += (sender, e) => Save();
            var top = new DockPanel();
            DockPanel.SetDock(_save, Dock.Right);
            top.Children.Add(_save);
            top.Children.Add(_slices);
            var panel = new DockPanel();
            DockPanel.SetDock(top, Dock.Top);
            panel.Children.Add(top);
            panel.Children.Add(_map);
            Content = panel;
        }

        /// <summary>The settings changed: the pictures shown no longer answer them.</summary>
        public void OnSettingsChanged(HeatMapsReportSettingsViewModel settings)
        {
            _save.IsEnabled = false;
        }

        public void UpdateMap()
        {
            _slices.ItemsSource = _viewModel.SliceLabels;
            _slices.Visibility = _viewModel.ShowMapTimeStep ? Visibility.Visible : Visibility.Collapsed;
            _save.IsEnabled = _viewModel.BtnSaveJpgIsEnabled;
            _map.Source = null;
            if (_viewModel.CurrentPicture == null)
            {
                return;
            }
            var stream = new MemoryStream();
            _viewModel.CurrentPicture.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = stream;
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            _map.Source = image;
        }

        private void Save()
        {
            var dialog = new SaveFileDialog { FileName = _viewModel.CurrentChannelName + ".jpg", Filter = "JPEG|*.jpg" };
            if (dialog.ShowDialog(Window.GetWindow(this)) == true)
            {
                _viewModel.SaveJpg(dialog.FileName);
            }
        }
    }
}
