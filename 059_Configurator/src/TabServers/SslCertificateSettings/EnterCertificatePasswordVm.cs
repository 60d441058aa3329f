using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using GUISDK;
using GUISDK.GuiEngine;
using Localization;

namespace Configurator.TabServers.SslCertificateSettings
{
    /// <summary>
    /// Shown through the View attribute; OK closes the dialog only when the password check passes.
    /// </summary>
    [View(typeof(EnterCertificatePasswordView))]
    internal class EnterCertificatePasswordVm : ViewModelWithOkCancelOptions
    {
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly CertificatePasswordChecker _certificatePasswordChecker;

        /// <summary>
        /// Создает View Model для View с с вводом пароля для SSl сертификата
        /// </summary>
        /// <param name="certificatePasswordChecker">Сервис для проверки пароля сертификата</param>
        public EnterCertificatePasswordVm(CertificatePasswordChecker certificatePasswordChecker)
            : base(Strings.Configurator.ServerSettingsEditor.SslCertificateSettings.EnterCertificatePasswordTitle, string.Empty)
        {
            // Creates its own interaction service rather than taking one from the caller.
            _userInteractiveService = new UserInteractiveService();
            _certificatePasswordChecker = certificatePasswordChecker;
        }

        /// <summary>
        /// Пароль SSl сертификата
        /// </summary>
        public string Password
        {
            get => NotifyPropertyGet(() => Password);
            set => NotifyPropertySet(() => Password, value);
        }

        /// <remarks>
        /// Вызывается после нажатия на кнопку Применить. 
        /// Проверяет верен ли пароль сертификата.
        /// </remarks>
        protected override Task<bool> TryProcessOkAsync()
        {
            // A false result keeps the dialog open so the user can enter the password again.
            if (_certificatePasswordChecker.CheckPasswordCorrectness(Password))
                return Task.FromResult(true);

            _userInteractiveService.ShowInfo(Strings.Configurator.ServerSettingsEditor.SslCertificateSettings.IncorrectCertificatePassword);
            return Task.FromResult(false);
        }
    }
}
