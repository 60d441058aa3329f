/*
 * Gathers the view models behind the multi-server settings page and ties them to one shared
 * CommonConfig. The constructor starts the server update model at once and builds the update
 * control through Invoking.InvokeIfRequired, which gives the control the UI thread when
 * construction runs elsewhere. It then creates the archive marks, camera binding, security,
 * services and cloud view models and sets the visibility flags. Bindable properties keep their
 * values through NotifyPropertyGet and NotifyPropertySet, so each setter raises change
 * notification. OnMultiServerSelected starts and stops update polling as the selection moves, and
 * Dispose releases the update model and the view models that hold resources.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI.Annotations;
using Gardalor.PlatformDependent;
using Configurator.Common;
using Configurator.ServerUpdate;
using Configurator.TabServers.ArchiveMarks;
using Configurator.TabServers.ListServers;
using Configurator.TabServers.Services;
using Configurator.TabServers.SystemSecurity;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabServers.MultiServerInfo
{
    internal class SelectedMultiServerInfoVm : BaseViewModel, IDisposable
    {
        [InjectableField]
        [UsedImplicitly]
        private readonly IProductTypeServicesProvider _productTypeServicesProvider;

        [UsedImplicitly]
        [InjectableField]
        private readonly IUserInteractiveService _userInteractiveService;

        private readonly ServersUpdateModel _serversUpdateModel;

        internal SelectedMultiServerInfoVm(CommonConfig commonConfig, IChannelServerProvider channelServerProvider,
            ConfiguratorServerInfo configuratorServerInfo, Guid storageId,
            IServersViewModelsFactory serversViewModelsFactory)
        {
            CommonConfig = commonConfig;
            ChannelServerProvider = channelServerProvider;
            // The update model starts running at construction with the servers present now.
            // UpdateServersInfo later replaces its server list instead of rebuilding it.
            _serversUpdateModel = ServersUpdateModel.CreateAndRun(CommonConfig.Servers,
                configuratorServerInfo.Credentials);
            // The control is a WPF element, so it and the view model that wraps it are created
            // through this helper rather than on the calling thread.
            Invoking.InvokeIfRequired(() =>
            {
                var serverUpdateControl = new ServersUpdateControl();
                serverUpdateControl.Initialize(_userInteractiveService);
                ServerUpdateControlViewModel = new ServerUpdateControlViewModel(_serversUpdateModel,
                    serverUpdateControl, storageId);
            });
            var archiveMarksProvider = new ConfigArchiveMarksProvider(commonConfig);
            ArchiveMarksEditorVm = new ArchiveMarksEditorVm(archiveMarksProvider);
            MultiServerCamerasBindingVm = serversViewModelsFactory.CreateMultiServerCamerasBindingVm();
            // Fills the camera table once so it has content before the header is first selected.
            // OnMultiServerSelected refills it on every header selection.
            MultiServerCamerasBindingVm.FillTableCameras();
            SystemSecuritySettingsVm = serversViewModelsFactory.CreateSystemSecuritySettingsVm();
            ServicesConnectionSettingsVm = new ServicesConnectionSettingsVm(serversViewModelsFactory);
            CloudConnectorSettingsVm = serversViewModelsFactory.CreateConnectedCloudServerVm();
            // Cloud connection settings are hidden from users whose group is junior admin.
            NeedToShowCloudSettings = !UserSession.CurrentUser.Group.IsJuniorAdmin;
            NeedUseIncreasedUpdateIntervals = CommonConfig.NeedUseIncreasedUpdateIntervals;
            // The services section is shown if either part is not hidden. For example, settings
            // hidden and connection not hidden gives true, and only both hidden gives false.
            NeedToShowServicesSettings =
                !_productTypeServicesProvider.GetServices().IsServicesSettingsHidden() ||
                !_productTypeServicesProvider.GetServices().IsServicesConnectionHidden();
        }

        public CommonConfig CommonConfig { get; }
        public IChannelServerProvider ChannelServerProvider { get; }

        public ArchiveMarksEditorVm ArchiveMarksEditorVm
        {
            get
            {
                return NotifyPropertyGet<ArchiveMarksEditorVm>(() => ArchiveMarksEditorVm);
            }
            set
            {
                NotifyPropertySet(() => ArchiveMarksEditorVm, value);
            }
        }

        public MultiServerCamerasBindingVm MultiServerCamerasBindingVm
        {
            get
            {
                return NotifyPropertyGet(() => MultiServerCamerasBindingVm);
            }
            set
            {
                NotifyPropertySet(() => MultiServerCamerasBindingVm, value);
            }
        }

        public SystemSecuritySettingsVm SystemSecuritySettingsVm
        {
            get
            {
                return NotifyPropertyGet(() => SystemSecuritySettingsVm);
            }
            set
            {
                NotifyPropertySet(() => SystemSecuritySettingsVm, value);
            }
        }

        public ServicesConnectionSettingsVm ServicesConnectionSettingsVm
        {
            get
            {
                return NotifyPropertyGet(() => ServicesConnectionSettingsVm);
            }
            private set
            {
                NotifyPropertySet(() => ServicesConnectionSettingsVm, value);
            }
        }

        public CloudConnectorVm CloudConnectorSettingsVm
        {
            get
            {
                return NotifyPropertyGet(() => CloudConnectorSettingsVm);
            }
            private set
            {
                this.NotifyPropertySet(() => CloudConnectorSettingsVm, value);
            }
        }

        public ServerUpdateControlViewModel ServerUpdateControlViewModel
        {
            get
            {
                return NotifyPropertyGet(() => ServerUpdateControlViewModel);
            }
            private set
            {
                NotifyPropertySet(() => ServerUpdateControlViewModel, value);
            }
        }

        public bool NeedToShowCloudSettings
        {
            get
            {
                return NotifyPropertyGet(() => NeedToShowCloudSettings);
            }
            set
            {
                NotifyPropertySet(() => NeedToShowCloudSettings, value);
            }
        }

        public bool NeedToShowServicesSettings
        {
            get
            {
                return NotifyPropertyGet(() => NeedToShowServicesSettings);
            }
            set
            {
                NotifyPropertySet(() => NeedToShowServicesSettings, value);
            }
        }

        public bool IsHeaderSelected
        {
            get
            {
                return NotifyPropertyGet(() => IsHeaderSelected);
            }
            private set
            {
                NotifyPropertySet(() => IsHeaderSelected, value);
            }
        }

        /// <summary>
        /// Unlike the other flags, this one is also written through to CommonConfig. Toggling it in
        /// the UI therefore changes the configuration directly, and the constructor's assignment
        /// writes back the value it just read.
        /// </summary>
        public bool NeedUseIncreasedUpdateIntervals
        {
            get { return NotifyPropertyGet(() => NeedUseIncreasedUpdateIntervals); }
            set
            {
                NotifyPropertySet(() => NeedUseIncreasedUpdateIntervals, value);
                CommonConfig.NeedUseIncreasedUpdateIntervals = value;
            }
        }

        /// <summary>
        /// Stops the running update model and releases the cloud connector and update control view
        /// models that the constructor created.
        /// </summary>
        public void Dispose()
        {
            _serversUpdateModel?.Dispose();
            CloudConnectorSettingsVm.Dispose();
            ServerUpdateControlViewModel?.Dispose();
        }

        /// <summary>
        /// Selecting the header item refreshes the camera table and starts update polling.
        /// Selecting any other item stops polling, so it runs only while the header view is shown.
        /// </summary>
        public void OnMultiServerSelected(ServerItemVm serverItemVm)
        {
            IsHeaderSelected = serverItemVm.IsHeader;
            if (IsHeaderSelected)
            {
                MultiServerCamerasBindingVm.FillTableCameras();
                ServerUpdateControlViewModel.Start();
            }
            else
            {
                ServerUpdateControlViewModel.Stop();
            }
        }

        /// <summary>
        /// Forwards the current server list so the camera binding table shows up-to-date server
        /// names.
        /// </summary>
        public void UpdateMultiServerCamerasBindings(List<SecServer> servers)
        {
            MultiServerCamerasBindingVm.UpdateServerNames(servers);
        }

        /// <summary>
        /// Passes the new server list to the already running update model.
        /// </summary>
        public void UpdateServersInfo(List<SecServer> servers)
        {
            _serversUpdateModel.SetServers(servers);
        }
    }
}
