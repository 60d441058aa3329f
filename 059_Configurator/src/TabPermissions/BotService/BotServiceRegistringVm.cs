/*
 * Drives a two-stage dialog that registers a bot-service account. In the first stage it checks the
 * email and the two passwords, registers the account and asks the service to email a confirmation
 * code. In the second stage it sends the typed code back for validation. RegisterAccountCommand
 * dispatches on CurrentStage, which moves to Verification only after both registration and code
 * sending succeed. The credentials built in the first stage are kept in _credentials and handed to
 * the account watcher once the code is accepted, after which OnOk is called. A one-second timer
 * counts down a five-minute window, shown in Douwn, after each code request.
 */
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
using Localization;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using GUISDK.Validators;
using System;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Input;

namespace Configurator.TabPermissions.BotService
{
    [View(typeof(BotServiceRegistringView))]
    class BotServiceRegistringVm : ViewModelWithOkCancelOptions
    {
        /// <summary>
        /// Order of the dialog's stages. RegisterAsync branches on this value, and
        /// RegisterAccountAsync advances it from the first stage to the second.
        /// </summary>
        public enum CurrentStageEnum
        {
            EmailAndPassword = 1,
            Verification = 2
        }

        /// <summary>
        /// Fires every 1000 ms while a code window is open. Its handler advances the countdown and
        /// stops the timer when the countdown reaches zero.
        /// </summary>
        private readonly Timer _confirmCodeActiveTimer;
        /// <summary>
        /// _endDateTime stays fixed at the moment of the code request. _beginDateTime starts five
        /// minutes earlier and moves forward one second per tick, so their difference is always the
        /// time left.
        /// </summary>
        private DateTime _endDateTime;
        private DateTime _beginDateTime;
        private readonly IBotServiceClient _botServiceClient;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IEmailValidator _emailValidator;
        private readonly IPasswordValidator _passwordValidator;
        private readonly IWaitDialog _waitDialog;
        /// <summary>
        /// Set only after the local email and password checks pass in TryRegisterAccountAsync. The
        /// verification stage passes it to the watcher, so it is filled before CurrentStage can
        /// become Verification.
        /// </summary>
        private AccountCredential _credentials;
        private readonly IBotAccountWatcher _registrationWatcher;
        private readonly IErrorResponseHandler _errorResponseHandler;

        public BotServiceRegistringVm(
            IBotServiceClient botServiceClient,
            IUserInteractiveService userInteractiveService,
            IEmailValidator emailValidator,
            IPasswordValidator passwordValidator,
            IBotAccountWatcher registrationWatcher,
            IWaitDialog waitDialog,
            IErrorResponseHandler errorResponseHandler)
            : base(Strings.Configurator.BotService.RegisterWindowHeader, "")
        {
            _botServiceClient = botServiceClient;
            _userInteractiveService = userInteractiveService;
            _emailValidator = emailValidator;
            _passwordValidator = passwordValidator;
            _waitDialog = waitDialog;
            _errorResponseHandler = errorResponseHandler;
            RegisterAccountCommand = new RelayCommand(RegisterAsync);
            UpdateTimerCommand = new RelayCommand(RequestConfirmationCodeAsync);
            OpenPrivacyPolicyCommand = new RelayCommand(OpenPrivacyPolicy);
            OpenEulaCommand = new RelayCommand(OpenEula);
            CurrentStage = CurrentStageEnum.EmailAndPassword;

            _confirmCodeActiveTimer = new Timer(1000);
            _confirmCodeActiveTimer.Elapsed += ConfirmCodeActiveTimerElapse;

            _registrationWatcher = registrationWatcher;
            ConfirmationCodeVm = new ConfirmationCodeVm();
        }

