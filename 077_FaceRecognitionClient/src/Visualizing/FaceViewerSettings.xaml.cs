/*
 * Shows a settings panel whose view model is built from the given visualizer parameters and
 * feature-availability flags and set as its data context. A save from the view model is raised
 * again through this control's own event before the enclosing styled window closes, while a cancel
 * only closes that window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using GUISDK.Helpers;

using GUISDK.Controls;

namespace FaceRecognition.Client.Visualizing
{
    internal partial class FaceViewerSettings : UserControl
    {
        public FaceViewerSettings(FaceVisualizerParams faceVisualizerParams, bool isAgeAvailable = false, bool isGenderAvailable = false, bool isEmotionAvailable = false, bool isOnlyIdentifiedAvailable = false)
        {
            this.InitializeComponent();

            FaceViewerSettingsVm vm = new FaceViewerSettingsVm(faceVisualizerParams);
            vm.SettingsSaved += OnSettingsSaved;
            vm.SettingsCanceled += OnSettingsCanceled;
            vm.IsAgeAvailable = isAgeAvailable;
            vm.IsGenderAvailable = isGenderAvailable;
            vm.IsEmotionAvailable = isEmotionAvailable;
            vm.IsOnlyIdentifiedAvailable = isOnlyIdentifiedAvailable;

            this.DataContext = vm;
        }

        public event Action<FaceVisualizerParams> SettingsSaved;

        private void OnSettingsSaved(FaceVisualizerParams newSettings)
        {
            // Subscribers receive the new settings before the window closes.
            this.SettingsSaved?.Invoke(newSettings);

            // If no such ancestor exists, or it is not a Window, nothing closes.
            var mcWindow = AncestorHelper.FindAncestor<McStyledWindow>(this);
            (mcWindow as Window)?.Close();
        }

        private void OnSettingsCanceled()
        {
            var mcWindow = AncestorHelper.FindAncestor<McStyledWindow>(this);
            (mcWindow as Window)?.Close();
        }
    }
}
