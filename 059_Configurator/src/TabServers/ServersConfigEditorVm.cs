/*
 * Relays notifications between the servers tab and its host through events for storage
 * availability, camera changes and newly installed license keys. It also remembers the last
 * selected server so that a newly attached view can restore it. Initialize stores the view-model
 * factory and the loading callback, then runs that callback once right away.
 */
using System;
using Configurator.Common;

namespace Configurator.TabServers
{
    internal class ServersConfigEditorVm : ConfigEditorVm, IDisposable
    {
        public event Action NewLicenseKeyWasInstalled;

        public Action FinishLoading { get; private set; }

        public IServersViewModelsFactory ServersViewModelsFactory { get; private set; }

        public Guid InitialSelectedServerId { get; private set; }

        public void Initialize(IServersViewModelsFactory serversViewModelsFactory, Action finishLoading)
        {
            ServersViewModelsFactory = serversViewModelsFactory;
            FinishLoading = finishLoading;
            // Guid.Empty means no server is preselected, and the wrapper only restores a selection
            // when the id is not Empty.
            InitialSelectedServerId = Guid.Empty;

            // The wrapper invokes the same callback again after it finishes wiring, so the
            // callback may run more than once.
            FinishLoading?.Invoke();
        }

        public void Dispose()
        {
            // Clearing these events drops subscribers such as the wrapper's main server view
            // model.
            StorageAvailabilityChanged = null;
            CameraChanged = null;
        }

        public event Action<bool> StorageAvailabilityChanged;
        public event Action<Guid> CameraChanged;

        public void NotifyStorageAvailablityChanged(bool value)
        {
            StorageAvailabilityChanged?.Invoke(value);
        }

        public void NotifyCameraChanged(Guid channelId)
        {
            CameraChanged?.Invoke(channelId);
        }

        public void NotifyServerChanged(Guid serverId)
        {
            // Only the id is stored and no event is raised; the id is read when the wrapper's data
            // context is next set.
            InitialSelectedServerId = serverId;
        }

        public void NotifyNewLicenseKeyWasInstalled()
        {
            NewLicenseKeyWasInstalled?.Invoke();
        }
    }
}