        /// <summary>
        /// Shows the remaining time and moves the start forward one second; once the start reaches
        /// the end, it stops the timer and clears IsConfirmCodeActive. For example, right after
        /// UpdateTimer the gap is 3,000,000,000 ticks (5 minutes), which formats as "05:00". Each
        /// later call shows one second less, down to "00:01". The call after that finds the two
        /// dates equal and takes the stop branch. UpdateTimer also calls this handler directly with
        /// null arguments, so it never reads sender or e.
        /// </summary>
        private void ConfirmCodeActiveTimerElapse(object sender, ElapsedEventArgs e)
        {
            if (_endDateTime > _beginDateTime)
            {
                var ticks = (_endDateTime - _beginDateTime)
                    .Ticks;
                // The gap becomes a DateTime only so its minutes and seconds can be formatted as
                // mm:ss. UpdateTimer keeps the gap at five minutes or less.
                Douwn = new DateTime(ticks).ToString("mm:ss");
                _beginDateTime = _beginDateTime.AddSeconds(1);
            }
            else
            {
                _confirmCodeActiveTimer.Stop();
                IsConfirmCodeActive = false;
            }
        }

        #region Commands

        public ICommand UpdateTimerCommand { get; }

        public ICommand RegisterAccountCommand { get; }
        public ICommand OpenPrivacyPolicyCommand { get; }
        public ICommand OpenEulaCommand { get; }

        #endregion

        #region Properties

        public string Login
        {
            get { return NotifyPropertyGet(() => Login); }
            set { NotifyPropertySet(() => Login, value); }
        }

        public string Douwn
        {
            get { return NotifyPropertyGet(() => Douwn); }
            set { NotifyPropertySet(() => Douwn, value); }
        }

        public ConfirmationCodeVm ConfirmationCodeVm
        {
            get { return NotifyPropertyGet(() => ConfirmationCodeVm); }
            set { NotifyPropertySet(() => ConfirmationCodeVm, value); }
        }

        public ValidationResult ConfirmationCodeValidationResult
        {
            get { return NotifyPropertyGet(() => ConfirmationCodeValidationResult); }
            set { NotifyPropertySet(() => ConfirmationCodeValidationResult, value); }
        }

        public bool IsConfirmCodeActive
        {
            get { return NotifyPropertyGet(() => IsConfirmCodeActive); }
            set { NotifyPropertySet(() => IsConfirmCodeActive, value); }
        }

        public string Password
        {
            get { return NotifyPropertyGet(() => Password); }
            set { NotifyPropertySet(() => Password, value); }
        }

        public string PasswordConfirm
        {
            get { return NotifyPropertyGet(() => PasswordConfirm); }
            set { NotifyPropertySet(() => PasswordConfirm, value); }
        }

        public CurrentStageEnum CurrentStage
        {
            get { return NotifyPropertyGet(() => CurrentStage); }
            set { NotifyPropertySet(() => CurrentStage, value); }
        }

        public bool IsPrivacyPolicyAccepted
        {
            get { return NotifyPropertyGet(() => IsPrivacyPolicyAccepted); }
            set { NotifyPropertySet(() => IsPrivacyPolicyAccepted, value); }
        }

        public bool IsEulaAccepted
        {
            get { return NotifyPropertyGet(() => IsEulaAccepted); }
            set { NotifyPropertySet(() => IsEulaAccepted, value); }
        }

        /// <summary>
        /// Recomputed from AssemblyInfo on every read, and nothing raises a change notification for
        /// it.
        /// </summary>
        public bool IsEulaNeedAccept => AssemblyInfo.IsNetframework46Installed();
        #endregion

        #region Service methods.

        /// <summary>
        /// Handles UpdateTimerCommand by asking the service for a new code. The countdown restarts
        /// only if that request succeeded; a failed resend leaves the current countdown and
        /// IsConfirmCodeActive as they were.
        /// </summary>
        private async void RequestConfirmationCodeAsync(object obj)
        {
            _waitDialog.Show(true);
            _waitDialog.PrepareForLongOperations(1, string.Empty);
            var res = await CreateConfirmationCodeAsync();
            if (res)
            {
                UpdateTimer();
            }
            _waitDialog.Close();
        }

        /// <summary>
        /// Opens a fresh five-minute window: the end is set to now and the start to five minutes
        /// earlier. The direct handler call shows "05:00" at once instead of waiting a second for
        /// the first tick.
        /// </summary>
        private void UpdateTimer()
        {
            IsConfirmCodeActive = true;
            _endDateTime = DateTime.Now;
            _beginDateTime = _endDateTime.AddMinutes(-5);
            _confirmCodeActiveTimer.Start();
            ConfirmCodeActiveTimerElapse(null, null);
        }

