using System;
using System.Windows;
using CommonTools.Algorithms.Tracking;

namespace Tracking.Client
{
    /// <summary>
    /// The tracking analyst's settings of one channel: the alert zones drawn over the live video.
    /// </summary>
    internal partial class TrackingSettingsWindow : Window
    {
        public TrackingSettingsWindow(TrackingChannelViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            DirectionBox.ItemsSource = Enum.GetValues(typeof(AlertZoneDirection));
            ZoneDrawing.RtViewer.Play(viewModel.ChannelId);
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
