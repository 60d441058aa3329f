using System;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Mail;
using Gardalor.MessengerBotIntegration.Clients;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.TabCameras;
using Configurator.TabCameras.TabAnalyze;
using Configurator.TabPermissions.Analytics;
using Configurator.TabPermissions.BotService;
using Configurator.TabPermissions.BotService.ResponseHandlers;
using Configurator.TabPermissions.Cameras;
using Configurator.TabPermissions.Masters;
using Configurator.TabPermissions.SystemTree;
using GUISDK;
using GUISDK.GuiEngine;

namespace Configurator.TabPermissions
{
    /// <summary>Builds the permissions tab's view models from the services the tab shares.</summary>
    internal class PermissionsViewModelsFactory : IPermissionsViewModelsFactory
    {
        private readonly CommonConfig _config;
        private readonly IAnalystMapProvider _analystMapProvider;
        private readonly IWindowPresenter _windowPresenter;
        private readonly DisabledFeaturesInfo _disabledFeaturesInfo;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IBotServiceClient _botServiceClient;
        private readonly IBotUsersStorage _botUsersStorage;
        private readonly IWaitDialog _waitDialog;

        public PermissionsViewModelsFactory(CommonConfig config, IAnalystMapProvider analystMapProvider, IWindowPresenter windowPresenter,
            DisabledFeaturesInfo disabledFeaturesInfo, IUserInteractiveService userInteractiveService, IBotServiceClient botServiceClient,
            IBotUsersStorage botUsersStorage, IWaitDialog waitDialog)
        {
            _config = config;
            _analystMapProvider = analystMapProvider;
            _windowPresenter = windowPresenter;
            _disabledFeaturesInfo = disabledFeaturesInfo;
            _userInteractiveService = userInteractiveService;
            _botServiceClient = botServiceClient;
            _botUsersStorage = botUsersStorage;
            _waitDialog = waitDialog;
        }

        public GroupsPermissionsToOneChannelEditorVm CreateGroupsPermissionsToOneChannelEditorVm(bool applyChangesImmidiate, BasicCameraSettingsVm basicCameraSettingsVm,
            IPermissionsToOneChannelSettings permissionsToOneChannelSettings)
        {
            return new GroupsPermissionsToOneChannelEditorVm(Guid.Empty, _disabledFeaturesInfo, permissionsToOneChannelSettings,
                applyChangesImmidiate, string.Empty, basicCameraSettingsVm);
        }

        public BotUserListVm CreateBotUserListVm(BotServiceMonitoringVm botServiceMonitoringVm)
        {
            return new BotUserListVm(botServiceMonitoringVm, _botServiceClient, _config,
                new BotUsersEmailsValidator(_botUsersStorage, new EmailValidator()), _userInteractiveService, _botUsersStorage,
                _windowPresenter, _waitDialog, new ErrorResponseHandler(_userInteractiveService));
        }

        public ReadOnlyCamerasTreeVm CreateReadOnlyCamerasTreeVm()
        {
            return new ReadOnlyCamerasTreeVm(_config, _disabledFeaturesInfo);
        }

        public ReadOnlySystemPermissionsTreeVm CreateReadOnlySystemPermissionsTreeVm()
        {
            return new ReadOnlySystemPermissionsTreeVm(_disabledFeaturesInfo, _config, _windowPresenter);
        }

        public AnalyticsStageVm CreateAnalyticsStageVm(bool isReadOnly)
        {
            return new AnalyticsStageVm(isReadOnly, _config, _analystMapProvider);
        }

        public GroupsEditorVm CreateGroupsEditorVm(UserGroup userGroup, bool saveRights, Guid fromGroup, string title, string selectedStage = null)
        {
            return new GroupsEditorVm(_config, _disabledFeaturesInfo, userGroup, saveRights, fromGroup, title, selectedStage, CreateAnalyticsStageVm(false));
        }
    }
}