        /// <summary>
        /// Handles RegisterAccountCommand. The same command runs account registration in the first
        /// stage and the code check in the second; any other stage value does nothing.
        /// </summary>
        private async void RegisterAsync(object o)
        {
            switch (CurrentStage)
            {
                case CurrentStageEnum.EmailAndPassword:
                    _waitDialog.ShowAndRun(1, Strings.FaceRecognitionPlugin.Catalog.Wait);
                    await RegisterAccountAsync();
                    _waitDialog.Close();
                    break;
                case CurrentStageEnum.Verification:
                    _waitDialog.ShowAndRun(1, Strings.FaceRecognitionPlugin.Catalog.Wait);
                    await ValidateConfirmationCodeAsync();
                    _waitDialog.Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Registers the account, then requests the email code. Either failure returns while still
        /// in the first stage, so the user can correct the input and retry. Only after both succeed
        /// does it start the countdown, refresh the code field's validation and switch to
        /// Verification.
        /// </summary>
        private async Task RegisterAccountAsync()
        {
            _waitDialog.Show(true);
            _waitDialog.PrepareForLongOperations(2, string.Empty);

            var success = await TryRegisterAccountAsync();
            if (!success)
            {
                _waitDialog.Close();
                return;
            }

            var confirmationCodeSucceed = await CreateConfirmationCodeAsync();
            if (!confirmationCodeSucceed)
            {
                _waitDialog.Close();
                return;
            }

            _waitDialog.Close();
            UpdateTimer();
            ConfirmationCodeVm.UpdateValidationConfirmationCode();
            CurrentStage = CurrentStageEnum.Verification;
        }

        /// <summary>
        /// On acceptance of the code, it awaits the watcher callback with the stored credentials
        /// and the wait dialog, and only then calls RaiseClosingEvent. A rejected code leaves the
        /// view model in the Verification stage.
        /// </summary>
        private async Task ValidateConfirmationCodeAsync()
        {
            _waitDialog.Show(true);
            _waitDialog.PrepareForLongOperations(4, string.Empty);

            var codeValidationResult = await ValidateConfirmationCodeAsync(
                ConfirmationCodeVm.ConfirmationCode
            );

            if (codeValidationResult)
            {
                await _registrationWatcher.AccountRegistredCallback(_credentials, _waitDialog);
                RaiseClosingEvent();
            }

            _waitDialog.Close();
        }

        /// <summary>
        /// Returns true only if all three local checks pass and the handler did not treat the
        /// service response as an error. Each failed local check closes the wait dialog and shows
        /// its own message before any request is sent.
        /// </summary>
        private async Task<bool> TryRegisterAccountAsync()
        {
            _waitDialog.StartLongOperation(Strings.Configurator.BotService.CreateConfirmationCode);
            if (!_emailValidator.IsValidEmail(Login))
            {
                _waitDialog.Close();
                _userInteractiveService.ShowInfo(Strings.Configurator.BotService.IncorrectEmail);
                return false;
            }
            if (_passwordValidator.ValidatePassword(Password) !=
                        PasswordValidationResult.Valid)
            {
                _waitDialog.Close();
                _userInteractiveService.ShowInfo(Strings.Configurator.PermissionsEditor.PasswordEmptyError);
                return false;
            }
            if (!_passwordValidator.CheckPasswordsCorrectness(Password, PasswordConfirm))
            {
                _waitDialog.Close();
                _userInteractiveService.ShowInfo(Strings.Configurator.PermissionsEditor.PasswordAreNotEquals);
                return false;
            }

            // The credential carries an MD5Helper hash of the password, not the password itself.
            // The same object is kept for the watcher callback in the verification stage.
            _credentials = new AccountCredential
            {
                UserName = Login,
                PasswordHash = MD5Helper.MD5Hash(Password)
            };

            var response = await _botServiceClient.RegisterAccountAsync(_credentials);

            var accountRegisterConflict = String.Format(
                Strings.Configurator.BotService.ResponseError.AccountRegistrationConflict,
                Login
            );

            // HandleErrors takes its messages by position. For this call only the conflict text
            // (fourth slot) and the not-modified text (seventh slot) are given, and both include
            // the login. A true result means the handler dealt with an error response, so the
            // method reports failure.
            var errorHandled = _errorResponseHandler.HandleErrors(
                response,
                null,
                null,
                null,
                accountRegisterConflict,
                null,
                null,
                String.Format(
                    Strings.Configurator.BotService.ResponseError.AccountRegistrationNotModified,
                    Login
                ),
                null,
                null,
                null
            );

            if (errorHandled)
                _waitDialog.Close();

            return !errorHandled;
        }

        /// <summary>
        /// Requests an email code for Login. If the handler reports an error, it closes the wait
        /// dialog and returns false. Only the eighth slot, the bad-request text, carries a message
        /// specific to this call.
        /// </summary>
        private async Task<bool> CreateConfirmationCodeAsync()
        {
            _waitDialog.StartLongOperation(Strings.Configurator.BotService.CreateConfirmationCode);
            const ConfirmationCodeType codeType = ConfirmationCodeType.Email;

            var response = await _botServiceClient.SendConfirmationCodeAsync(Login, codeType);

            bool errorHandled = _errorResponseHandler.HandleErrors(
                response,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                Strings.Configurator.BotService.ResponseError.CreateConfirmationLoginBadRequest,
                null,
                null
            );

            if (errorHandled)
            {
                _waitDialog.Close();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses the code as an int before any request, so text such as "12a4" is rejected locally
        /// and "0042" is sent as 42. The eighth slot (bad request) and ninth slot (conditions
        /// failed) give messages for this call.
        /// </summary>
        private async Task<bool> ValidateConfirmationCodeAsync(string confirmationCode)
        {
            _waitDialog.StartLongOperation(Strings.Configurator.BotService.CheckConfirmationCode);
            if (!int.TryParse(confirmationCode, out int code))
            {
                _waitDialog.Close();
                _userInteractiveService.ShowInfo(Strings.Configurator.BotService.ConfirmationCodeIsNotANumber);
                return false;
            }

            var response = await _botServiceClient.ValidateConfirmationCodeAsync(Login, code);

            var errorHandled = _errorResponseHandler.HandleErrors(
                response,
                null,
                null,
                null,
                null,
                null,
                null,
                null,
                Strings.Configurator.BotService.ResponseError.ValidateConfirmationCodeBadRequest,
                Strings.Configurator.BotService.ResponseError.ValidateConfirmationCodeConditionsFailed,
                null
            );

            if (errorHandled)
            {
                _waitDialog.Close();
                return false;
            }

            return true;
        }

        private void RaiseClosingEvent()
        {
            OnOk(null);
        }

        /// <summary>
        /// Starts the privacy policy address through Process.Start; a second address replaces it
        /// when the AssemblyInfo check returns true. Any exception is logged and not rethrown.
        /// </summary>
        private void OpenPrivacyPolicy(object obj)
        {
            var uri = "https://www.vendor.example/politika-konfidencialnosti-i-obrabotki-personalnyh-dannyh";

            if (AssemblyInfo.IsLornelio())
                uri = "https://www.brand.example/privacy-and-cookies-policy";
            try
            {
                System.Diagnostics.Process.Start(uri);
            }
            catch (Exception e)
            {
                Logger.LogError(e, $"070A277C-98A7-4102-AB8E-EC8E9F450961, Error while openning {uri}");
            }
        }

        /// <summary>
        /// Follows the same pattern as OpenPrivacyPolicy with one fixed address. Its log text
        /// differs only in the last character of the identifier.
        /// </summary>
        private void OpenEula(object obj)
        {
            var uri = "https://www.vendor.example/eula";
            try
            {
                System.Diagnostics.Process.Start(uri);
            }
            catch(Exception e)
            {
                Logger.LogError(e, $"070A277C-98A7-4102-AB8E-EC8E9F450962, Error while openning {uri}");
            }
        }

        #endregion
    }
}
