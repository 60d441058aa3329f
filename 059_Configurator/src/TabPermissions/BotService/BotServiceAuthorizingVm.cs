/*
 * Drives the dialog where a company account signs in to the bot service, optionally after
 * resetting its password with an emailed confirmation code. The update-password command requests a
 * recovery code for Login and, on success, sets IsPasswordUpdating. That flag switches the
 * authorize command from a plain sign-in to change-password-then-sign-in. A successful sign-in
 * builds fresh BotServiceSettings and hands them to the injected IBotAccountWatcher before raising
 * Closing and reporting Ok. Each command shows the shared wait dialog while it works.
 */
using System;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Mail;
using Gardalor.MessengerBotIntegration;
using Gardalor.MessengerBotIntegration.Clients;
using Gardalor.MessengerBotIntegrationDTO;
using Configurator.Common;
using Configurator.SettingsValidator;
using Configurator.TabPermissions.BotService.ResponseHandlers;
using Configurator.TabPermissions.BotService.Watchers;
using Configurator.Utils.Validators;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Validators;
using static System.String;

namespace Configurator.TabPermissions.BotService
{
	[View(typeof(BotServiceAuthorizingView))]
	internal class BotServiceAuthorizingVm : ViewModelWithOkCancelOptions
	{
		private readonly IBotServiceClient _botServiceClient;
		private readonly IUserInteractiveService _userInteractiveService;
		private readonly BotServiceSettings _botServiceSettings;
		private readonly IEmailValidator _emailValidator;
		private readonly IPasswordValidator _passwordValidator;
		private readonly IWaitDialog _waitDialog;
		private readonly IBotAccountWatcher _authorizationWatcher;
		private readonly IErrorResponseHandler _errorResponseHandler;

		/// <summary>
		/// Raised after the register command has reported Ok; the monitoring view model subscribes
		/// to it to open the registration window.
		/// </summary>
		public Action RegistrationCalled;

		public BotServiceAuthorizingVm(IBotServiceClient botServiceClient, IUserInteractiveService userInteractiveService,
			BotServiceSettings botServiceSettings, IEmailValidator emailValidator, IPasswordValidator passwordValidator, IBotAccountWatcher authorizationWatcher, IWaitDialog waitDialog, IErrorResponseHandler errorResponseHandler)
			: base(Localization.Strings.Configurator.BotService.AuthorizeWindowHeader, "")
		{
			_botServiceClient = botServiceClient;
			_userInteractiveService = userInteractiveService;
			_botServiceSettings = botServiceSettings;
			_emailValidator = emailValidator;
			_passwordValidator = passwordValidator;
			_waitDialog = waitDialog;
			_errorResponseHandler = errorResponseHandler;
			_authorizationWatcher = authorizationWatcher;

			UpdatePasswordCommand = new RelayCommand(InitUpdatePasswordAsync);
			AuthorizeCommand = new RelayCommand(Authorize);
			RegisterCommand = new RelayCommand(OpenRegisterWindow);

			IsPasswordsEquals = true;

			// Pre-fills Login from a previously saved account so the user only has to type the
			// password; with no saved account Login stays unset.
			var credentials = botServiceSettings.CompanyAccount;
			if (credentials != null)
			{
				Login = credentials.UserName;
			}

			ConfirmationCodeVm = new ConfirmationCodeVm();
		}

		public ICommand UpdatePasswordCommand { get; }

		public ICommand AuthorizeCommand { get; }

		public ICommand RegisterCommand { get; }

		public string Login
		{
			get => NotifyPropertyGet(() => Login);
			set => NotifyPropertySet(() => Login, value);
		}

		public string Password
		{
			get => NotifyPropertyGet(() => Password);
			set => NotifyPropertySet(() => Password, value);
		}

		public string PasswordConfirmation
		{
			get => NotifyPropertyGet(() => PasswordConfirmation);
			set => NotifyPropertySet(() => PasswordConfirmation, value);
		}

		public bool IsPasswordsEquals
		{
			get => NotifyPropertyGet(() => IsPasswordsEquals);
			set => NotifyPropertySet(() => IsPasswordsEquals, value);
		}

		public ConfirmationCodeVm ConfirmationCodeVm
		{
			get => NotifyPropertyGet(() => ConfirmationCodeVm);
			set => NotifyPropertySet(() => ConfirmationCodeVm, value);
		}

		/// <summary>
		/// Set only after a recovery code was requested successfully, and nothing in this class
		/// sets it back to false; while true, Authorize changes the password before signing in.
		/// </summary>
		public bool IsPasswordUpdating
		{
			get => NotifyPropertyGet(() => IsPasswordUpdating);
			set => NotifyPropertySet(() => IsPasswordUpdating, value);
		}

		public ValidationResult ConfirmationCodeValidationResult
		{
			get => NotifyPropertyGet(() => ConfirmationCodeValidationResult);
			set => NotifyPropertySet(() => ConfirmationCodeValidationResult, value);
		}

		/// <summary>
		/// Raised just before OnOk when authorization succeeds, so listeners see it before the
		/// dialog's Ok handling.
		/// </summary>
		public event EventHandler Closing;

		/// <summary>
		/// Requests a password-recovery confirmation code for Login, and an invalid email stops
		/// before any network call. A true result from HandleErrors is treated as failure, so
		/// update mode is enabled only on success. The confirmation-code view model is revalidated
		/// on either outcome.
		/// </summary>
		private async void InitUpdatePasswordAsync(object obj)
		{
			_waitDialog.ShowAndRun(1, Localization.Strings.FaceRecognitionPlugin.Catalog.Wait, true, "");
			if (!_emailValidator.IsValidEmail(Login))
			{
				_waitDialog.Close();
				_userInteractiveService.ShowInfo(Localization.Strings.Configurator.BotService.IncorrectEmail);
				return;
			}

			var result = await _botServiceClient.CreateConfirmationLoginAsync(Login, ConfirmationCodeType.PasswordRecovery);

			var error = _errorResponseHandler.HandleErrors(result, null, null, null, null, null, null, null,
				Localization.Strings.Configurator.BotService.ResponseError.CreateConfirmationLoginBadRequest, null, null);

			if (!error)
			{
				IsPasswordUpdating = true;
			}
			ConfirmationCodeVm.UpdateValidationConfirmationCode();

			_waitDialog.Close();
		}

