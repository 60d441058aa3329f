using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Security;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace Configurator.TabServers.SslCertificateSettings
{
    /// <summary>
    /// The server's SSL certificate in its settings: the default one or a certificate file the user
    /// loads (a password-protected file asks for its password). The server takes the loaded
    /// certificate (SslCertificate.Data) when the settings are applied.
    /// </summary>
    internal class SslCertificateSettingsVm : BaseViewModel
    {
        private readonly ServerSettings _serverSettings;

        [InjectableField]
        private readonly IWindowPresenter _windowPresenter;

        public SslCertificateSettingsVm(ServerSettings serverSettings)
        {
            _serverSettings = serverSettings;
            LoadCertificateCommand = new RelayCommand(ChooseCertificateFile);
            UseDefaultCertificateCommand = new RelayCommand(parameter => UseDefaultCertificate());
            UpdateCertificateInfo();
        }

        public ICommand LoadCertificateCommand { get; }

        public ICommand UseDefaultCertificateCommand { get; }

        public string CertificateName
        {
            get => NotifyPropertyGet(() => CertificateName);
            private set => NotifyPropertySet(() => CertificateName, value);
        }

        public bool IsDefaultCertificate
        {
            get => NotifyPropertyGet(() => IsDefaultCertificate);
            private set => NotifyPropertySet(() => IsDefaultCertificate, value);
        }

        /// <summary>
        /// Takes the certificate file opened with the password (null or empty for none) as the
        /// server's certificate; false when the password does not open it.
        /// </summary>
        public bool LoadCertificate(byte[] certificateFile, string password)
        {
            if (!new CertificatePasswordChecker(certificateFile).CheckPasswordCorrectness(password))
            {
                return false;
            }
            using (var certificate = new X509Certificate2(certificateFile, password, X509KeyStorageFlags.Exportable))
            {
                var info = new SslCertificateInfo(certificate.GetNameInfo(X509NameType.SimpleName, false));
                _serverSettings.SslCertificate = new SslCertificate(CertificateType.Custom, info, _serverSettings.SslCertificate.DefaultInfo)
                {
                    Data = certificate.Export(X509ContentType.Pkcs12)
                };
            }
            UpdateCertificateInfo();
            return true;
        }

        public void UseDefaultCertificate()
        {
            var defaultInfo = _serverSettings.SslCertificate.DefaultInfo;
            _serverSettings.SslCertificate = new SslCertificate(CertificateType.Default, defaultInfo, defaultInfo);
            UpdateCertificateInfo();
        }

        private void ChooseCertificateFile(object parameter)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "PKCS #12 (*.pfx;*.p12)|*.pfx;*.p12" };
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            var certificateFile = File.ReadAllBytes(dialog.FileName);
            if (LoadCertificate(certificateFile, string.Empty))
            {
                return;
            }
            var passwordVm = new EnterCertificatePasswordVm(new CertificatePasswordChecker(certificateFile));
            _windowPresenter.ShowOkCancel(passwordVm, new WindowPresenterOptions());
            if (passwordVm.IsOkPressed)
            {
                LoadCertificate(certificateFile, passwordVm.Password);
            }
        }

        private void UpdateCertificateInfo()
        {
            CertificateName = _serverSettings.SslCertificate.Info?.Name;
            IsDefaultCertificate = _serverSettings.SslCertificate.Type == CertificateType.Default;
        }
    }
}
