using Gardalor.GUI.Security;
using GUISDK.GuiEngine;

namespace Configurator.ConnectToServer
{
    /// <summary>Asks the user whether to trust the certificate a server was refused for; the answer is kept by the certificate controller.</summary>
    internal class ServerSslCertificateAcceptWindowPresenter
    {
        private readonly ClientSideSslCertificateController _certificateController;
        private readonly IWindowPresenter _windowPresenter;

        public ServerSslCertificateAcceptWindowPresenter(ClientSideSslCertificateController certificateController, IWindowPresenter windowPresenter)
        {
            _certificateController = certificateController;
            _windowPresenter = windowPresenter;
        }

        /// <summary>True when the user trusts the certificate (the connection may then be tried again).</summary>
        public bool TryAcceptCertificate()
        {
            var certificate = _certificateController.LastRefusedCertificate;
            if (certificate == null)
            {
                return false;
            }
            var viewModel = new ServerSslCertificateAcceptVm(certificate);
            _windowPresenter.ShowOkCancel(viewModel, new WindowPresenterOptions());
            if (!viewModel.IsOkPressed)
            {
                return false;
            }
            _certificateController.Accept(certificate);
            return true;
        }
    }
}