		/// <summary>
		/// Validates Login and Password, hashes the password with MD5, and then either signs in
		/// directly or, in update mode, sets the new password first and signs in only if that
		/// succeeded. The early returns still pass through the finally block, so the wait dialog
		/// always closes.
		/// </summary>
		private async void Authorize(object o)
		{
			try
			{
				_waitDialog.ShowAndRun(1, Localization.Strings.FaceRecognitionPlugin.Catalog.Wait, true, "");
				if (!_emailValidator.IsValidEmail(Login))
				{
					_userInteractiveService.ShowInfo(Localization.Strings.Configurator.BotService.IncorrectCredentials);
					return;
				}

				if (_passwordValidator.ValidatePassword(Password) != PasswordValidationResult.Valid)
				{
					_userInteractiveService.ShowInfo(Localization.Strings.Configurator.PermissionsEditor.PasswordEmptyError);
					return;
				}

				// The same credential, carrying the hash of the typed Password, serves both as the
				// new password in update mode and as the sign-in credential afterwards.
				var credentials = new AccountCredential() { UserName = Login, PasswordHash = MD5Helper.MD5Hash(Password) };

				if (!IsPasswordUpdating)
				{
					_waitDialog.PrepareForLongOperations(3, Empty);
					await AuthorizeAsync(credentials);
				}
				else
				{
					_waitDialog.PrepareForLongOperations(5, Empty);
					var update = await UpdatePasswordAsync(credentials);
					if (update)
					{
						await AuthorizeAsync(credentials);
					}
				}
			}
			finally
			{
				_waitDialog.Close();
			}
		}

		/// <summary>
		/// Requests the company licence with the credential and a system token. A stored token is
		/// reused; when the stored token is Guid.Empty a new one is generated, and it reaches the
		/// settings only through the watcher after a successful request. On failure it returns
		/// without notifying the watcher or raising Closing.
		/// </summary>
		private async System.Threading.Tasks.Task AuthorizeAsync(AccountCredential credentials)
		{
			_waitDialog.StartLongOperation(Localization.Strings.Configurator.BotService.Authorization);

			var systemToken = _botServiceSettings.SystemToken;
			if (systemToken == Guid.Empty)
			{
				systemToken = Guid.NewGuid();
			}

			var result = await _botServiceClient.GetCompanyLicenceAsync(credentials, systemToken);

			var error = _errorResponseHandler.HandleErrors(result, null, null, null, null, null, null, null, null, null,
				Localization.Strings.Configurator.BotService.ResponseError.IncorrectCredentials);

			if (error)
			{
				_waitDialog.Close();
				return;
			}

			// Keeps the existing proxy settings while replacing the account and token.
			var proxySettings = _botServiceSettings.ProxySettings;
			var botServiceSettings = new BotServiceSettings(credentials, systemToken, proxySettings);
			// Awaited before OnOk, so the watcher's state is updated by the time the window's Ok
			// handling runs.
			await _authorizationWatcher.AccountAuthorizedCallback(botServiceSettings);

			RaiseClosingEvent();
			OnOk(null);
		}

		/// <summary>
		/// Checks that Password and PasswordConfirmation match and that the confirmation code
		/// parses as an int. For example, "012345" gives 12345, while "12a4" is rejected. It then
		/// submits the new password with that code. Returns false on any failure with the wait
		/// dialog closed; true lets Authorize continue to sign-in.
		/// </summary>
		private async System.Threading.Tasks.Task<bool> UpdatePasswordAsync(AccountCredential credentials)
		{
			if (!_passwordValidator.CheckPasswordsCorrectness(Password, PasswordConfirmation))
			{
				_waitDialog.Close();
				_userInteractiveService.ShowInfo(Localization.Strings.Configurator.PermissionsEditor.PasswordAreNotEquals);
				return false;
			}

			_waitDialog.StartLongOperation(Localization.Strings.Configurator.BotService.ChangePassword);

			if (!int.TryParse(ConfirmationCodeVm.ConfirmationCode, out var confirmationCode))
			{
				_waitDialog.Close();
				_userInteractiveService.ShowInfo(Localization.Strings.Configurator.BotService.ConfirmationCodeIsNotANumber);
				return false;
			}

			var result = await _botServiceClient.UpdatePasswordAsync(credentials, confirmationCode);

			var error = _errorResponseHandler.HandleErrors(result, null, null, null, null, null, null,
				Localization.Strings.Configurator.BotService.ResponseError.ChangePasswordNotModified,
				Localization.Strings.Configurator.BotService.ResponseError.ValidateConfirmationCodeBadRequest,
				Localization.Strings.Configurator.BotService.ResponseError.ValidateConfirmationCodeConditionsFailed,
				null);

			if (error)
			{
				_waitDialog.Close();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reports Ok first and then raises RegistrationCalled, so this dialog's Ok handling runs
		/// before the registration window is opened.
		/// </summary>
		private void OpenRegisterWindow(object obj)
		{
			OnOk(obj);
			RegistrationCalled?.Invoke();
		}

		private void RaiseClosingEvent()
		{
			Closing?.Invoke(this, EventArgs.Empty);
		}
	}
}
