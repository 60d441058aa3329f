/*
 * Code-behind for the archive thinning panel. It keeps the current DataContext as an
 * ArchiveThinningSettingsVm, and reacts to the first layer's checkbox by updating the view model,
 * the help button and the second layer's visibility. Turning thinning on spreads the overall min
 * and max deepness over the two layer editors. Turning it off copies the deepness of the deepest
 * enabled layer back to the max editor. When any editor loses focus, deepness and then fps values
 * are normalized by a helper.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabCameras.TabArchive
{
    /// <summary>
    /// Interaction logic for ChannelArchiveThinningSettings.xaml
    /// </summary>
    public partial class ChannelArchiveThinningSettings
    {
        #region fields

        /// <summary>
        /// Null until the DataContext is an ArchiveThinningSettingsVm; any other context resets it
        /// to null.
        /// </summary>
        private ArchiveThinningSettingsVm _vm;

        #endregion fields

        #region constructor

        public ChannelArchiveThinningSettings()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
            // Checked and Unchecked share one handler, which reads the new state from the sender.
            ArchiveThinningLayerSettingsEditor1.CheckBoxLayerEnabled.Checked += CheckBoxArchiveThinningEnabledOnChecked;
            ArchiveThinningLayerSettingsEditor1.CheckBoxLayerEnabled.Unchecked += CheckBoxArchiveThinningEnabledOnChecked;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _vm = e.NewValue as ArchiveThinningSettingsVm;
        }

        private void OnArchiveThinningSettingsFocusLost(object sender, RoutedEventArgs e)
        {
            NormalizingArchiveThinningSettingsHelper
                .NormalizeArchiveThinningDeepnessSettings(sender, MinDeepnessEditor, MaxDeepnessEditor,
                    ArchiveThinningLayerSettingsEditor1, ArchiveThinningLayerSettingsEditor2);
            NormalizingArchiveThinningSettingsHelper.NormalizeArchiveThinningFpsSettings(sender,
                ArchiveThinningLayerSettingsEditor1, ArchiveThinningLayerSettingsEditor2);
        }

        private void CheckBoxArchiveThinningEnabledOnChecked(object sender, RoutedEventArgs e)
        {
            // Changes made before a view model is attached are ignored, because the
            // ArchiveThinningEnabled setter dereferences _vm.
            if (_vm == null)
            {
                return;
            }

            // The help button depends on CheckBoxArchiveThinningEnabled, not on the sender. It
            // shows only when the archive stream is not MJPEG and that box is checked.
            var isChecked = !_vm.ChannelArchiveSettings.IsArchivingStreamMjpeg() && CheckBoxArchiveThinningEnabled.IsChecked == true;
            ArchiveThinningLayerSettingsEditor1.ArchiveThinningH264HelpButton.Visibility = isChecked
                ? Visibility.Visible
                : Visibility.Collapsed;

            var checkBox = sender as CheckBox;
            if (checkBox is null) return;
            var archiveThinkingEnabled = checkBox.IsChecked;
            ArchiveThinningEnabled = archiveThinkingEnabled;
            // The second layer's editor is visible only while the first layer is checked.
            ArchiveThinningLayerSettingsEditor2.Visibility = archiveThinkingEnabled == true
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        #endregion constructor

        /// <summary>
        /// Write-only. It stores the value in Layer1Enabled; true switches thinning on, and false
        /// or null switches it off.
        /// </summary>
        private bool? ArchiveThinningEnabled
        {
            set
            {
                _vm.Layer1Enabled = value;
                switch (value)
                {
                    case true:
                        ThinningSettingsTurnOn();
                        break;
                    default:
                        ThinningSettingsTurnOff();
                        break;
                }
            }
        }

        #region controller methods

        /// <summary>
        /// Выключили прореживание. Нужно скоординировать GUI с представителем для работы с архивом
        /// </summary>
        private void ThinningSettingsTurnOff()
        {
            // The max editor takes the second layer's deepness if that layer is checked, and the
            // first layer's otherwise.
            if (ArchiveThinningLayerSettingsEditor2.CheckBoxLayerEnabled.IsChecked == true)
            {
                MaxDeepnessEditor.Current = ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Current;
            }
            else
            {
                MaxDeepnessEditor.Current = ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Current;
            }
        }

        /// <summary>
        /// Включили прореживание. Нужно скоординировать GUI с представителем для работы с архивом
        /// </summary>
        private void ThinningSettingsTurnOn()
        {
            ArchiveThinningLayerSettingsEditor1.CheckBoxLayerEnabled.IsChecked = _vm.Layer1Enabled;
            // Turns an indeterminate (null) state into false, so the checks below see only true or
            // false.
            ArchiveThinningLayerSettingsEditor2.CheckBoxLayerEnabled.IsChecked = ArchiveThinningLayerSettingsEditor2.CheckBoxLayerEnabled.IsChecked == true;

            var layer1Enabled = ArchiveThinningLayerSettingsEditor1.CheckBoxLayerEnabled.IsChecked;
            var layer2Enabled = ArchiveThinningLayerSettingsEditor2.CheckBoxLayerEnabled.IsChecked;

            ArchiveThinningLayerSettingsEditor2.Visibility = layer1Enabled == true
                ? Visibility.Visible
                : Visibility.Collapsed;

            // Example with min 10 and max 30: the max editor becomes 10 and newMin is (10 + 30) /
            // 2 = 20. With layer 2 on, layer 2 gets current 30, layer 1 gets current 20, and both
            // get min 10. With only layer 1 on, both layers get range 10..30. With neither on,
            // only the max editor changes.
            var max = MaxDeepnessEditor.Current;
            var min = MinDeepnessEditor.Current;

            MaxDeepnessEditor.Current = min;

            var newMin = (min + max) / 2;
            if (layer2Enabled == true)
            {
                ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Current = max;
                ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Min = min;
                ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Current = newMin;
                ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Min = min;
            }
            else if (layer1Enabled == true)
            {
                ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Max = max;
                ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Min = min;
                ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Max = max;
                ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Min = min;
            }
        }

        #endregion controller methods
    }
}
