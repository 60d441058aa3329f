/*
 * Backs a dialog for changing the archive episodes service password: the user types the old
 * password, a new one and its confirmation. The NewPassword and NewPasswordConfirm setters re-run
 * validation on each change, marking the fields valid or invalid as the user types. Pressing OK
 * repeats all checks, including the old password against the stored credentials. It then shows a
 * wait dialog and POSTs the new password as JSON, authenticated with the current credentials. Any
 * failure shows a message and returns false so the dialog stays open.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config.Services;
using Gardalor.Util;
using Configurator.Common;
using GUISDK;
using GUISDK.GuiEngine;
using LibLoader;
using Localization;
using Newtonsoft.Json;

namespace Configurator.TabServers.Services.ArchiveEpisodes
{
    /// <summary>
    /// Логика загрузки представления установки пароля доступа к сервису архивов.
    /// </summary>
    internal partial class ArchiveEpisodesPasswordChangerView : UserControl
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ArchiveEpisodesPasswordChangerView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Модель представления установки пароля доступа к сервису архивов.
    /// </summary>
    [View(typeof(ArchiveEpisodesPasswordChangerView))]
    internal class ArchiveEpisodesServicePasswordChangerVm : ViewModelWithOkCancelOptions
    {
        private readonly IMcLogger _logger = LibLoaderEnvironment.GetLoggerForModule("ArchiveService");

        private readonly IUserInteractiveService _userInteractiveService;
        private readonly IWaitDialog _waitDialog;

        private readonly string _serviceUrl;
        /// <summary>
        /// Current login and password: OldPassword is compared with its Password, and it authorizes
        /// the change request.
        /// </summary>
        private BasicAuthorizationCredentials _serviceCredentials;
        /// <summary>
        /// The + requires at least one character, so an empty new password fails the format
        /// check. The hyphen at the end is a literal character, not a range.
        /// </summary>
        private readonly Regex _regex = new Regex(@"^[a-zA-Z0-9а-яА-Я!@#$%&()_-]+$");
        /// <summary>
        /// Same character set as _regex, but the * also matches an empty string.
        /// </summary>
        private const string PasswordPattern = @"^[a-zA-Z0-9а-яА-Я!@#$%&()_-]*$";
        private const string ChangePasswordRoute = "api/v1/change-password";

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="header">Заголовок окна.</param>
        /// <param name="serviceUrl">URL сервиса архива эпизодов.</param>
        /// <param name="serviceCredentials">Логин и пароль для аутентификации на сервере.</param>
        /// <param name="userInteractiveService">Сервис интерактивных диалогов с пользователем.</param>
        public ArchiveEpisodesServicePasswordChangerVm(string header, string serviceUrl, 
            BasicAuthorizationCredentials serviceCredentials, IUserInteractiveService userInteractiveService) 
            : base(header, string.Empty)
        {
            _serviceUrl = serviceUrl;
            _serviceCredentials = serviceCredentials;
            _userInteractiveService = userInteractiveService;

            // Created once per view model and reused each time OK is pressed.
            _waitDialog = new WaitDialogWithoutAction();

            // Empty strings instead of null keep the comparisons and the regex from seeing null.
            OldPassword = string.Empty;
            // This assignment already runs ProcessNewPassword: an empty value fails the regex, so
            // the dialog opens with NewPassword marked invalid. That early return means the
            // still-unset confirmation is not read.
            NewPassword = string.Empty;
            NewPasswordConfirm = string.Empty;
        }

        /// <summary>
        /// Старый пароль.
        /// </summary>
        public string OldPassword
        {
            get { return NotifyPropertyGet(() => OldPassword); }
            set { NotifyPropertySet(() => OldPassword, value); }
        }

        /// <summary>
        /// Новый пароль.
        /// </summary>
        public string NewPassword
        {
            get { return NotifyPropertyGet(() => NewPassword); }
            set
            {
                NotifyPropertySet(() => NewPassword, value);
                // Changing the new password can turn a matching confirmation into a mismatch, so
                // both fields are rechecked.
                ProcessNewPassword();
            }
        }

        /// <summary>
        /// Подтверждение нового пароля.
        /// </summary>
        public string NewPasswordConfirm
        {
            get { return NotifyPropertyGet(() => NewPasswordConfirm); }
            set
            {
                NotifyPropertySet(() => NewPasswordConfirm, value);
                // Goes through ProcessNewPassword rather than straight to the match check, so the
                // confirmation is judged only once the new password has a valid format.
                ProcessNewPassword();
            }
        }

        /// <summary>
        /// Обработать нажатие кнопке Ок.
        /// </summary>
        /// <returns>True - закрыть окно, False - не закрывать.</returns>
        protected override async Task<bool> TryProcessOkAsync()
        {
            // Every failed check shows the same message, so the user is not told which field is
            // wrong.
            if (!IsEnteredPasswordsCorrect())
            {
                _userInteractiveService.ShowInfo(Strings.Configurator.ArchiveEpisodes.ChangePasswordFailureMessage);
                return false;
            }

            _waitDialog.ShowAndRun(1, Strings.Configurator.ArchiveEpisodes.ApplyingSettings, true, string.Empty);
            var saveStatus = await SavePasswordAsync();
            // SavePasswordAsync catches its own exceptions and returns false, so the wait dialog
            // is closed on failure as well.
            _waitDialog.Close();
            return saveStatus;
        }

        private void ProcessNewPassword()
        {
            // For example, "abc 1" contains a space and fails. The confirmation is then marked
            // valid so no mismatch mark shows while the format itself is wrong.
            if (!_regex.IsMatch(NewPassword))
            {
                MarkPropertyInvalid(() => NewPassword);
                MarkPropertyValid(() => NewPasswordConfirm);
                return;
            }

            MarkPropertyValid(() => NewPassword);
            ProcessNewPasswordConfirm();
        }

        private void ProcessNewPasswordConfirm()
        {
            // Ordinal, case-sensitive comparison: "Abc" and "abc" count as different.
            if (NewPasswordConfirm != NewPassword)
            {
                MarkPropertyInvalid(() => NewPasswordConfirm);
                return;
            }

            MarkPropertyValid(() => NewPasswordConfirm);
        }

        private async Task<bool> SavePasswordAsync()
        {
            try
            {
                // Only the new password goes in the body. The service learns who is changing it
                // from the authorization header built from the current credentials.
                var serializedContent = ExtensionMethods.SerializeObject(new ChangeNewPasswordRequestDto { NewPassword = NewPassword });
                HttpClient client = new HttpClient();
                client.AddAuthorization(_serviceCredentials);
                var content = new StringContent(serializedContent, Encoding.UTF8, "application/json");
                var combinedUrl = UrlHelper.CombineUrl(_serviceUrl, ChangePasswordRoute);
                var response = await client.PostAsync(combinedUrl, content);
                // Any non-2xx status counts as failure. The status code and reason phrase go to
                // the debug log.
                if (!response.IsSuccessStatusCode)
                {
                    _userInteractiveService.ShowInfo(Strings.Configurator.ArchiveEpisodes.ChangePasswordFailureMessage);
                    _logger.LogDebug($"{response.StatusCode} Error trying to change the password in the service archive episodes. {response.ReasonPhrase}");
                    return false;
                }
            }
            catch (Exception exception)
            {
                _userInteractiveService.ShowInfo(Strings.Configurator.ArchiveEpisodes.ChangePasswordFailureMessage);
                _logger.LogException(exception, "Error trying to change the password in the service archive episodes");
                return false;
            }

            return true;
        }

        private bool IsEnteredPasswordsCorrect()
        {
            // Checked locally against the stored credentials, without asking the server.
            if (OldPassword != _serviceCredentials.Password)
            {
                return false;
            }

            if (NewPassword != NewPasswordConfirm)
            {
                return false;
            }

            // Rechecked here because the OK button can be pressed even while the field is marked
            // invalid.
            if (!_regex.IsMatch(NewPassword))
            {
                return false;
            }

            return true;
        }
    }
}
