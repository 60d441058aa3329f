/*
 * Backs the bot service panel: it keeps the signed-in state, the licence summary rows and the
 * commands to sign in and out. It acts as the IBotAccountWatcher for the authorizing and
 * registering dialogs it opens, so a successful sign-in or registration comes back through
 * AccountAuthorizedCallback or AccountRegistredCallback. That callback stores the new settings in
 * the shared CommonConfig, reloads the licence parameters from them and then notifies
 * BotUserListWatcher to refresh the user list. BotUserListWatcher must be assigned before a
 * sign-in or logout completes, since both call it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Mail;
using Gardalor.MessengerBotIntegration;
using Gardalor.MessengerBotIntegration.Clients;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.MessengerBotIntegration.Responses;
using Gardalor.MessengerBotIntegrationDTO;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.TabPermissions.BotService.ResponseHandlers;
using Configurator.TabPermissions.BotService.Watchers;
using Configurator.Utils.Validators;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.BotService
{
	internal class BotServiceMonitoringVm : BaseViewModel, IBotAccountWatcher
	{
		private readonly IBotServiceClient _botServiceClient;
		private readonly CommonConfig _config;
		private readonly IUserInteractiveService _userInteractiveService;
		private readonly IBotUsersEmailsValidator _botUsersEmailsValidator;
		private readonly IPasswordValidator _passwordValidator;
		private readonly IBotUsersStorage _botUsersStorage;
		private readonly IWindowPresenter _windowPresenter;
		private readonly IWaitDialog _waitDialog;
		private readonly IEmailValidator _emailValidator;
		private readonly IErrorResponseHandler _errorResponseHandler;

		public BotServiceMonitoringVm(IBotServiceClient botServiceClient, IUserInteractiveService userInteractiveService, CommonConfig config, IEmailValidator emailValidator, IBotUsersEmailsValidator botUsersEmailsValidator, IPasswordValidator passwordValidator, IBotUsersStorage botUsersStorage, IWindowPresenter windowPresenter, IWaitDialog waitDialog, IErrorResponseHandler errorResponseHandler)
		{
			_botServiceClient = botServiceClient;
			_userInteractiveService = userInteractiveService;
			_config = config;
			_emailValidator = emailValidator;
			_botUsersEmailsValidator = botUsersEmailsValidator;
			_passwordValidator = passwordValidator;
			_botUsersStorage = botUsersStorage;
			_windowPresenter = windowPresenter;
			_waitDialog = waitDialog;
			_errorResponseHandler = errorResponseHandler;

			BotServiceInfoViewModels = new ObservableCollection<BotServiceInfoVm>();

			LogoutCommand = new RelayCommand(Logout);
			AuthorizeCommand = new RelayCommand(OpenAuthorizeWindow);

			IsAuthorized = false;
		}

		public ICommand LogoutCommand { get; }

		public ICommand AuthorizeCommand { get; }

		public ObservableCollection<BotServiceInfoVm> BotServiceInfoViewModels { get; set; }

		public bool IsGroup
		{
			get => NotifyPropertyGet(() => IsGroup);
			set => NotifyPropertySet(() => IsGroup, value);
		}

		/// <summary>
		/// The setter returns early on an equal value, so NotifyPropertySet is called only on a
		/// real change.
		/// </summary>
		public bool IsAuthorized
		{
			get => NotifyPropertyGet(() => IsAuthorized);
			set
			{
				if (IsAuthorized == value)
				{
					return;
				}
				NotifyPropertySet(() => IsAuthorized, value);
			}
		}

		/// <summary>
		/// Each assignment rebuilds BotServiceInfoViewModels from the new value, which must be
		/// non-null because the rebuild reads its fields.
		/// </summary>
		public BotServiceLicenceParameters LicenceParameters
		{
			get => NotifyPropertyGet(() => LicenceParameters);
			set
			{
				NotifyPropertySet(() => LicenceParameters, value);
				FillBotServiceInfoViewModels();
			}
		}

		public IBotUserListWatcher BotUserListWatcher { get; set; }

		/// <summary>
		/// Shows the add-user dialog over a snapshot of the configured user groups and returns a
		/// copy of the dialog's BotUsersList once ShowOkCancel returns.
		/// </summary>
		public List<BotUserItem> CreateBotUsers()
		{
			var userGroups = _config.UserGroups.ToList();
			var vm = new AddBotUserAccountVm(_userInteractiveService, _botServiceClient, _config.BotServiceSettings,
				userGroups, _botUsersEmailsValidator, _botUsersStorage, Localization.Strings.Configurator.BotService.UserAdding, _waitDialog, _errorResponseHandler, null);
			var options = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel, WindowPresenterColorScheme.Default, true);
			_windowPresenter.ShowOkCancel(vm, options);
			return vm.BotUsersList.ToList();
		}

		/// <summary>
		/// Signs the stored account and system token out of the service. On an error response
		/// nothing local changes. On success the integration is marked disabled in the config,
		/// IsAuthorized is cleared and the user list watcher is told. The finally block closes the
		/// wait dialog on every path.
		/// </summary>
		public async void Logout(object obj)
		{
			try
			{
				_waitDialog.ShowAndRun(1, Localization.Strings.FaceRecognitionPlugin.Catalog.Wait, true, "");

				var settings = _config.BotServiceSettings;
				var result = await _botServiceClient.UnauthorizeAsync(settings.CompanyAccount, settings.SystemToken);

				var error = _errorResponseHandler.HandleErrors(result, null, null, null, null, null, null, null, null, null, null);
				if (error)
				{
					return;
				}

				_config.BotServiceSettings.IsBotServiceIntegrationDisabled = true;
				IsAuthorized = false;

				BotUserListWatcher.AccountUnauthorizedCallback();
			}
			finally
			{
				_waitDialog.Close();
			}
		}

		/// <summary>
		/// Passes itself as the account watcher, so a successful sign-in in the dialog lands in
		/// AccountAuthorizedCallback. It also wires RegistrationCalled so the register button opens
		/// the registration window.
		/// </summary>
		private void OpenAuthorizeWindow(object obj)
		{
			var vm = new BotServiceAuthorizingVm(_botServiceClient, _userInteractiveService,
				_config.BotServiceSettings, _emailValidator, _passwordValidator, this, _waitDialog, _errorResponseHandler);

			vm.RegistrationCalled += OpenRegisterWindow;

			var options = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel, WindowPresenterColorScheme.Default, true);
			_windowPresenter.ShowOkCancel(vm, options);
		}

		private void OpenRegisterWindow()
		{
			var vm = new BotServiceRegistringVm(_botServiceClient, _userInteractiveService, _emailValidator, _passwordValidator, this, _waitDialog, _errorResponseHandler);

			var options = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel, WindowPresenterColorScheme.Default, true);
			_windowPresenter.ShowOkCancel(vm, options);
		}

		/// <summary>
		/// Called by the registration dialog with that dialog's own wait dialog. The system token
		/// is reused when stored and generated when Guid.Empty. The new credentials and token, with
		/// the existing proxy settings, then go through AccountAuthorizedCallback.
		/// </summary>
		public async System.Threading.Tasks.Task AccountRegistredCallback(AccountCredential credentials, IWaitDialog openedDialog)
		{
			var systemToken = _config.BotServiceSettings.SystemToken;
			if (systemToken == Guid.Empty)
			{
				systemToken = Guid.NewGuid();
			}

			var authorized = await AuthorizeAsync(credentials, systemToken, openedDialog);
			if (!authorized)
			{
				IsAuthorized = false;
			}

			var proxySettings = _config.BotServiceSettings.ProxySettings;
			var botServiceSettings = new BotServiceSettings(credentials, systemToken, proxySettings);
			await AccountAuthorizedCallback(botServiceSettings);
		}

		public async System.Threading.Tasks.Task AccountAuthorizedCallback(BotServiceSettings botSettings)
		{
			// Stored first because RefreshSubscriptionParametersAsync reads the account and token
			// from the config rather than from the argument.
			_config.BotServiceSettings = botSettings;

			var response = await RefreshSubscriptionParametersAsync();
			var error = _errorResponseHandler.HandleErrors(response, null, null, null, null, Localization.Strings.Configurator.BotService.ResponseError.LicenceParametersForbidden, null, null, null, null, null);
			if (error)
			{
				return;
			}

			// Runs only after the licence parameters loaded; its own errors are reported but do
			// not change the signed-in state here.
			var result = await BotUserListWatcher.AccountAuthorizedCallback();
			_errorResponseHandler.HandleErrors(result, null, null, null, null, null, null, null, null, null, null);
		}

		/// <summary>
		/// Fetches licence parameters for the configured account, passing the account's UserName as
		/// the login. Only a Success status updates LicenceParameters and sets IsAuthorized. Any
		/// other response is returned untouched for the caller to handle, leaving the previous
		/// values in place.
		/// </summary>
		public async System.Threading.Tasks.Task<BotServiceResponse<BotServiceLicenceParameters>> RefreshSubscriptionParametersAsync()
		{
			_waitDialog.StartLongOperation(Localization.Strings.Configurator.BotService.UpdateSubscriptionParamsAndUserList);

			var credentials = _config.BotServiceSettings.CompanyAccount;
			var systemToken = _config.BotServiceSettings.SystemToken;

			BotServiceResponse<BotServiceLicenceParameters> response = await _botServiceClient.CompanyLicenceParameters(credentials, credentials.UserName, systemToken);
			if (response.GetResultStatus() != ResultStatus.Success)
			{
				return response;
			}

			LicenceParameters = response.Data;
			IsAuthorized = true;
			return response;
		}

		/// <summary>
		/// Rebuilds the four summary rows in fixed order: account login, current user count,
		/// maximum user count and expiry date. Counts use ToString and the expiry uses
		/// ToLongDateString, both following the current culture.
		/// </summary>
		private void FillBotServiceInfoViewModels()
		{
			BotServiceInfoViewModels.Clear();

			var login = new BotServiceInfoVm
			{
				Name = Localization.Strings.Configurator.BotService.Account,
				Info = LicenceParameters.Login
			};
			BotServiceInfoViewModels.Add(login);

			var usersCount = new BotServiceInfoVm
			{
				Name = Localization.Strings.Configurator.BotService.RegistredUsersCount,
				Info = LicenceParameters.CurrentUsersCount.ToString()
			};
			BotServiceInfoViewModels.Add(usersCount);

			var maximumUsersCount = new BotServiceInfoVm
			{
				Name = Localization.Strings.Configurator.BotService.MaxUsersCount,
				Info = LicenceParameters.MaxUserCount.ToString()
			};
			BotServiceInfoViewModels.Add(maximumUsersCount);

			var expirationDate = new BotServiceInfoVm
			{
				Name = Localization.Strings.Configurator.BotService.LicenceExpirationDate,
				Info = LicenceParameters.ExpirationDateTimeUtc.ToLongDateString()
			};
			BotServiceInfoViewModels.Add(expirationDate);
		}

		/// <summary>
		/// Requests the company licence and closes the dialog passed in by the caller only on
		/// success; on failure the dialog stays open and false is returned.
		/// </summary>
		private async System.Threading.Tasks.Task<bool> AuthorizeAsync(AccountCredential credentials, Guid systemToken, IWaitDialog waitDialog)
		{
			waitDialog.StartLongOperation(Localization.Strings.Configurator.BotService.Authorization);

			var result = await _botServiceClient.GetCompanyLicenceAsync(credentials, systemToken);

			var error = _errorResponseHandler.HandleErrors(result, null, null, null, null, null, null, null, null, null, null);
			if (error)
			{
				return false;
			}

			waitDialog.Close();
			return true;
		}
	}
}
