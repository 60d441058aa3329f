/*
 * Whenever a ServersConfigEditorVm becomes the data context, this wrapper creates the main server
 * view model from that editor's factory and shows it in MainServerView. It wires storage
 * notifications down to the main view model and camera and license notifications back up to the
 * editor. It then restores any remembered server and runs FinishLoading, and it disposes the main
 * view model on unload.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabServers
{
    public partial class ServersConfigEditorWrapper
    {
        /// <summary>
        /// Holds the view model created for the latest data context and is replaced on each change.
        /// </summary>
        private MainServerVm _mainServerVm;

        public ServersConfigEditorWrapper()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            _mainServerVm?.Dispose();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A cleared data context leaves the current wiring in place and creates nothing.
            if (DataContext == null)
            {
                return;
            }

            // The cast throws InvalidCastException if the data context is anything other than a
            // ServersConfigEditorVm.
            var serversConfigEditorVm = (ServersConfigEditorVm)DataContext;
            var serversViewModelsFactory = serversConfigEditorVm.ServersViewModelsFactory;
            
            _mainServerVm = serversViewModelsFactory.CreateMainServerVm();

            MainServerView.DataContext = _mainServerVm;

            serversConfigEditorVm.StorageAvailabilityChanged += _mainServerVm.NotifyStorageAvailableChanged;

            _mainServerVm.CameraChanged += serversConfigEditorVm.NotifyCameraChanged;
            _mainServerVm.NewLicenseKeyWasInstalled += serversConfigEditorVm.NotifyNewLicenseKeyWasInstalled;

            // Guid.Empty means no server was selected earlier, so the main view model keeps its
            // default selection.
            if (serversConfigEditorVm.InitialSelectedServerId != Guid.Empty)
            {
                _mainServerVm.NotifyServerChanged(serversConfigEditorVm.InitialSelectedServerId);
            }

            // This runs only after every event is wired, so the callback sees a fully connected
            // view model.
            serversConfigEditorVm.FinishLoading?.Invoke();
        }
    }
}
