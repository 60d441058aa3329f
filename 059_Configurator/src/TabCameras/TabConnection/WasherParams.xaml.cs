/*
 * Code-behind for a washer settings control that, once loaded, swaps its data context from the
 * wrapping view model to its washer parameters and syncs the after-wash preset checkbox with them.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor.RealTimeFrameProviding;

namespace Configurator.TabCameras.TabConnection
{
    public partial class WasherParams : UserControl
    {
        public WasherParams()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var vm = DataContext as WasherParamsVm;
            // On a later Loaded event the context is already the parameters object, so this
            // returns early.
            if (vm == null)
                return;
            DataContext = vm.WasherParameters;
            var washerParams = (BewardWasherParameters)vm.WasherParameters;
            ChbAfterWashPreset.IsChecked = washerParams.AfterWashPresetNumber != null;
        }

        /// <summary>
        /// Clearing the checkbox removes the preset number.
        /// </summary>
        private void chbAfterWashPreset_Unchecked(object sender, RoutedEventArgs e)
        {
            ((BewardWasherParameters)DataContext).AfterWashPresetNumber = null;
        }
    }
}
