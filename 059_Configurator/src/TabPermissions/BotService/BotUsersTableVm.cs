/*
 * Backs one row of the bot users table: it lists the user's email, name, group and per-messenger
 * invite state as name/info pairs, and offers commands to edit, delete or re-invite that user.
 * Editing opens an AddBotUserAccountVm dialog and rebuilds the info list when that dialog reports
 * OK or Cancel. Delete and re-invite call the service, let IErrorResponseHandler show any error,
 * and report the outcome. The owner learns about changes through the UserDeleted and UserEdited
 * events.
 */
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.MessengerBotIntegration;
using Gardalor.MessengerBotIntegration.Clients;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.TabPermissions.BotService.ResponseHandlers;
using Localization;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Configurator.TabPermissions.BotService
{
    class BotUsersTableVm : BaseViewModel
    {
        private readonly IBotServiceClient _botServiceClient;
        private readonly CommonConfig _config;
        private readonly IBotUsersEmailsValidator _botUsersEmailsValidator;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IBotUsersStorage _botUsersStorage;
        private readonly IWindowPresenter _windowPresenter;
        private readonly IWaitDialog _waitDialog;
        private readonly IErrorResponseHandler _errorResponseHandler;

        /// <summary>
        /// Raised only after a delete that the handler did not flag as an error. It carries no
        /// argument.
        /// </summary>
        public event Action UserDeleted;
        /// <summary>
        /// Raised with the current item once ShowOkCancel returns, whether that dialog ended with
        /// OK or Cancel.
        /// </summary>
        public event Action<BotUserItem> UserEdited;

        public ICommand DeleteCommand { get; }
        public ICommand EditCommand { get; }
        public ICommand InviteAgainCommand { get; }
        public ObservableCollection<BotServiceInfoVm> BotServiceInfoViewModels { get; }

        #region Properties

        public bool IsLoaded
        {
            get { return NotifyPropertyGet(() => IsLoaded); }
            set { NotifyPropertySet(() => IsLoaded, value); }
        }

        public BotUserItem BotUserItem
        {
            get { return NotifyPropertyGet(() => BotUserItem); }
            set { NotifyPropertySet(() => BotUserItem, value); }
        }

        #endregion

        public BotUsersTableVm(IBotServiceClient botServiceClient,
            CommonConfig config,
            IBotUsersEmailsValidator botUsersEmailsValidator,
            BotUserItem user,
            IUserInteractiveService userInteractiveService,
            IBotUsersStorage botUsersStorage,
            IWindowPresenter windowPresenter,
            IWaitDialog waitDialog,
            IErrorResponseHandler errorResponseHandler)
        {
            _botServiceClient = botServiceClient;
            _config = config;
            _botUsersEmailsValidator = botUsersEmailsValidator;
            _userInteractiveService = userInteractiveService;
            _botUsersStorage = botUsersStorage;
            _windowPresenter = windowPresenter;
            _waitDialog = waitDialog;
            _errorResponseHandler = errorResponseHandler;

            BotUserItem = user;
            BotServiceInfoViewModels = new ObservableCollection<BotServiceInfoVm>();
            FillBotServiceInfoViewModels();
            EditCommand = new RelayCommand(EditUser);
            DeleteCommand = new RelayCommand(DeleteUserAsync);
            InviteAgainCommand = new RelayCommand(InviteUserAgainAsync);
        }

        /// <summary>
        /// Passes the dialog a copied list of groups. Hooking both SuccesfullyOk and
        /// SuccesfullyCancel means the info rows are rebuilt from BotUserItem either way.
        /// </summary>
        public void EditUser(object obj)
        {
            var userGroups = _config.UserGroups.ToList();
            var viewModel = new AddBotUserAccountVm(
                _userInteractiveService,
                _botServiceClient,
                _config.BotServiceSettings,
                userGroups,
                _botUsersEmailsValidator,
                _botUsersStorage,
                Strings.Configurator.BotService.Edit,
                _waitDialog,
                _errorResponseHandler,
                BotUserItem);
            viewModel.SuccesfullyOk += FillBotServiceInfoViewModels;
            viewModel.SuccesfullyCancel += FillBotServiceInfoViewModels;
            var options = new WindowPresenterOptions(
                false,
                WindowBottomButtons.OkCancel,
                WindowPresenterColorScheme.Standart,
                true);
            _windowPresenter.ShowOkCancel(viewModel, options);

            UserEdited?.Invoke(BotUserItem);
        }

        /// <summary>
        /// Asks for confirmation first; declining returns before the wait dialog is shown. On
        /// success UserDeleted fires and the wait dialog is closed at the end. Any exception is
        /// logged with its message, and the wait dialog still closes.
        /// </summary>
        public async void DeleteUserAsync(object obj)
        {
            try
            {
                var canRemoveUser = _userInteractiveService.CanRemoveUser(BotUserItem.Name);
                if (!canRemoveUser)
                {
                    return;
                }
                _waitDialog.Show(true);
                _waitDialog.PrepareForLongOperations(1, string.Empty);
                _waitDialog.StartLongOperation(Strings.Configurator.BotService.DeleteUser);
                var botUser = BotUserItem.BotUser;
                var response = await _botUsersStorage.DeleteUserAsync(botUser);

                // The delete-not-found text sits in the sixth slot, the same position the invite
                // call uses for its not-found text.
                var errorHadled = _errorResponseHandler.HandleErrors(
                    response,
                    null,
                    null,
                    null,
                    null,
                    null,
                    Strings.Configurator.BotService.ResponseError.DeleteUserNotFound,
                    null,
                    null,
                    null,
                    null
                );

                if (errorHadled)
                {
                    _waitDialog.Close();
                    return;
                }
                UserDeleted?.Invoke();
            }
            catch(Exception ex)
            {
                Logger.LogError(ex, ex.Message);
            }
            _waitDialog.Close();
        }

        /// <summary>
        /// Builds a BotUser from the row's current values, copying each messenger's type and state.
        /// It sends that user with the company account and system token from BotServiceSettings.
        /// The success message appears only when the handler flagged no error.
        /// </summary>
        private async void InviteUserAgainAsync(object obj)
        {
            _waitDialog.Show(true);
            _waitDialog.PrepareForLongOperations(1, string.Empty);
            _waitDialog.StartLongOperation(Strings.Configurator.BotService.SendInvite);
            var botUser = new BotUser
            {
                Name = BotUserItem.Name,
                Email = BotUserItem.EmailOrEmails,
                GroupToken = BotUserItem.GroupToken,
                Token = BotUserItem.Token,
                Messengers = new List<MessengerItem>()
            };
            foreach (UsersTableItem item in BotUserItem.Messengerlist)
            {
                botUser.Messengers.Add(new MessengerItem()
                {
                    MessengerType = item.MessengerType,
                    State = item.State
                });
            }
            var response = await _botServiceClient.SendInviteAsync(
                _config.BotServiceSettings.CompanyAccount,
                _config.BotServiceSettings.SystemToken,
                botUser
            );

            // Slots two, five and six carry the server-error, forbidden and not-found texts for
            // this call.
            bool hadled = _errorResponseHandler.HandleErrors(
                response,
                null,
                Strings.Configurator.BotService.ResponseError.SendInviteServerError,
                null,
                null,
                Strings.Configurator.BotService.ResponseError.SendInviteForbidden,
                Strings.Configurator.BotService.ResponseError.SendInviteNotFound,
                null,
                null,
                null,
                null
            );

            if (hadled)
            {
                _waitDialog.Close();
                return;
            }

            _waitDialog.Close();
            _userInteractiveService.ShowInfo(
                Strings.Configurator.BotService.UserSuccessfullyInvitedMessage
            );
        }


        /// <summary>
        /// Rebuilds the rows in a fixed order: email, name, group, then one row per messenger with
        /// its localized type and state. For example, a user with two messengers gets five rows.
        /// This runs from the constructor and again after the edit dialog ends.
        /// </summary>
        private void FillBotServiceInfoViewModels()
        {
            BotServiceInfoViewModels.Clear();
            if (BotServiceInfoViewModels.Count != 0)
                return;

            var vm = new BotServiceInfoVm
            {
                Name = Strings.Configurator.BotService.CompanyAlias,
                Info = BotUserItem.EmailOrEmails
            };
            BotServiceInfoViewModels.Add(vm);

            var vm2 = new BotServiceInfoVm
            {
                Name = Strings.Configurator.BotService.Name,
                Info = BotUserItem.Name
            };
            BotServiceInfoViewModels.Add(vm2);

            // First throws if no group in _config.UserGroups has an Id equal to GroupToken, so
            // every user row needs a matching group.
            var groupName = _config.UserGroups.First(@group => @group.Id == BotUserItem.GroupToken);
            var vm3 = new BotServiceInfoVm
            {
                Name = Strings.Configurator.BotService.UserGroup,
                Info = groupName.Name
            };
            BotServiceInfoViewModels.Add(vm3);

            // With no messenger list, only the first three rows are added.
            if (BotUserItem.Messengerlist == null)
                return;
            foreach (UsersTableItem message in BotUserItem.Messengerlist)
            {
                var vm4 = new BotServiceInfoVm
                {
                    Name = message.MessengerType.GetLocalizedDescription(),
                    Info = message.State.GetLocalizedDescription()
                };
                BotServiceInfoViewModels.Add(vm4);
            }
        }
    }
}
