using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.MessengerBotIntegration.Clients;
using Gardalor.MessengerBotIntegration.Responses;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.TabPermissions.BotService.ResponseHandlers;
using Configurator.TabPermissions.BotService.Watchers;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.BotService
{
    /// <summary>
    /// The system's bot users, a table row each. The list is read from the bot service when the
    /// account signs in or the user asks, emptied when it signs out; new users come from the add dialog.
    /// </summary>
    internal class BotUserListVm : BaseViewModel, IBotUserListWatcher
    {
        private readonly BotServiceMonitoringVm _botServiceMonitoringVm;
        private readonly IBotServiceClient _botServiceClient;
        private readonly CommonConfig _config;
        private readonly IBotUsersEmailsValidator _botUsersEmailsValidator;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IBotUsersStorage _botUsersStorage;
        private readonly IWindowPresenter _windowPresenter;
        private readonly IWaitDialog _waitDialog;
        private readonly IErrorResponseHandler _errorResponseHandler;

        public BotUserListVm(BotServiceMonitoringVm botServiceMonitoringVm, IBotServiceClient botServiceClient, CommonConfig config,
            IBotUsersEmailsValidator botUsersEmailsValidator, IUserInteractiveService userInteractiveService, IBotUsersStorage botUsersStorage,
            IWindowPresenter windowPresenter, IWaitDialog waitDialog, IErrorResponseHandler errorResponseHandler)
        {
            _botServiceMonitoringVm = botServiceMonitoringVm;
            _botServiceClient = botServiceClient;
            _config = config;
            _botUsersEmailsValidator = botUsersEmailsValidator;
            _userInteractiveService = userInteractiveService;
            _botUsersStorage = botUsersStorage;
            _windowPresenter = windowPresenter;
            _waitDialog = waitDialog;
            _errorResponseHandler = errorResponseHandler;
            botServiceMonitoringVm.BotUserListWatcher = this;
            AddUsersCommand = new RelayCommand(AddUsers);
        }

        public ObservableCollection<BotUsersTableVm> Users { get; } = new ObservableCollection<BotUsersTableVm>();

        /// <summary>The bot service account the list belongs to (its sign-in and subscription).</summary>
        public BotServiceMonitoringVm Monitoring => _botServiceMonitoringVm;

        public ICommand AddUsersCommand { get; }

        public async Task<BotServiceResponse<ICollection<BotUser>>> UpdateUsersListAsync()
        {
            BotServiceResponse<ICollection<BotUser>> response = await _botUsersStorage.GetBotUsersAsync();
            Users.Clear();
            if (response.GetResultStatus() == ResultStatus.Success)
            {
                foreach (BotUser user in response.Data)
                {
                    AddRow(new BotUserItem(_botUsersEmailsValidator, user));
                }
            }
            return response;
        }

        public async Task<BotServiceResponse> AccountAuthorizedCallback()
        {
            return await UpdateUsersListAsync();
        }

        public void AccountUnauthorizedCallback()
        {
            Users.Clear();
        }

        private void AddUsers(object parameter)
        {
            foreach (BotUserItem item in _botServiceMonitoringVm.CreateBotUsers())
            {
                AddRow(item);
            }
        }

        private void AddRow(BotUserItem item)
        {
            var row = new BotUsersTableVm(_botServiceClient, _config, _botUsersEmailsValidator, item, _userInteractiveService,
                _botUsersStorage, _windowPresenter, _waitDialog, _errorResponseHandler);
            row.UserDeleted += () => Users.Remove(row);
            Users.Add(row);
        }
    }
}
