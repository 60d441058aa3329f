using System;
using System.Collections.Generic;
using Configurator.Common;
using Configurator.TabServers.ListServers;
using Configurator.TabServers.MultiServerInfo;
using Configurator.TabServers.OneServerInfo;
using Configurator.TabServers.SystemSecurity;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.CloudIntegration;
using Gardalor.Config;
using Gardalor.GUI.Authentication;
using GUISDK;
using GUISDK.GuiEngine;

namespace Configurator.TabServers
{
    /// <summary>
    /// Builds the servers tab's view models from the services the configurator hands the tabs, so
    /// every part of the tab edits the same config and talks to the servers the same way.
    /// </summary>
    internal class ServersViewModelsFactory : IServersViewModelsFactory
    {
        private readonly CommonConfig _commonConfig;
        private readonly IChannelServerProvider _channelServerProvider;
        private readonly IWindowPresenter _windowPresenter;
        private readonly bool _isFakeConnect;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly ConfiguratorServerInfo _configuratorServerInfo;
        private readonly IConfiguratorSwitch _configuratorSwitch;
        private readonly AuthHistoryController _authHistoryController;
        private readonly IAuthenticationService _authenticationService;
        private readonly Guid _storageId;
        private readonly IAdvancedConfigProvider _advancedConfigProvider;
        private readonly IWaitDialog _waitDialog;
        private readonly User _currentUser;
        private readonly IPlatformDisabledFeaturesDialogPresenter _platformDisabledFeaturesDialogPresenter;
        private readonly ICloudUrlHolder _cloudUrlHolder;
        private readonly ICloudServiceClient _cloudServiceClient;
        private readonly IExternalSystemStorage _externalSystemStorage;
        private readonly IServerOperationsExecutor _serverOperationsExecutor = new ServerOperationsExecutor();

        public ServersViewModelsFactory(CommonConfig commonConfig, IChannelServerProvider channelServerProvider,
            IWindowPresenter windowPresenter, bool isFakeConnect, DisabledFeaturesInfo disabledFeaturesInfo,
            IUserInteractiveService userInteractiveService, ConfiguratorServerInfo configuratorServerInfo,
            IConfiguratorSwitch configuratorSwitch, AuthHistoryController authHistoryController,
            IAuthenticationService authenticationService, Guid storageId, IAdvancedConfigProvider advancedConfigProvider,
            IWaitDialog waitDialog, User currentUser, IPlatformDisabledFeaturesDialogPresenter platformDisabledFeaturesDialogPresenter,
            ICloudUrlHolder cloudUrlHolder, ICloudServiceClient cloudServiceClient, IExternalSystemStorage externalSystemStorage)
        {
            _commonConfig = commonConfig;
            _channelServerProvider = channelServerProvider;
            _windowPresenter = windowPresenter;
            _isFakeConnect = isFakeConnect;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _userInteractiveService = userInteractiveService;
            _configuratorServerInfo = configuratorServerInfo;
            _configuratorSwitch = configuratorSwitch;
            _authHistoryController = authHistoryController;
            _authenticationService = authenticationService;
            _storageId = storageId;
            _advancedConfigProvider = advancedConfigProvider;
            _waitDialog = waitDialog;
            _currentUser = currentUser;
            _platformDisabledFeaturesDialogPresenter = platformDisabledFeaturesDialogPresenter;
            _cloudUrlHolder = cloudUrlHolder;
            _cloudServiceClient = cloudServiceClient;
            _externalSystemStorage = externalSystemStorage;
        }

        public MainServerVm CreateMainServerVm()
        {
            return new MainServerVm(this);
        }

        public ServersListVm CreateServersListVm()
        {
            return new ServersListVm(_commonConfig, _configuratorServerInfo, _userInteractiveService, _waitDialog,
                _serverOperationsExecutor, _advancedConfigProvider, _configuratorSwitch, _authHistoryController,
                _authenticationService, _windowPresenter, _isFakeConnect);
        }

        public SelectedServerInfoVm CreateSelectedServerInfoVm()
        {
            var selectedServerInfoVm = new SelectedServerInfoVm(_commonConfig, _channelServerProvider, _userInteractiveService, this,
                _currentUser.Group.CanModifyCameras);
            FieldInjector.Inject(selectedServerInfoVm);
            return selectedServerInfoVm;
        }

        public SelectedMultiServerInfoVm CreateSelectedMultiServerInfoVm()
        {
            var selectedMultiServerInfoVm = new SelectedMultiServerInfoVm(_commonConfig, _channelServerProvider, _configuratorServerInfo, _storageId, this);
            FieldInjector.Inject(selectedMultiServerInfoVm);
            return selectedMultiServerInfoVm;
        }

        public SystemSecuritySettingsVm CreateSystemSecuritySettingsVm()
        {
            return new SystemSecuritySettingsVm(_commonConfig);
        }

        public ServersListModel CreateServersListModel()
        {
            return new ServersListModel(new ServerConnector(), _advancedConfigProvider, _commonConfig, _configuratorServerInfo);
        }

        public ServerInfoViewModel CreateServerInfoViewModel(ServerItemVm serverItemVm, ServerInfo serverInfo)
        {
            // The configurator's start hands the tabs its ExternalSystemStorage.
            return new ServerInfoViewModel(serverInfo, serverItemVm, _userInteractiveService, _configuratorServerInfo, _commonConfig,
                _disabledFeaturesInfo, _waitDialog, _windowPresenter, _serverOperationsExecutor, _advancedConfigProvider, this,
                (ExternalSystemStorage)_externalSystemStorage);
        }

        public ServerAddressAndPortEditorVm CreateServerAddressAndPortEditorVm(ServerItemVm serverItemVm, ServerInfo serverInfo)
        {
            var serverUrls = serverItemVm.SecServer.GetServerUrls(_configuratorServerInfo.Credentials.NetworkProtocol);
            var editorVm = new ServerAddressAndPortEditorVm(serverItemVm, _advancedConfigProvider, _commonConfig, _waitDialog,
                _userInteractiveService, _configuratorServerInfo, _configuratorSwitch,
                new ServerHardwareInfoProvider(serverUrls, _configuratorServerInfo.Credentials.AuthInfo), serverInfo);
            FieldInjector.Inject(editorVm);
            return editorVm;
        }

        public LicParamsVm CreateLicParamsVm(LicParams licParams, ServerInfo serverInfo, SecServer secServer, List<Guid> serverIdsOnSameKey)
        {
            return new LicParamsVm(licParams, serverInfo, _userInteractiveService, secServer, _advancedConfigProvider, _waitDialog,
                _configuratorServerInfo, _commonConfig, serverIdsOnSameKey);
        }

        public MultiServerCamerasBindingVm CreateMultiServerCamerasBindingVm()
        {
            return new MultiServerCamerasBindingVm(_channelServerProvider, _commonConfig, _windowPresenter, _userInteractiveService,
                _waitDialog, _platformDisabledFeaturesDialogPresenter);
        }

        public CloudConnectorVm CreateConnectedCloudServerVm()
        {
            return new CloudConnectorVm(_commonConfig, _cloudUrlHolder, _cloudServiceClient);
        }
    }
}
